// The start's scenes: one builder a scene name, creating the objects that scene holds, as the Unity editor's scenes and prefabs did.
using System.IO;
using UnityEngine;
using UnityEngine.UI;

public static partial class Cenas
{
	/// <summary>
	/// The scene that Player.Start loads first. It must match one of the names registered below.
	/// </summary>
	public const string Primeira = "Logo";

	/// <summary>
	/// Maps each scene name to the builder that creates its objects. "Deck" and "Deck_Novo" share
	/// the DeckNovo builder, so either name gives the same scene.
	/// </summary>
	public static void Registar () {
		Player.RegisterScene("Logo", Logo);
		Player.RegisterScene("Splash", Splash);
		Player.RegisterScene("IntroLogin", IntroLogin);
		Player.RegisterScene("Menu", Menu);
		Player.RegisterScene("Explore", Explore);
		Player.RegisterScene("Combate", Combate);
		Player.RegisterScene("Deck_Novo", DeckNovo);
		Player.RegisterScene("Deck", DeckNovo);
		Player.RegisterScene("Shop", Shop);
		Player.RegisterScene("Arena", Arena);
		Player.RegisterScene("Trials", Trials);
		Player.RegisterScene("Clicker", Clicker);
		Player.RegisterScene("Achievements", Achievements);
		Player.RegisterScene("Player", PlayerCena);
	}

	// Helpers
	public static GameObject Obj (string nome, GameObject pai = null, bool ativo = true) {
		// New objects are root objects unless a parent is given. SetParent with false keeps the
		// object's local position and scale relative to the new parent.
		GameObject g = new GameObject(nome);
		if (pai != null)
			g.transform.SetParent(pai.transform, false);
		// The active state is set last, after parenting. Objects made with ativo false start
		// hidden until a panel is opened.
		g.SetActive(ativo);
		return g;
	}

	public static T Add<T> (string nome, GameObject pai = null, bool ativo = true) where T : Component {
		return Obj(nome, pai, ativo).AddComponent<T>();
	}

	/// <summary>
	/// Each object is named with its index: n = 5 with "Estrela" gives "Estrela (0)" to "Estrela
	/// (4)". With n = 0, the result is an empty array.
	/// </summary>
	public static T[] Varios<T> (string nome, int n, GameObject pai) where T : Component {
		T[] r = new T[n];
		for (int i = 0; i < n; i++)
			r[i] = Add<T>(nome + " (" + i + ")", pai);
		return r;
	}

	static void Camara () {
		// Every scene that calls this gets its own root camera and canvas.
		Add<Camera>("Main Camera");
		Add<Canvas>("Canvas");
	}

	// The first scene: the logo
	static void Logo () {
		Camara();
		Add<ralrivia>("ralrivia");
	}

	// Splash: the managers that live through the whole game
	static void Splash () {
		Camara();
		GameObject canvas = Obj("CanvasPopUp");
		canvas.AddComponent<Canvas>();
		canvas.AddComponent<CanvasPopUp_Script>();

		GameObject listas = Obj("Listas");
		listas.AddComponent<Elementos>();
		listas.AddComponent<Lingua>();
		listas.AddComponent<Spells>();
		listas.AddComponent<Lista_Cartas>();
		listas.AddComponent<Lista_Traits>();
		listas.AddComponent<Lista_Itens_Script>();
		Lista_Stages stages = listas.AddComponent<Lista_Stages>();
		// The stages list is given a file path in the system temp folder.
		stages.nome_ficheiro = Path.Combine(Path.GetTempPath(), "Stages.txt");
		listas.AddComponent<Lista_Achievements>();

		Conta conta = Add<Conta>("Conta");
		conta.panel_conta_ui = Add<Panel_Conta_UI>("Panel_Conta", canvas);
		conta.panel_conta_ui.gameObject.AddComponent<Animator>();
		// Ten social slots. Their count also sets how many "seguido" objects Panel_Social gets
		// further down.
		conta.social = new int[10];

		PanelLoading loading = Add<PanelLoading>("Panel_Loading", canvas, false);
		Server_Script server = Add<Server_Script>("Server");
		// The server is given the loading panel both as its GameObject and as its script.
		server.Panel_Loading = loading.gameObject;
		server.panel_loading_script = loading;

		Add<Som>("Som");
		Add<Videos>("Videos");

		// UI_Manager sits on CanvasPopUp, and every pop-up panel is created under that canvas,
		// most of them inactive.
		UI_Manager ui = canvas.AddComponent<UI_Manager>();
		ui.carta_prefab = CartaPrefab();
		ui.Panel_Carta_UI = Add<Panel_Carta_UI>("Panel_Carta", canvas, false);
		ui.panel_new_item = Add<Panel_New_Item>("Panel_New_Item", canvas, false);
		ui.panel_new_item.item_prefab = ItemPrefab();
		ui.panel_levelUp = Add<Panel_LevelUp>("Panel_LevelUp", canvas, false);
		ui.panel_notEnough = Add<Panel_NotEnough>("Panel_NotEnough", canvas, false);
		ui.panel_refillEnergiaPvp = Add<Panel_RefillEnergiaPvp>("Panel_RefillEnergiaPvp", canvas, false);
		ui.panel_refillClicker = Add<Panel_RefillClicker>("Panel_RefillClicker", canvas, false);
		ui.panel_confirmSell = Add<Panel_ConfirmSell>("Panel_ConfirmSell", canvas, false);
		ui.panel_resultadoSeason = Add<Panel_ResultadoSeason>("Panel_ResultadoSeason", canvas, false);
		ui.panel_perfil = Add<Panel_Perfil>("Panel_Perfil", canvas, false);
		ui.panel_settings = Add<Panel_Settings>("Panel_Settings", canvas, false);
		ui.panel_VS = Add<PanelVS_Script>("Panel_VS", canvas, false);
		ui.panel_versao = Add<Panel_Versao>("Panel_Versao", canvas, false);
		ui.panel_cartasDeckTrain = Add<Panel_CartasDeckTrain>("Panel_CartasDeckTrain", canvas, false);
		ui.panel_inventoryFull = Add<Panel_InventoryFull>("Panel_InventoryFull", canvas, false);
		ui.panel_info = Add<Panel_Info>("Panel_Info", canvas, false);
		ui.panel_social = Add<Panel_Social>("Panel_Social", canvas, false);
		ui.panel_social.seguidos = new GameObject[conta.social.Length];
		for (int i = 0; i < conta.social.Length; i++)
			ui.panel_social.seguidos[i] = Obj("seguido (" + i + ")", ui.panel_social.gameObject, false);
		ui.panel_credits = Add<Panel_Credits>("Panel_Credits", canvas, false);
		// These are partial methods. A call whose area file gives no body is removed by the
		// compiler, so a missing area adds no wiring.
		PopUpsCombate(ui);
		PopUpsCartas(ui);
		PopUpsLoja(ui);
		PopUpsArena(ui);
		PopUpsJogador(ui);
		PopUpsTrials(ui);

		// LoadInicio is added last, after every manager and panel above exists.
		Add<LoadInicio>("LoadInicio");
	}

	// Each area's files add the wiring of its own pop-ups here
	static partial void PopUpsCombate (UI_Manager ui);
	static partial void PopUpsCartas (UI_Manager ui);
	static partial void PopUpsLoja (UI_Manager ui);
	static partial void PopUpsArena (UI_Manager ui);
	static partial void PopUpsJogador (UI_Manager ui);
	static partial void PopUpsTrials (UI_Manager ui);

	// The card as the scenes show it: Carta_UI for battle, with its Carta_UI_Visual child
	public static GameObject CartaPrefab () {
		GameObject p = Player.Prefab("Carta");
		p.AddComponent<Animator>();
		p.AddComponent<UnityEngine.EventSystems.EventTrigger>();
		Carta_UI_Visual v = Add<Carta_UI_Visual>("Visual", p);
		// The visual's rect is the card root's RectTransform, not the child's own.
		v.rect = (RectTransform)p.transform;
		v.Estrelas = Varios<Image>("Estrela", 5, v.ParentEstrelas);
		v.Spell_UI = Add<Spell_UI>("Spell_UI", v.gameObject);
		// Carta_UI is added after the visual, and its life text and bar are the visual's own
		// fields.
		Carta_UI c = p.AddComponent<Carta_UI>();
		c.carta_visual = v;
		c.txt_Vida = v.Vida;
		c.barra_Vida = v.BarraFill;
		return p;
	}

	static GameObject ItemPrefab () {
		GameObject p = Player.Prefab("Item");
		p.AddComponent<Item_UI>();
		return p;
	}

	// IntroLogin: the login, over Splash
	static void IntroLogin () {
		Facebook_Script fb = Add<Facebook_Script>("Facebook");
		// The name input and the error text are moved under the login panel, next to the title
		// added below.
		fb.input_nome.transform.SetParent(fb.panel_login.transform, false);
		fb.txt_erro.transform.SetParent(fb.panel_login.transform, false);
		Add<Text>("txt_titulo", fb.panel_login).text = "Choose your name";
	}

	static void Menu () {
		Camara();
		Menu menu = Add<Menu>("Menu");
		menu.panelExplore = Add<PanelExploreMenu>("Panel_Explore", menu.gameObject, false);
		MenuExplore(menu);
		// Two info buttons are added under the explore panel. Only the second is given id 1; the
		// first keeps its default id.
		Varios<Btn_Info>("Btn_Info", 2, menu.panelExplore.gameObject)[1].id = 1;
		menu.txt_achieves.transform.SetParent(menu.obj_achieves.transform, false);
		LikeFacebook like = Add<LikeFacebook>("LikeFacebook");
		Rotulo("txt_like", like.btn_like, "Like us on Facebook", "likeFacebook");
		GameObject change = Obj("Panel_Change");
		change.AddComponent<PanelChange>().jogador.isOn = true;
		// The account singleton is given the change panel created here.
		Conta.conta.panelChange = change;
	}
}
