/*
 * Opens the profile pop-up for the stored Jogador on Click, passing it a Perfil built from that
 * player's stats and deck.
 */
using UnityEngine;

public class Panel_RankJogador : MonoBehaviour {

	public Jogador jogador;

	public void Click () {
		// The win rate is a whole percent, truncated: 7 wins in 9 games gives 77, and 0 games
		// gives 0 instead of dividing by zero.
		Perfil perfil = new Perfil(jogador.Nome, jogador.Nivel, jogador.Vida,
			jogador.Estrelas, jogador.TrofeusPvp,
			jogador.WinsPvp, jogador.JogosPvp > 0 ? (int)((float)jogador.WinsPvp / (float)jogador.JogosPvp * 100) : 0,
			jogador.Foto,
			jogador.deck);

		UI_Manager.ui_manager.AbrirPainelPerfil(jogador, perfil);
	}
}
