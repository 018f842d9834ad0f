// The start's scenes: Explore, Combate.
using UnityEngine;
using UnityEngine.UI;

public static partial class Cenas
{
	/// <summary>
	/// Twelve zone names are listed here, and a zone's index in this array is its id_zona in
	/// Explore.
	/// </summary>
	static readonly string[] zonas = { "Bangor Grove", "Lucent Coral", "Magma Mountains", "Crimson Swamp", "Wind Valley", "Dark Mountain", "Icy Tundra", "Fiery Volcano", "Hollow Forest", "Emerald Jungle", "Blossom Valey", "Bone Desert" };

	// The Menu's way into the campaign: the explore hub's Trials and Holo Chamber progress and locks, and the tutorial hints
	static void MenuExplore (Menu menu) {
		PanelExploreMenu p = menu.panelExplore;
		// The stage and kill texts are moved into the text groups of the Trials and Holo Chamber
		// entries.
		p.txt_stage.transform.SetParent(p.trialsObjTextos.transform, false);
		p.txt_kills.transform.SetParent(p.clickerObjTextos.transform, false);
		p.trialsObjLocked.SetActive(false);
		p.clickerObjLocked.SetActive(false);
		// Both lock overlays start hidden and carry a Texto_Unlocks, with lvl 8 for Trials and 5
		// for the clicker.
		p.trialsObjLocked.AddComponent<Texto_Unlocks>().lvl = 8;
		p.clickerObjLocked.AddComponent<Texto_Unlocks>().lvl = 5;
		Rotulo("txt_tut", menu.tut_campaign, "Start your adventure here!", "tutCampaign");
		Rotulo("txt_tut", menu.tut_explore, "Tap Explore to fight your first battle", "tutExplore");
	}

	// Explore: the campaign map, a button a zone, and the zone's stage panel
	static void Explore () {
		Camara();
		Explore e = Add<Explore>("Explore");
		e.panel_explore.name = "Panel_Stages";
		// The stage panel's texts are parented under it, so hiding the panel just below hides them
		// too.
		foreach (Text t in new[] { e.txt_zona, e.txt_stages, e.txt_dificuldade, e.txt_adversario, e.txt_nivel, e.txt_custo, e.txt_xp, e.txt_gold })
			t.transform.SetParent(e.panel_explore.transform, false);
		e.panel_explore.SetActive(false);
		// Explore.zonas and each Zona_UI's id come from the same array, so id i always labels
		// zonas[i].
		e.zonas = zonas;
		for (int i = 0; i < zonas.Length; i++) {
			Zona_UI z = Add<Zona_UI>("Zona" + i);
			z.id_zona = i;
			z.txt_titulo.text = zonas[i];
		}
	}

	// Combate: the board, both players' bars, the hand, the slots and the end-of-battle panels
	static void Combate () {
		Add<Camera>("Main Camera");
		GameObject maoRaiz = Obj("Mao");	// the hand leads the scene: Carta_UI#0 is the hand's leftmost card
		GameObject canvas = Add<Canvas>("Canvas").gameObject;
		Combate c = Add<Combate>("Combate", canvas);
		c.jogador = Add<JogadorCombate>("Jogador", canvas);
		c.inimigo = Add<JogadorCombate>("Inimigo", canvas);
		// The player's slot row is placed at y = -100 and the enemy's at y = 100.
		c.slots_jogador = SlotsCombate("Slots_Jogador", canvas, -100);
		c.slots_inimigo = SlotsCombate("Slots_Inimigo", canvas, 100);
		// The five hand positions are listed left to right, so position i lands at x = -120 + 60i:
		// -120, -60, 0, 60, 120, all at y = -300.
		GameObject[] mao = { c.pos_CartaEsq3, c.pos_CartaEsq2, c.pos_CartaMeio, c.pos_CartaDir2, c.pos_CartaDir3 };
		for (int i = 0; i < mao.Length; i++) {
			mao[i].transform.SetParent(maoRaiz.transform, false);
			mao[i].transform.position = new Vector3(-120 + 60 * i, -300, 0);
		}
		c.Spell_UI = Player.Prefab("Spell_UI");
		c.Spell_UI.AddComponent<Spell_UI>();
		// Each effect prefab gets an AudioSource through Efeito.
		c.prefab_damage = Efeito("Damage");
		c.prefab_spawn = Efeito("Spawn");
		c.prefab_destroy = Efeito("Destroy");
		c.prefab_charge = Efeito("Charge");
		c.prefab_playerDamage = Efeito("PlayerDamage");
		c.perfil_jogador = Add<Panel_RankJogador>("Perfil_Jogador", canvas);
		c.perfil_inimigo = Add<Panel_RankJogador>("Perfil_Inimigo", canvas);
		// The pause panel starts hidden, gets an Animator and reads "Paused".
		c.panel_surrender.SetActive(false);
		c.panel_surrender.AddComponent<Animator>();
		Add<Text>("txt_surrender", c.panel_surrender).text = "Paused";
		c.txt_speed.text = "1x";

		Panel_Victory_UI v = Add<Panel_Victory_UI>("Panel_Victory", canvas, false);
		c.panel_victory = v.gameObject;
		Em(v.trofeus, v.txt_trofeus);
		Em(v.tokens, v.txt_tokens);
		// The victory panel holds two tip objects, each with its own text.
		v.tips = new[] { Obj("tip (0)", v.gameObject, false), Obj("tip (1)", v.gameObject, false) };
		Add<Text>("txt_tip", v.tips[0]).text = "Train your cards to make them stronger.";
		Add<Text>("txt_tip", v.tips[1]).text = "Attack with the element that counters the enemy's.";
		Panel_PickRewards p = Add<Panel_PickRewards>("Panel_PickRewards", canvas, false);
		v.Panel_PickRewards = p.gameObject;
		// The pick-rewards panel is linked from the victory panel and holds three reward slots.
		p.rewards = Varios<Item_Reward_Script>("Reward", 3, p.gameObject);
		Add<Text>("txt_pick", p.gameObject).text = "Pick a reward";
	}

	/// <summary>
	/// Five slots are spaced 150 apart around the row's centre, at x = -300, -150, 0, 150 and 300,
	/// and each gets an Image stored as img_slot.
	/// </summary>
	static Slots SlotsCombate (string nome, GameObject canvas, float y) {
		Slots s = Add<Slots>(nome, canvas);
		s.transform.position = new Vector3(0, y, 0);
		s.slots = Varios<Slot>("Slot", 5, s.gameObject);
		for (int i = 0; i < 5; i++) {
			s.slots[i].transform.localPosition = new Vector3(-300 + 150 * i, 0, 0);
			s.slots[i].img_slot = s.slots[i].gameObject.AddComponent<Image>();
		}
		return s;
	}

	/// <summary>
	/// Each effect prefab is given an AudioSource before it is returned.
	/// </summary>
	static GameObject Efeito (string nome) {
		GameObject p = Player.Prefab(nome);
		p.AddComponent<AudioSource>();
		return p;
	}
}
