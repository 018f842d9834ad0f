/*
 * Fills the not-enough pop-up with the missing currency's icon and name, mapping the currency
 * string to an item key.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_NotEnough : Panel_Script {

	public Image img_currency;
	public Text txt_info;

	public void SetCurrency(string currency)
	{
		Item item;
		// A "pedra" code ends in an element index: "pedra2" reads element name 2 and looks up
		// "pedra_" plus that name. Any other unmatched code is used as the item key directly.
		if (currency.StartsWith("pedra"))
			item = Lista_Itens_Script.itens["pedra_" + Elementos.nomes_elementos[int.Parse(currency.Replace("pedra", string.Empty))]];
		else if (currency == "pvpTokens")
			item = Lista_Itens_Script.itens["pvpToken"];
		else if (currency == "energy")
			item = Lista_Itens_Script.itens["energia"];
		else
			item = Lista_Itens_Script.itens[currency];

		img_currency.sprite = item.LoadIcone();
		txt_info.text = Lingua.lingua.GetString("notEnough", "Not enough") + " " + item.Nome + "!";
	}
}
