/*
 * Pick-a-reward panel shown after a win. Each time it is enabled, SetPainel fills the cards: one
 * arena reward per card in PvP, otherwise the stage's loot in random order, hiding cards that get
 * no item. The first pick goes to the new-item pop-up, which calls Revelar when closed. Continuar
 * saves the account and names Sair, and Sair leaves by the route of the current mode.
 */
using UnityEngine;
using System.Collections.Generic;

public class Panel_PickRewards : MonoBehaviour {

	public static Panel_PickRewards panel;

	public Item_Reward_Script[] rewards;
	public GameObject btn_continuar;

	public bool escolheu;
	public List<ItemQuantidade> itens;

	void Awake () {
		panel = this;
	}

	void OnEnable () {
		SetPainel();
	}

	public void SetPainel()
	{
		escolheu = false;
		itens = new List<ItemQuantidade>();

		if (Lista_Stages.lista_stages.pvp)
		{
			for (int i = 0; i < rewards.Length; i++)
			{
				itens.Add(Lista_Stages.lista_stages.GetRewardArena());
			}
		}
		else
		{
			List<ItemQuantidade> loot = new List<ItemQuantidade>();
			foreach (ItemQuantidade item in Lista_Stages.loot[Lista_Stages.lista_stages.id_zona, Lista_Stages.lista_stages.dificuldade][Lista_Stages.lista_stages.id_stage].loot)
			{
				loot.Add(item);
			}
			while (loot.Count > 0)
			{
				// Drawing a random remaining item and removing it, until none are left, shuffles
				// the loot. The stage's own list is left untouched because it was copied first.
				int r = Random.Range(0, loot.Count);
				itens.Add(loot[r]);
				loot.RemoveAt(r);
			}
		}

		for (int i = 0; i < rewards.Length; i++)
		{
			// Cards beyond the number of items are hidden. With 3 loot items and 5 cards, cards 3
			// and 4 are off.
			rewards[i].gameObject.SetActive(i < itens.Count);
			if (i < itens.Count)
				rewards[i].SetReward(i, itens[i]);
		}

		btn_continuar.SetActive(false);
	}

	public void ColetarReward(int id)
	{
		escolheu = true;
		// Revelar is passed as the pop-up's callback, so the cards turn over only after the new
		// item is dismissed.
		UI_Manager.ui_manager.SetPainelNewItem(new ItemQuantidade[] { itens[id] }, true, false, 0, Revelar);
	}

	void Revelar()
	{
		foreach (Item_Reward_Script reward in rewards)
		{
			reward.Revelar();
		}
		btn_continuar.SetActive(true);
	}

	public void Continuar()
	{
		btn_continuar.SetActive(false);
		// Both the account and the deck and inventory are saved. Sair is named on the server's
		// last request instead of being called here.
		Conta.conta.SetContaServer();
		Conta.conta.SetDeckInventoryServer();

		Server_Script.server.ultimo_pedido.script = this;
		Server_Script.server.ultimo_pedido.function = "Sair";
	}

	public void Sair()
	{
		Panel_Victory_UI victory = Combate.combate.panel_victory.GetComponent<Panel_Victory_UI>();
		// The mode flags choose the exit: pvp first, then trials, otherwise back to Explore.
		if (Lista_Stages.lista_stages.pvp)
			victory.Sair();
		else if (Lista_Stages.lista_stages.trials)
			victory.SairTrials();
		else
			victory.IrParaExplore();
	}
}
