/*
 * Deck-screen buttons: Train, Enhance and Fusion hand off to Deck_Menu2, and Collection opens a
 * scroll of new Carta objects built from every entry in Lista_Cartas.
 */
using UnityEngine;

public class Panel_DeckMain : MonoBehaviour {

	public static Panel_DeckMain deckMain;

	public GameObject panel_collection;
	public Scroll_Cartas scroll_collection;

	void Start () {
		deckMain = this;
		Server_Script.server.Loading (false);
	}

	public void Train () {
		Deck_Menu2.deck_menu.Upgrade ();
	}

	public void Enhance () {
		Deck_Menu2.deck_menu.Enchant ();
	}

	public void Fusion () {
		Deck_Menu2.deck_menu.Fusion ();
	}

	public void Shards () {
	}

	public void Collection () {
		Som.som.popup.Play ();
		panel_collection.SetActive (true);
		scroll_collection.SetCartas (Lista_Cartas.cartas.ConvertAll (c => new Carta (c)), "colection");
		scroll_collection.AtualizarPosicoes (true);
		// Entries are matched by position, so entry i is greyed out when Conta.colection[i] is 0;
		// both follow Lista_Cartas order.
		for (int i = 0; i < scroll_collection.cartas_ui.Count; i++) {
			scroll_collection.cartas_ui [i].Desativar (Conta.conta.colection [i] == 0);
		}
	}

	public void FecharCollection () {
		Som.som.close.Play ();
		panel_collection.SetActive (false);
	}
}
