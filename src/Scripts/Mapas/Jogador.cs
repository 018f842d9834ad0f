/*
 * Player record for matches: name, level, life, PvP stats, deck and traits. SetNivel recomputes
 * life from the level and the life_boost trait. The copying constructor builds a new Deck from
 * Deck.DuplicarDeck and a new trait list that holds the same Trait objects.
 */
using UnityEngine;
using System.Collections.Generic;

public class Jogador {

	public string Nome;
	public int Nivel, Vida, Estrelas;
	public int TrofeusPvp, WinsPvp, JogosPvp, Rank;
	public int avatarId;
	public string facebook_id;
	public Sprite Sprite, Foto;
	public Elemento elemento;
	public Deck deck;
	public List<Trait> traits;

	public Jogador () {
		deck = new Deck();
		traits = new List<Trait>();
	}

	public Jogador (string nome, Elemento elemento) {
		Nome = nome;
		this.elemento = elemento;
		deck = new Deck(nome + "'s Deck");
		traits = new List<Trait>();
		SetNivel(1);
	}

	public Jogador (Jogador jogador) {
		Nome = jogador.Nome;
		Nivel = jogador.Nivel;
		Vida = jogador.Vida;
		Estrelas = jogador.Estrelas;
		TrofeusPvp = jogador.TrofeusPvp;
		WinsPvp = jogador.WinsPvp;
		JogosPvp = jogador.JogosPvp;
		Rank = jogador.Rank;
		avatarId = jogador.avatarId;
		facebook_id = jogador.facebook_id;
		Sprite = jogador.Sprite;
		Foto = jogador.Foto;
		elemento = jogador.elemento;
		deck = new Deck(jogador.deck.Nome, Deck.DuplicarDeck(jogador.deck.deck));
		traits = new List<Trait>(jogador.traits);
	}

	public Jogador (string nome, int nivel, int vida, Sprite sprite, Deck deck, Sprite foto, List<Trait> traits) {
		Nome = nome;
		Nivel = nivel;
		Vida = vida;
		Sprite = sprite;
		this.deck = deck;
		Foto = foto;
		this.traits = traits;
	}

	public void SetNivel (int nivel) {
		Nivel = nivel;
		Vida = GetVidaTrait(false);
	}

	public static int GetVidaNivel (int nivel) {
		return 50 + (nivel - 2) * 15;
	}

	/// <summary>
	/// Life is 100 plus GetVidaNivel for each level from 2 up, so level 3 gives 100 + 50 + 65 =
	/// 215. If a life_boost trait's GetValorTrait is 10, the extra is 10% truncated, 21, for a
	/// total of 236. With boost true, only the extra is returned.
	/// </summary>
	public int GetVidaTrait (bool boost) {
		int vida = 100;
		for (int i = 2; i <= Nivel; i++) {
			vida += GetVidaNivel(i);
		}
		int extra = 0;
		Trait t = traits.Find(trait => trait.Id == "life_boost");
		if (t != null) {
			extra = (int)(vida * (t.GetValorTrait() * 0.01f));
		}
		if (boost)
			return extra;
		return vida + extra;
	}

	public Sprite LoadPortrait () {
		// Integer division: levels 10 to 19 use Portrait_1.
		return Resources.Load<Sprite>("Portraits/Portrait_" + Nivel / 10);
	}
}
