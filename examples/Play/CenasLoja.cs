// The start's scenes: Shop.
using UnityEngine;
using UnityEngine.UI;

public static partial class Cenas
{
	/// <summary>
	/// Seven colours are listed, and their count also sets how many sprites Sprites loads from each
	/// folder.
	/// </summary>
	static readonly Color[] coresOvos = { new Color(0.5f, 0.8f, 1f), new Color(1f, 0.4f, 0.4f), new Color(0.85f, 0.2f, 1f), new Color(1f, 0.4f, 0f), new Color(0.2f, 0.6f, 1f), new Color(0.3f, 0.9f, 0.3f), new Color(0.5f, 0.2f, 0.6f) };

	/// <summary>
	/// Sprites loads the resources pasta+0 through pasta+6, one for each colour. For example,
	/// "Shop/Ovo_" gives Shop/Ovo_0 … Shop/Ovo_6, and Resources.Load gives null for any that are
	/// missing.
	/// </summary>
	static Sprite[] Sprites (string pasta) {
		Sprite[] s = new Sprite[coresOvos.Length];
		for (int i = 0; i < s.Length; i++)
			s[i] = Resources.Load<Sprite>(pasta + i);
		return s;
	}

	static void Shop () {
		Camara();
		Shop_Script shop = Add<Shop_Script>("Shop");
		Shop_Eggs_Panel ovos = Add<Shop_Eggs_Panel>("Shop_Eggs_Panel", shop.gameObject, false);
		// The egg panel gets three currency buttons and three animated eggs.
		ovos.btns = Varios<Btn_Currency>("Btn_Currency", 3, ovos.gameObject);
		ovos.eggs = Varios<eggsRandomAnim>("Egg", 3, ovos.gameObject);
		ovos.currency = Sprites("Shop/Currency_");
		ovos.ovos = Sprites("Shop/Ovo_");
		ovos.cores = coresOvos;
		shop.shop_eggs = ovos;

		// Each Item pays custo in the given currency for quantidade of receber. For example, this
		// line trades 10 gems for 1000 gold and is named "Gold_1000_Gems".
		Item(shop.Gold_panel, Currency.Gems, 10, Shop_Item_UI.Receber.Gold, 1000);
		Item(shop.Gold_panel, Currency.Gems, 45, Shop_Item_UI.Receber.Gold, 5000);
		Item(shop.Gems_panel, Currency.Pvp, 100, Shop_Item_UI.Receber.Gems, 10);
		Item(shop.Gems_panel, Currency.Pvp, 450, Shop_Item_UI.Receber.Gems, 50);
		Item(shop.Energy_panel, Currency.Gems, 5, Shop_Item_UI.Receber.Energy, 10);
		Item(shop.Energy_panel, Currency.Gems, 20, Shop_Item_UI.Receber.Energy, 50);
		Item(shop.Deals_panel, Currency.Gold, 3500, Shop_Item_UI.Receber.Ovo, 5);
		Item(shop.Deals_panel, Currency.Pvp, 125, Shop_Item_UI.Receber.Ovo, 5);
		Item(shop.Deals_panel, Currency.Gems, 125, Shop_Item_UI.Receber.Ovo, 5);
		// The two pack offers also get a PackScript, with 20 and 50 stones.
		Item(shop.Deals_panel, Currency.Gems, 100, Shop_Item_UI.Receber.Pack1, 1).gameObject.AddComponent<PackScript>().n_stones = 20;
		Item(shop.Deals_panel, Currency.Gems, 250, Shop_Item_UI.Receber.Pack2, 1).gameObject.AddComponent<PackScript>().n_stones = 50;
	}

	static Shop_Item_UI Item (GameObject painel, Currency currency, float custo, Shop_Item_UI.Receber receber, int quantidade) {
		// The name joins reward, amount and currency. That keeps the three "Ovo_5" deals apart, as
		// Ovo_5_Gold, Ovo_5_Pvp and Ovo_5_Gems, which matters when commands find objects by name.
		Shop_Item_UI item = Add<Shop_Item_UI>(receber + "_" + quantidade + "_" + currency, painel);
		item.currency = currency;
		item.custo = custo;
		item.receber = receber;
		item.quantidade = quantidade;
		return item;
	}

	static partial void PopUpsLoja (UI_Manager ui) {
		// The egg animation gets an Ovo_Script, and the script and the new-item panel are linked
		// both ways.
		Ovo_Script ovo = ui.panel_new_item.ovo_anim.gameObject.AddComponent<Ovo_Script>();
		ovo.panel_item = ui.panel_new_item;
		ovo.ovos_cima = Sprites("Ovos/Ovo_Cima_");
		ovo.ovos_baixo = Sprites("Ovos/Ovo_Baixo_");
		ui.panel_new_item.ovo_script = ovo;
		ui.panel_new_item.txt_tapContinue.transform.SetParent(ui.panel_new_item.btn_continuar.transform, false);
		ui.multi_gems = 100;
		// Passing true lets GetComponentInChildren find the account panel even while it is
		// inactive.
		Panel_Conta_UI conta = ui.GetComponentInChildren<Panel_Conta_UI>(true);
		conta.txt_currency.transform.SetParent(conta.obj_currency.transform, false);
		conta.img_currency.transform.SetParent(conta.obj_currency.transform, false);
		conta.txt_Energia.transform.SetParent(conta.obj_energia.transform, false);
	}
}
