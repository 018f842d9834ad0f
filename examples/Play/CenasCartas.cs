// The start's scenes: DeckNovo (also "Deck"), and the card pop-ups kept in Splash.
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public static partial class Cenas
{
	// Deck_Novo: the deck editor (Deck_Menu2, on "Deck_Menu") over the Train/Enhance/Fuse/Shards/Collection buttons (Panel_DeckMain)
	static void DeckNovo () {
		Camara();
		GameObject canvas = GameObject.Find("Canvas");
		// One card prefab is shared by every Scroll_Cartas below, in both the editor and the
		// collection.
		GameObject carta = CartaPrefab();

		// The deck editor is built under the canvas found above, and its five work panels (active,
		// upgrade, fusion, enchant and filters) are hidden, so only the deck and inventory show at
		// first.
		Deck_Menu2 d = Add<Deck_Menu2>("Deck_Menu", canvas);
		d.panel_ativo.SetActive(false);
		d.panel_upgrade.SetActive(false);
		d.panel_fusion.SetActive(false);
		d.panel_enchant.SetActive(false);
		d.panel_filters.SetActive(false);
		// The inventory sits 400 units under the deck, while the upgrade, fusion and enchant
		// panels are put at the same spot, 200 above, and overlap there.
		d.panel_inventory.transform.localPosition = new Vector3(0, -400, 0);
		d.panel_upgrade.transform.localPosition = d.panel_fusion.transform.localPosition = d.panel_enchant.transform.localPosition = new Vector3(0, 200, 0);
		// Em moves each text, bar or image under its panel, so it shows and hides with that panel.
		Em(d.panel_deck, d.txt_Deck, d.txt_Forca, d.txt_Vida, d.txt_Dano);
		Em(d.panel_inventory, d.txt_Inventory);
		Em(d.panel_upgrade, d.txt_Nivel_Carta, d.txt_Xp, d.txt_Xp_Extra, d.txt_Vida_Carta, d.txt_Dano_Carta, d.txt_Vida_Carta_Nova, d.txt_Dano_Carta_Nova, d.txt_custo_upgrade, d.barra_xp);
		Em(d.panel_fusion, d.txt_custo_fusion);
		Em(d.panel_enchant, d.txt_custo_pedras, d.txt_custo_enchant, d.txt_Vida_Enchant, d.txt_Dano_Enchant, d.txt_Valor_Enchant, d.txt_Vida_Enchant_Novo, d.txt_Dano_Enchant_Novo, d.txt_Valor_Enchant_Novo, d.img_Pedra);
		d.scroll_deck = Scroll("scroll_deck", d.panel_deck, carta);
		// Ten empty placeholder cells are laid out behind the deck's cards, and
		// Scroll_Cartas.AtualizarPosicoes shows only those at an index at or past the visible card
		// count. For example, with 7 cards, cells 7, 8 and 9 show.
		d.scroll_deck.n_vazias = 10;
		d.scroll_inventory = Scroll("scroll_inventory", d.panel_inventory, carta);
		d.scroll_upgrade_carta = Scroll("scroll_upgrade_carta", d.panel_upgrade, carta);
		d.scroll_upgrade_monte = Scroll("scroll_upgrade_monte", d.panel_upgrade, carta);
		d.scroll_fusion1 = Scroll("scroll_fusion1", d.panel_fusion, carta);
		d.scroll_fusion2 = Scroll("scroll_fusion2", d.panel_fusion, carta);
		d.scroll_fusion3 = Scroll("scroll_fusion3", d.panel_fusion, carta);
		d.scroll_enchant = Scroll("scroll_enchant", d.panel_enchant, carta);
		// One filter toggle is made for each element, and five are made for stars.
		d.toggle_elementos = Varios<Toggle>("toggle_elemento", Elementos.n_elementos, d.panel_filters);
		d.toggle_estrelas = Varios<Toggle>("toggle_estrela", 5, d.panel_filters);
		for (int i = 0; i < d.toggle_elementos.Length; i++) {	// each filter toggle's value-changed target
			// The index is copied into k on each pass, because the for-loop's i is one variable
			// shared by every lambda, which would all see its final value.
			int k = i;
			// The toggle's new value v is ignored, so turning the toggle on or off both call the
			// filter method with the same index.
			d.toggle_elementos[k].onValueChanged.AddListener(v => d.AdicionarFilterElemento(k));
		}
		for (int i = 0; i < d.toggle_estrelas.Length; i++) {
			int k = i;
			d.toggle_estrelas[k].onValueChanged.AddListener(v => d.AdicionarFilterEstrela(k));
		}

		Panel_DeckMain m = Add<Panel_DeckMain>("Panel_DeckMain", canvas);
		m.panel_collection.SetActive(false);
		m.scroll_collection = Scroll("scroll_collection", m.panel_collection, carta);
		// One Btn_Deck is made for each TipoBtn value, named "Btn_" plus the value and labelled
		// with its name, so a new enum value adds a button by itself.
		foreach (Btn_Deck.TipoBtn t in System.Enum.GetValues(typeof(Btn_Deck.TipoBtn))) {
			Btn_Deck b = Add<Btn_Deck>("Btn_" + t, m.gameObject);
			b.tipo = t;
			b.txt_nome.text = t.ToString();
		}
	}

	/// <summary>
	/// Each scroll is given the card prefab that SetCartas instantiates once for each card.
	/// </summary>
	static Scroll_Cartas Scroll (string nome, GameObject pai, GameObject carta) {
		Scroll_Cartas s = Add<Scroll_Cartas>(nome, pai);
		s.carta_prefab = carta;
		return s;
	}

	/// <summary>
	/// SetParent with worldPositionStays false keeps each child's local position and scale, not its
	/// world ones.
	/// </summary>
	static void Em (GameObject pai, params Component[] cs) {
		foreach (Component c in cs)
			c.transform.SetParent(pai.transform, false);
	}

	// The card details panel (spell, fusions, source, sell), the sell confirmation, the deck-cards-in-training confirmation, the full inventory
	static partial void PopUpsCartas (UI_Manager ui) {
		// This placeholder prefab is what Scroll_Cartas.AtualizarPosicoes instantiates through
		// UI_Manager.ui_manager.carta_vazia_prefab, so it must be set before any scroll with
		// n_vazias lays itself out.
		GameObject vazia = Player.Prefab("CartaVazia");
		vazia.AddComponent<CartaVazia>();
		ui.carta_vazia_prefab = vazia;

		Panel_Carta_UI p = ui.Panel_Carta_UI;
		p.panel_fusions.SetActive(false);
		p.panel_source.SetActive(false);
		// The spells panel gets exactly one Spell_UI_Panel.
		p.spells_UI_Panel = new[] { Add<Spell_UI_Panel>("Spell_UI_Panel", p.panel_spells) };
		Em(p.panel_spells, p.txt_NoSpells);
		Em(p.panel_fusions, p.txt_NoFusions, p.scroll_fusion_content);
		// fusion_pos goes under the scroll content, so it moves with the scrolled fusions.
		Em(p.scroll_fusion_content.gameObject, p.fusion_pos);
		Em(p.panel_source, p.txt_source);
		Em(p.panel_botoes, p.txt_Sell);
		p.txt_source.text = "Found in eggs, campaign rewards, the Holo Chamber and achievements.";
		// The fusion template carries three position children and starts with an empty card list.
		Panel_Fusao_UI f = Player.Prefab("Panel_Fusao").AddComponent<Panel_Fusao_UI>();
		f.pos = new[] { Obj("pos1", f.gameObject), Obj("pos2", f.gameObject), Obj("pos3", f.gameObject) };
		f.carta_ui = new List<Carta_UI_Visual>();
		p.fusion_panel_prefab = f.gameObject;

		Add<Text>("txt_info", ui.panel_confirmSell.gameObject).text = "Sell this card?";
		Add<Text>("txt_info", ui.panel_cartasDeckTrain.gameObject).text = "Cards from your deck will be consumed. Continue?";
		Add<Text>("txt_info", ui.panel_inventoryFull.gameObject).text = "Your inventory is full! Make room in your deck editor.";
	}
}
