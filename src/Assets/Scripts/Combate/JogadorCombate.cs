/*
 * Holds one side's cards during a battle: a shuffled deck for the battle, the hand and the field,
 * with their views kept in parallel lists. SetJogador must run first to fill the deck and set
 * life, and Morrer reports this side's death to Combate unless the battle has already ended.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class JogadorCombate : PersonagemCombate {

	public Jogador jogador;

	public List<Carta> deck_combate = new List<Carta>();
	public List<Carta> mao = new List<Carta>();
	public List<Carta> campo = new List<Carta>();
	public List<Carta_UI> mao_ui = new List<Carta_UI>();
	public List<Carta_UI> campo_ui = new List<Carta_UI>();

	public Text txt_Nome;
	public Image img_Sprite;
	public Image img_Portrait;

	public void SetJogador (Jogador jogador, bool isJogador) {
		this.jogador = jogador;
		IsInimigo = !isJogador;

		deck_combate = Deck.DuplicarDeck(jogador.deck.deck);
		// Fisher–Yates shuffle: slot i swaps with a random slot from i to the end, since
		// Random.Range with ints excludes its upper bound.
		for (int i = 0; i < deck_combate.Count; i++) {
			int r = Random.Range(i, deck_combate.Count);
			Carta aux = deck_combate[i];
			deck_combate[i] = deck_combate[r];
			deck_combate[r] = aux;
		}

		txt_Nome.text = jogador.Nome;
		img_Portrait.sprite = jogador.LoadPortrait();
		if (jogador.Foto != null) {
			img_Sprite.sprite = jogador.Foto;
		} else {
			img_Sprite.sprite = Conta.conta.AvatarDefault;
		}

		SetPersonagemCombate(jogador.Vida, false, 0, jogador.elemento);
	}

	public Carta DrawCard () {
		if (deck_combate.Count == 0) {
			return null;
		}
		// The draw picks a random remaining card, moving it from the deck to the hand, and returns
		// null once the deck is empty.
		Carta carta = deck_combate[Random.Range(0, deck_combate.Count)];
		deck_combate.Remove(carta);
		mao.Add(carta);
		return carta;
	}

	public void JogarCard (Carta_UI carta_ui) {
		mao.Remove(carta_ui.carta);
		mao_ui.Remove(carta_ui);
		campo.Add(carta_ui.carta);
		campo_ui.Add(carta_ui);
	}

	public Carta JogarCardRandom () {
		Carta carta = mao[Random.Range(0, mao.Count)];
		mao.Remove(carta);
		campo.Add(carta);
		return carta;
	}

	public override void Morrer () {
		base.Morrer();
		// Only the first death decides the battle; the enemy dying wins it, and this player dying
		// loses it.
		if (!Combate.combate.acabou) {
			if (IsInimigo) {
				Combate.combate.Ganhar();
			} else {
				Combate.combate.Perder();
			}
		}
	}
}
