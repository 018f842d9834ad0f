/*
 * Drives the Arena scene. Start shows the player's trophies, rank and PvP energies, then sends the
 * server requests for the top 10, the battle logs and the season check. Each request names a
 * method here to receive its answer, so the results come back through ReceberJogadores,
 * ReceberBattleLogs and the other receivers. A fight chains three steps: Lutar spends one energy
 * and asks for a ranked opponent, ReceberAdversario asks for that opponent's profile, and
 * ReceberPerfilAdversario sets the PvP flags and opens the VS panel. Procurar looks a player up by
 * name the same way.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Arena_Script : MonoBehaviour {

	public static Arena_Script arena;

	public List<BattleLog> battleLogs = new List<BattleLog> ();

	public Text txt_trofeus;
	public Text txt_rank;
	public Text txt_energias;
	public Text txt_nomes;
	public Text txt_ranks;
	public InputField input_procurar;
	public Text txt_procurar;
	public Panel_BattleLog panel_procura;
	public Jogador adversario;

	void Start () {
		arena = this;
		SetTextos ();
		Conta.conta.Iniciar ();
		GetJogadoresTop ();
		PedirBattleLogs ();
		TestarFimTorneio ();
	}

	public void SetTextos () {
		txt_trofeus.text = Conta.conta.Jogador.TrofeusPvp + string.Empty;
		// Displays the rank and its percentile, for example "#42 (5%)".
		txt_rank.text = "#" + Conta.conta.Jogador.Rank + " (" + Conta.conta.percentRank + "%)";
		txt_energias.text = Conta.conta.EnergiasPvp + "/" + Conta.conta.EnergiasPvpMax;
	}

	public void GetJogadoresTop () {
		WWWForm form = new WWWForm ();
		form.AddField ("max_jogadores", 10);
		Server_Script.server.SetDados (new Pedido (Server_Script.GetJogadoresTopPvpURL, form, this, "ReceberJogadores", "", true));
	}

	public void ReceberJogadores (Dados d) {
		txt_nomes.text = string.Empty;
		txt_ranks.text = string.Empty;
		for (int i = 0; i < d.x_size; i++) {
			// Column 0 holds the name and column 1 the rank value. The player's own row is shown
			// in green.
			if (d.dados [i, 0] == Conta.conta.Nome) {
				txt_nomes.text += "<color=#33ff33>" + (i + 1) + ". " + d.dados [i, 0] + "</color>\n";
			} else {
				txt_nomes.text += (i + 1) + ". " + d.dados [i, 0] + "\n";
			}
			txt_ranks.text += d.dados [i, 1] + "\n";
		}
	}

	public void PedirBattleLogs () {
		WWWForm form = new WWWForm ();
		form.AddField ("username", Conta.conta.Nome);
		Server_Script.server.SetDados (new Pedido (Server_Script.GetBattleLogs, form, this, "ReceberBattleLogs", "", true));
	}

	/// <summary>
	/// The answer is taken as object. Anything other than Dados leaves the list empty, yet the
	/// panel is still redrawn so it can show its no-battles text.
	/// </summary>
	public void ReceberBattleLogs (object o) {
		battleLogs = new List<BattleLog> ();
		Dados d = o as Dados;
		if (d != null) {
			for (int i = 0; i < d.x_size; i++) {
				// The columns are, in order: both names, both trophy counts, the win flag and the
				// time. Each number is parsed with int.Parse, which throws on text that is not a
				// number.
				battleLogs.Add (new BattleLog (d.dados [i, 0], d.dados [i, 1], int.Parse (d.dados [i, 2]), int.Parse (d.dados [i, 3]), int.Parse (d.dados [i, 4]), int.Parse (d.dados [i, 5])));
			}
		}
		Panel_BattleLogs.panel_battleLogs.SetPainel ();
	}

	public void Lutar () {
		if (Conta.conta.EnergiasPvp > 0) {
			Som.som.confirm.Play ();
			// The energy is taken and saved before the opponent search. ReceberAdversario gives it
			// back if the search fails.
			Conta.conta.EnergiasPvp--;
			SetTextos ();
			Conta.conta.SetContaServer ();

			WWWForm form = new WWWForm ();
			form.AddField ("username", Conta.conta.Nome);
			form.AddField ("trofeus", Conta.conta.Jogador.TrofeusPvp);
			Server_Script.server.SetDados (new Pedido (Server_Script.GetJogadorRankedURL, form, this, "ReceberAdversario", "Error Finding Opponent", true));
		} else {
			UI_Manager.ui_manager.SetPainelRefillEnergiasPVp ();
		}
	}

	public void ReceberAdversario (object o) {
		// A bool answer means no opponent was found. The spent energy is restored and saved again,
		// and the fight does not start.
		if (o is bool) {
			Conta.conta.EnergiasPvp++;
			SetTextos ();
			Conta.conta.SetContaServer ();
			return;
		}

		// Row 0 holds the opponent's name, level, trophies, rank and facebook id. The profile
		// request then uses that name.
		Dados d = (Dados)o;
		adversario = new Jogador ();
		adversario.Nome = d.dados [0, 0];
		adversario.Nivel = int.Parse (d.dados [0, 1]);
		adversario.TrofeusPvp = int.Parse (d.dados [0, 2]);
		adversario.Rank = int.Parse (d.dados [0, 3]);
		adversario.facebook_id = d.dados [0, 4];

		WWWForm form = new WWWForm ();
		form.AddField ("username", adversario.Nome);
		Server_Script.server.SetDados (new Pedido (Server_Script.GetJogadorProfileURL, form, this, "ReceberPerfilAdversario", "Error Finding Opponent", true));
	}

	// His wins, stars, talents, life and deck, as a battle log's profile fills them
	public void ReceberPerfilAdversario (Dados d) {
		Panel_BattleLog.PreencherPerfil (adversario, d);
		// The flags are set for a ranked fight: pvp on, friendly and trials off.
		Lista_Stages.lista_stages.pvp = true;
		Lista_Stages.lista_stages.friendly = false;
		Lista_Stages.lista_stages.trials = false;
		UI_Manager.ui_manager.SetPainelVS (Conta.conta.Jogador, adversario);
	}

	// A player found by name opens his profile through the battle log's chain
	public void Procurar () {
		// The searched name is stored on panel_procura before the request, so its
		// ReceberJogadorStats knows who the stats belong to.
		panel_procura.nome_outro = input_procurar.text;
		WWWForm form = new WWWForm ();
		form.AddField ("username", input_procurar.text);
		Server_Script.server.SetDados (new Pedido (Server_Script.GetJogadorPvpURL, form, this, "ReceberProcura", "", true));
	}

	public void ReceberProcura (object o) {
		// A bool answer shows "player not found". Any other answer clears the message, and only
		// Dados is passed on.
		txt_procurar.text = o is bool ? Lingua.lingua.GetString ("playerNotFound", "Player not found.") : string.Empty;
		if (o is Dados)
			panel_procura.ReceberJogadorStats ((Dados)o);
	}

	public void TestarFimTorneio () {
		WWWForm form = new WWWForm ();
		form.AddField ("username", Conta.conta.Nome);
		// The last Pedido argument here is false, unlike the other requests. Its success method is
		// TestarResultadoSeason, which sends a second request for the season result.
		Server_Script.server.SetDados (new Pedido (Server_Script.TestarFimTorneioURL, form, this, "TestarResultadoSeason", "", false));
	}

	public void TestarResultadoSeason () {
		WWWForm form = new WWWForm ();
		form.AddField ("username", Conta.conta.Nome);
		Server_Script.server.SetDados (new Pedido (Server_Script.TestarResultadoSeasonURL, form, this, "ReceberResultadoSeason", "", true));
	}

	public void ReceberResultadoSeason (object o) {
		Dados d = o as Dados;
		if (d != null) {
			// When a season result arrives, the account is refreshed first. Then the pop-up shows
			// the three numbers of row 0.
			Conta.conta.Iniciar ();
			UI_Manager.ui_manager.SetPainelResultadoSeason (new ResultadoSeason (int.Parse (d.dados [0, 0]), int.Parse (d.dados [0, 1]), int.Parse (d.dados [0, 2])));
		}
	}
}
