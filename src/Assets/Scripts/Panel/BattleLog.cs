/*
 * Holds one PvP battle record as the server returns it: both player names and trophy counts, the
 * win flag and the time.
 */
using UnityEngine;

public class BattleLog {

	public string jogador, jogador2;
	public int trofeus, trofeus2;
	public int ganhou;
	public int hora;

	public BattleLog (string jogador, string jogador2, int trofeus, int trofeus2, int ganhou, int hora) {
		this.jogador = jogador;
		this.jogador2 = jogador2;
		this.trofeus = trofeus;
		this.trofeus2 = trofeus2;
		this.ganhou = ganhou;
		this.hora = hora;
	}
}
