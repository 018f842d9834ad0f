/*
 * Account bar. AtualizarTextos copies name, level, XP, gold, gems and energy from Conta, plus the
 * owned count of one currency item. TestarScene shows or hides the back button, currency and
 * energy blocks for the active scene. Back unloads Shop and restores the canvas sort order saved
 * in Start; from any other scene it resumes time and loads Menu.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Panel_Conta_UI : MonoBehaviour {

	public Animator anim;
	public Canvas canvas;
	public int sort_order_inicial;

	public Currency currency = Currency.Pvp;

	public Image img_Avatar;
	public Image img_portrait;
	public Image barra_xp;
	public Image img_currency;

	public Text txt_username;
	public Text txt_nivel;
	public Text txt_xp;
	public Text txt_gold;
	public Text txt_gems;
	public Text txt_Energia;
	public Text txt_energias_contador;
	public Text txt_currency;

	public GameObject btn_back;
	public GameObject obj_energia;
	public GameObject obj_currency;

	void Start () {
		sort_order_inicial = canvas.sortingOrder;
	}

	public void AtualizarTextos()
	{
		Conta c = Conta.conta;
		txt_username.text = c.Nome;
		txt_nivel.text = c.Nivel + string.Empty;
		txt_xp.text = c.Xp + "/" + c.XpMax;
		// 30 of 120 XP fills a quarter of the bar.
		barra_xp.fillAmount = (float)c.Xp / (float)c.XpMax;
		txt_gold.text = c.Gold + string.Empty;
		txt_gems.text = c.Gems + string.Empty;
		txt_Energia.text = c.Energia + "/" + c.EnergiaMax;

		Item item = GetItemCurrency();
		img_currency.sprite = item.LoadIcone();
		txt_currency.text = Lista_Itens_Script.GetOwned(item) + string.Empty;

		if (c.Energia < c.EnergiaMax)
			c.StartContadorEnergia();
	}

	Item GetItemCurrency()
	{
		// Stone items are found by position in the Elemento names (0, 1, 2 and 5), so reordering
		// that enum changes which stone shows. Pvp and any unlisted value give pvpToken.
		switch (currency)
		{
		case Currency.Gold:
			return Lista_Itens_Script.itens["gold"];
		case Currency.Gems:
			return Lista_Itens_Script.itens["gems"];
		case Currency.Fire:
			return Lista_Itens_Script.itens["pedra_" + Elementos.nomes_elementos[0]];
		case Currency.Water:
			return Lista_Itens_Script.itens["pedra_" + Elementos.nomes_elementos[1]];
		case Currency.Nature:
			return Lista_Itens_Script.itens["pedra_" + Elementos.nomes_elementos[2]];
		case Currency.Dark:
			return Lista_Itens_Script.itens["pedra_" + Elementos.nomes_elementos[5]];
		}
		return Lista_Itens_Script.itens["pvpToken"];
	}

	public void TestarScene()
	{
		string cena = SceneManager.GetActiveScene().name;
		btn_back.SetActive(cena != "Menu");

		// The currency block shows in Arena, or while the egg shop is open in Shop; energy hides
		// only in that open egg shop.
		bool eggs = cena == "Shop" && Shop_Eggs_Panel.shop_eggs != null && !Shop_Eggs_Panel.shop_eggs.fechado;
		obj_currency.SetActive(eggs || cena == "Arena");
		obj_energia.SetActive(!eggs);
	}

	public void Back()
	{
		Som.som.close.Play();
		if (SceneManager.GetActiveScene().name == "Shop")
		{
			SceneManager.UnloadScene("Shop");
			Conta.conta.TestarLevel();
			canvas.sortingOrder = sort_order_inicial;
		}
		else
		{
			Time.timeScale = 1;
			SceneManager.LoadScene("Menu");
		}
	}
}
