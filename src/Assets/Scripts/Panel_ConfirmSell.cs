/*
 * Confirmation pop-up for selling a card. It shows the sale value, and Yes closes it before
 * calling the card panel's VenderConfirm.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_ConfirmSell : Panel_Script {

	public Text txt_valor;

	public void SetPainel(int valor)
	{
		txt_valor.text = valor + string.Empty;
	}

	public void Yes()
	{
		Fechar();
		UI_Manager.ui_manager.Panel_Carta_UI.VenderConfirm();
	}

	public void No()
	{
		Fechar();
	}
}
