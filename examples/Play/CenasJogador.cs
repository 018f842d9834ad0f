// The start's scenes: Achievements, PlayerCena, and the pop-ups of settings, credits, info and social.
using UnityEngine;
using UnityEngine.UI;

public static partial class Cenas
{
	// A static label that TraduzirTexto translates by its key
	public static Text Rotulo (string nome, GameObject pai, string texto, string chave) {
		// The English text is set as the starting text. The Text is returned so callers can keep
		// or change it.
		Text t = Add<Text>(nome, pai);
		t.text = texto;
		t.gameObject.AddComponent<TraduzirTexto>().key = chave;
		return t;
	}

	static void Achievements () {
		Camara();
		Achievements a = Add<Achievements>("Achievements");
		Rotulo("txt_titulo", a.gameObject, "Achievements", "achievements");
		GameObject p = Player.Prefab("Achievement");
		// Each achievement row prefab gets a PanelAchievement, whose item_reward is an Item_UI
		// child of the same prefab.
		p.AddComponent<PanelAchievement>().item_reward = Add<Item_UI>("item_reward", p);
		a.prefab_achievement = p;
	}

	// Player: the talents (Panel_Traits_UI) and the player's spells (Panel_Spells)
	static void PlayerCena () {
		Camara();
		Panel_Traits_UI traits = Add<Panel_Traits_UI>("Panel_Traits");
		Rotulo("txt_titulo", traits.gameObject, "Talents", "talents");
		Rotulo("txt_upgrade", traits.btn_upgrade.gameObject, "Upgrade", "upgrade");
		// One sprite slot is made for each element, and the entries stay null here.
		traits.btns_cores = new Sprite[Elementos.n_elementos];
		traits.prefab_trait = Player.Prefab("Trait");
		traits.prefab_trait.AddComponent<Trait_UI>();
		Panel_Spells spells = Add<Panel_Spells>("Panel_Spells");
		Rotulo("txt_titulo", spells.gameObject, "Spells", "spells");
		Rotulo("txt_equipar", Obj("btn_equipar", spells.gameObject), "Equip", "equip");
		// Three equipped-spell slots are made, then one Btn_Spell for each entry in
		// Spells.spells_jogador. Each button's id_spell is its index, and it gets a new Button.
		spells.spells_equipados = Varios<Spell_Equipado>("Spell_Equipado", 3, spells.gameObject);
		Btn_Spell[] btns = Varios<Btn_Spell>("Btn_Spell", Spells.spells_jogador.Count, spells.gameObject);
		for (int i = 0; i < btns.Length; i++) {
			btns[i].id_spell = i;
			btns[i].btn = btns[i].gameObject.AddComponent<Button>();
		}
	}

	static partial void PopUpsJogador (UI_Manager ui) {
		Rotulo("txt_titulo", ui.panel_settings.gameObject, "Settings", "settings");
		Rotulo("txt_musica", ui.panel_settings.toggle_musica.gameObject, "Music", "music");
		Rotulo("txt_sfx", ui.panel_settings.toggle_sfx.gameObject, "Sound Effects", "soundEffects");
		Rotulo("txt_titulo", ui.panel_credits.gameObject, "Credits", "credits");
		Rotulo("txt_titulo", ui.panel_social.gameObject, "Social", "social");
		// Every followed entry in the social panel gets its own "Following" label.
		foreach (GameObject s in ui.panel_social.seguidos)
			Rotulo("txt_seguido", s, "Following", "following");
	}
}
