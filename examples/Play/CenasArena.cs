// The start's scenes: Arena.
using UnityEngine;
using UnityEngine.UI;

public static partial class Cenas
{
	// Arena: the player's trophies, rank and PvP energies, the top players, the fight button, the battle logs and the search by name (its chain after the rows, so Panel_BattleLog#0 is the first row)
	static void Arena () {
		Camara();
		Arena_Script a = Add<Arena_Script>("Arena");
		Rotulo("txt_lutar", Obj("btn_lutar", a.gameObject), "Battle", "battle");
		Panel_BattleLogs logs = Add<Panel_BattleLogs>("Panel_BattleLogs");
		logs.txt_noExist.text = "No battles yet";
		logs.txt_noExist.gameObject.AddComponent<TraduzirTexto>().key = "noBattles";
		logs.verde = Color.green;
		logs.vermelho = Color.red;
		GameObject p = Player.Prefab("BattleLog");
		p.AddComponent<Panel_BattleLog>();
		logs.prefab_battleLog = p;
		a.panel_procura = Add<Panel_BattleLog>("Panel_Procura");
	}

	// The Arena's pop-ups kept in Splash: the labels of the profile, the season result and the PvP energy refill (the VS panel needs only its own fields)
	static partial void PopUpsArena (UI_Manager ui) {
		Rotulo("txt_duelo", ui.panel_perfil.btn_duelo.gameObject, "Friendly Duel", "friendlyDuel");
		Rotulo("txt_titulo", ui.panel_resultadoSeason.gameObject, "Season Ended", "seasonEnded");
		Rotulo("txt_info", ui.panel_refillEnergiaPvp.gameObject, "No PvP energies left. They refill every day.", "noEnergiasPvp");
	}
}
