/*
 * Holds the values a profile pop-up shows for a player: name, level, life, stars, trophies, wins,
 * win rate as a percent, photo and deck.
 */
using UnityEngine;

public class Perfil {

	public string Nome;
	public int Nivel, Vida, Estrelas, Trofeus, Wins, WinRate;
	public Sprite Foto;
	public Deck deck;

	public Perfil (string nome, int nivel, int vida, int estrelas, int trofeus, int wins, int winRate, Sprite foto, Deck deck) {
		Nome = nome;
		Nivel = nivel;
		Vida = vida;
		Estrelas = estrelas;
		Trofeus = trofeus;
		Wins = wins;
		WinRate = winRate;
		Foto = foto;
		this.deck = deck;
	}
}
