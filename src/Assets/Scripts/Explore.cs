/*
 * Runs the stage-picking panel for one zone. A single progress number, the zone's stored Stages
 * value minus one, decides which difficulty and stage are unlocked, how many stars each stage
 * shows and where the panel opens. AbrirPanelExplore places the selection at that progress. The
 * Escolher methods move it only onto unlocked slots, and AtualizarPainel redraws the list, the
 * opponent and the costs. Lutar spends energy and saves the account, and IrCombate sets up the
 * opponent and loads the Combate scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Explore : MonoBehaviour {

	public static Explore explore;

	public GameObject panel_explore;
	public Text txt_zona;
	public Text txt_stages;
	public Text txt_dificuldade;
	public Text txt_adversario;
	public Text txt_nivel;
	public Text txt_custo;
	public Text txt_xp;
	public Text txt_gold;
	public string[] zonas;

	public int id_zona;
	public int id_stage;
	public int dificuldade;

	void Start () {
		explore = this;
		Server_Script.server.Loading (false);
	}

	public void AbrirPanelExplore (int zona) {
		Som.som.popup.Play ();
		id_zona = zona;
		int n = Lista_Stages.stages [zona, 0].Count;
		// Progress counts slots in order, all Normal stages, then Hard, then Extreme. With 5
		// stages and a progress of 7, dificuldade is 7 / 5 = 1 and id_stage is 7 % 5 = 2. The
		// clamp to n*3-1 keeps a finished zone on its last Extreme stage.
		int progresso = Mathf.Min (GetProgresso (), n * 3 - 1);
		dificuldade = progresso / n;
		id_stage = progresso % n;
		panel_explore.SetActive (true);
		AtualizarPainel ();
	}

	int GetProgresso () {
		return Conta.conta.Stages [id_zona] - 1;
	}

	bool Aberto (int stage, int dif) {
		// Stage s at difficulty d is open when its slot index s + count*d is not past progress.
		// With 5 stages, Hard stage 2 is slot 7.
		return stage + Lista_Stages.stages [id_zona, dif].Count * dif <= GetProgresso ();
	}

	public void EscolherDificuldade (int dif) {
		if (Aberto (0, dif)) {
			dificuldade = dif;
			if (!Aberto (id_stage, dif)) {
				// Switching to a difficulty where the current stage is still locked moves the
				// selection to the furthest stage that is open there.
				id_stage = GetProgresso () - Lista_Stages.stages [id_zona, dif].Count * dif;
			}
			AtualizarPainel ();
		}
	}

	public void EscolherStage (int stage) {
		// The bound check comes first, so a button past the stage list does nothing.
		if (stage < Lista_Stages.stages [id_zona, dificuldade].Count && Aberto (stage, dificuldade)) {
			id_stage = stage;
			AtualizarPainel ();
		}
	}

	public void AtualizarPainel () {
		string[] nomes_dif = { Lingua.lingua.GetString ("normal", "Normal"), Lingua.lingua.GetString ("hard", "Hard"), Lingua.lingua.GetString ("extreme", "Extreme") };

		txt_zona.text = Lingua.lingua.GetString ("zone" + (id_zona + 1), zonas [id_zona]);
		txt_dificuldade.text = nomes_dif [dificuldade];

		txt_stages.text = string.Empty;
		for (int i = 0; i < Lista_Stages.stages [id_zona, 0].Count; i++) {
			int estrelas = 0;
			for (int d = 0; d < 3; d++) {
				// A stage earns a star for a difficulty only when its slot is strictly below
				// progress, that is, already beaten. The current frontier slot earns none.
				if (i + Lista_Stages.stages [id_zona, d].Count * d < GetProgresso ())
					estrelas++;
			}
			string linha = Lingua.lingua.GetString ("stage", "Stage") + " " + (i + 1) + " - " + Lista_Stages.stages [id_zona, 0] [i].Nome + " " + estrelas + "/3";
			if (i == id_stage)
				linha = "<color=#FFEF99FF>" + linha + "</color>";
			else if (!Aberto (i, dificuldade))
				linha = "<color=#808080FF>" + linha + "</color>";
			txt_stages.text += linha + "\n";
		}

		Jogador adversario = Lista_Stages.stages [id_zona, dificuldade] [id_stage];
		txt_adversario.text = adversario.Nome;
		txt_adversario.color = Elementos.elem.cor_elementos [(int)adversario.elemento];
		txt_nivel.text = Lingua.lingua.GetString ("lvl", "lvl") + " " + adversario.Nivel;

		int custo = Lista_Stages.lista_stages.GetCustoEnergia (id_zona, id_stage, dificuldade);
		txt_custo.text = custo + string.Empty;
		txt_custo.color = Conta.conta.Energia >= custo ? Color.white : Color.red;
		txt_xp.text = Lista_Stages.RewardsXP (id_zona, id_stage, dificuldade, false) + string.Empty;
		txt_gold.text = Lista_Stages.RewardsGold (id_zona, id_stage, dificuldade, false) + string.Empty;
	}

	public void Lutar () {
		int custo = Lista_Stages.lista_stages.GetCustoEnergia (id_zona, id_stage, dificuldade);
		// Energy is checked before inventory space, so the not-enough-energy pop-up takes
		// priority.
		if (Conta.conta.Energia >= custo) {
			if (Conta.conta.Inventory.Count < Conta.conta.InventoryMax) {
				Som.som.confirm.Play ();
				Conta.conta.Energia -= custo;
				Conta.conta.panel_conta_ui.AtualizarTextos ();
				Conta.conta.StartContadorEnergia ();
				Conta.conta.SetContaServer ();

				// The scene change is not made here. IrCombate is named on the server's last
				// request, after the energy spend has been sent by SetContaServer.
				Server_Script.server.ultimo_pedido.script = this;
				Server_Script.server.ultimo_pedido.function = "IrCombate";
			} else {
				UI_Manager.ui_manager.SetPainelInventoryFull ();
			}
		} else {
			UI_Manager.ui_manager.SetPainelNotEnough ("energy");
		}
	}

	public void IrCombate () {
		// The mode flags are cleared so the combat scene treats this as a plain stage fight.
		Lista_Stages.lista_stages.SetAdversario (id_zona, id_stage, dificuldade);
		Lista_Stages.lista_stages.pvp = false;
		Lista_Stages.lista_stages.trials = false;
		Lista_Stages.lista_stages.friendly = false;
		SceneManager.LoadScene ("Combate");
	}

	public void Fechar () {
		Som.som.close.Play ();
		panel_explore.SetActive (false);
	}
}
