/*
 * Shows and sells one shop tile. It fills its cost and amount texts on Start. When clicked, it
 * charges Gold, Gems or Pvp tokens and hands the bought items to the new item panel, whose
 * callback saves the account to the server.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Shop_Item_UI : MonoBehaviour
{
	public enum Receber
	{
		Gold,
		Gems,
		Energy,
		Ovo,
		Pack1,
		Pack2
	}

	public Text txt_custo;

	public Text txt_nome;

	public Text txt_desc;

	public Currency currency;

	public float custo;

	public Shop_Item_UI.Receber receber;

	public int quantidade;

	public GameObject sale;

	public Text txt_sale;

	private void Start()
	{
		this.AtualizarTexto();
	}

	private void Update()
	{
	}

	public void AtualizarTexto()
	{
		// For Dinheiro the float cost is printed as is, so 4.99 stays 4.99. Every other currency
		// shows it truncated to an int, so 4.99 becomes 4.
		string text = this.custo + string.Empty;
		if (this.currency != Currency.Dinheiro)
		{
			text = (int)this.custo + string.Empty;
		}
		if (this.receber == Shop_Item_UI.Receber.Gems)
		{
			// Scales the stored quantity by the gem multiplier in percent: 100 gems at 150 become
			// 150, and the badge reads +50%. The result overwrites quantidade, so a second call
			// scales again (150 becomes 225).
			this.quantidade = (int)((float)this.quantidade * (float)UI_Manager.ui_manager.multi_gems / 100f);
			if (UI_Manager.ui_manager.multi_gems > 100)
			{
				this.sale.SetActive(true);
				this.txt_sale.text = "+" + (UI_Manager.ui_manager.multi_gems - 100) + "%";
			}
			else
			{
				this.sale.SetActive(false);
			}
		}
		// Eggs and packs keep their name text as set on the object; the other rewards show their
		// quantity.
		if (this.receber != Shop_Item_UI.Receber.Pack1 && this.receber != Shop_Item_UI.Receber.Pack2 && this.receber != Shop_Item_UI.Receber.Ovo)
		{
			this.txt_nome.text = this.quantidade + string.Empty;
		}
		this.txt_custo.text = text;
	}

	public void Clicar()
    {
        if (this.receber == Shop_Item_UI.Receber.Ovo)
        {
            // For eggs, a full inventory is reported before any currency is checked or spent.
            if (Conta.conta.Inventory.Count < Conta.conta.InventoryMax)
            {
                this.VerificarCurrency();
            }
            else
            {
                UI_Manager.ui_manager.SetPainelInventoryFull();
            }
        }
        else
        {
            this.VerificarCurrency();
        }
    }

	/// <summary>
	/// Handles only Gold, Gems and Pvp; any other currency, including Dinheiro, does nothing here.
	/// The float cost is compared with the balance, then truncated before it is subtracted.
	/// </summary>
	public void VerificarCurrency()
	{
		if (this.currency == Currency.Gold)
		{
			if (Conta.conta.Gold >= this.custo)
			{
				Conta.conta.Gold -= (int)this.custo;
				this.GetReceber();
			}
			else
			{
				UI_Manager.ui_manager.SetPainelNotEnough("gold");
			}
		}
		if (this.currency == Currency.Gems)
		{
			if (Conta.conta.Gems >= this.custo)
			{
				Conta.conta.Gems -= (int)this.custo;
				this.GetReceber();
			}
			else
			{
				UI_Manager.ui_manager.SetPainelNotEnough("gems");
			}
		}
		if (this.currency == Currency.Pvp)
		{
			if (Conta.conta.PvpTokens >= this.custo)
			{
				Conta.conta.PvpTokens -= (int)this.custo;
				this.GetReceber();
			}
			else
			{
				UI_Manager.ui_manager.SetPainelNotEnough("pvpTokens");
			}
		}
	}

	public void GetReceber()
	{
		Som.som.confirm.Play();
		List<ItemQuantidade> list = new List<ItemQuantidade>();
		if (this.receber == Shop_Item_UI.Receber.Gold)
		{
			list.Add(new ItemQuantidade(Lista_Itens_Script.itens["gold"], this.quantidade));
			UI_Manager.ui_manager.SetPainelNewItem(list.ToArray(), true, false, 0, new UI_Manager.CallBack(this.AtualizarConta));
		}
		if (this.receber == Shop_Item_UI.Receber.Gems)
		{
			list.Add(new ItemQuantidade(Lista_Itens_Script.itens["gems"], this.quantidade));
			UI_Manager.ui_manager.SetPainelNewItem(list.ToArray(), true, false, 0, new UI_Manager.CallBack(this.AtualizarConta));
		}
		if (this.receber == Shop_Item_UI.Receber.Energy)
		{
			list.Add(new ItemQuantidade(Lista_Itens_Script.itens["energia"], this.quantidade));
			UI_Manager.ui_manager.SetPainelNewItem(list.ToArray(), true, false, 0, new UI_Manager.CallBack(this.AtualizarConta));
		}
		// Egg type follows the paying currency: Gold 0, Pvp 1, Gems 2, and 0 for any other
		// currency. Pack1 and Pack2 have no branch, so for them only the confirm sound plays.
		if (this.receber == Shop_Item_UI.Receber.Ovo)
		{
			int type = 0;
			if (this.currency == Currency.Gold)
			{
				type = 0;
			}
			if (this.currency == Currency.Pvp)
			{
				type = 1;
			}
			if (this.currency == Currency.Gems)
			{
				type = 2;
			}
			list.AddRange(Lista_Stages.lista_stages.GetItemsOvo(type, this.quantidade));
			UI_Manager.ui_manager.SetPainelNewItem(list.ToArray(), true, true, type, new UI_Manager.CallBack(this.AtualizarConta));
		}
	}

	/// <summary>
	/// Refreshes the header, then saves the account and the deck/inventory to the server, the same
	/// steps as in the egg panel.
	/// </summary>
	public void AtualizarConta()
	{
		Conta.conta.panel_conta_ui.AtualizarTextos();
		Conta.conta.SetContaServer();
		Conta.conta.SetDeckInventoryServer();
	}
}
