/*
 * Egg-shop price button: a click passes Comprar its own index in Shop_Eggs_Panel.btns, -1 if
 * absent, and the cost set by SetBtn.
 */
using UnityEngine;
using UnityEngine.UI;

public class Btn_Currency : MonoBehaviour {

	public Image img_currency;
	public Text txt_custo;
	public int custo;

	public void SetBtn(Sprite currency, int custo, Color cor)
	{
		this.custo = custo;
		img_currency.sprite = currency;
		txt_custo.text = custo + string.Empty;
		txt_custo.color = cor;
	}

	public void Clicar()
	{
		Shop_Eggs_Panel.shop_eggs.Comprar(System.Array.IndexOf(Shop_Eggs_Panel.shop_eggs.btns, this), custo);
	}
}
