/*
 * Acts as a UI hub that registers itself in a static field in Start and opens pop-up panels by
 * activating each panel's GameObject and calling its setup and open methods. Pause(true) saves
 * Time.timeScale and sets it to zero, and Pause(false) restores the saved value; of the panels
 * opened here, only the card and profile panels call it. Fade animates the alpha of the Fade_UI
 * image and runs one stored callback when the fade that finishes last completes. AbrirShop chains
 * two coroutines: one loads the Shop scene additively if it is not already loaded, and the other
 * waits for the shop script and passes it the requested type.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System;

public class UI_Manager : MonoBehaviour {

	public Sprite	btn_azul;
	public Sprite	btn_cinza;
	public Sprite	btn_amarelo;

	/// <summary>
	/// Assigned in Start with no check for an existing instance, so the last UI_Manager to start
	/// holds it; OnLevelWasLoaded acts only for that instance.
	/// </summary>
	public static UI_Manager ui_manager = null;

	public Image	Fade_UI;
	public GameObject Fade_UI_prefab;

	public GameObject	carta_prefab;
	public GameObject	carta_vazia_prefab;
	public Panel_Carta_UI	Panel_Carta_UI;
	public Panel_New_Item	panel_new_item;
	public Panel_LevelUp	panel_levelUp;
	public Panel_NotEnough	panel_notEnough;
	public Panel_RefillEnergiaPvp	panel_refillEnergiaPvp;
	public Panel_RefillClicker panel_refillClicker;
	public Panel_ConfirmSell panel_confirmSell;
	public Panel_ResultadoSeason panel_resultadoSeason;
	public Panel_Perfil	panel_perfil;
	public Panel_Settings	panel_settings;
	public PanelVS_Script panel_VS;
	public Panel_Versao	panel_versao;
	public Panel_CartasDeckTrain	panel_cartasDeckTrain;
	public Panel_InventoryFull	panel_inventoryFull;
	public Panel_Info panel_info;
	public Panel_Social panel_social;
	public Panel_Credits panel_credits;

	public Canvas	canvas_popUp;

	public Item_UI	item_selec;

	/// <summary>
	/// Holds the scale saved by Pause(true) so that Pause(false) can restore it; it is set to 1
	/// after each restore.
	/// </summary>
	public float	timeScale_temp;

	/// <summary>
	/// Static, so it is shared by all instances and mirrors the argument of the most recent Pause
	/// call.
	/// </summary>
	public static bool pause;

	/// <summary>
	/// Pending fade callback: each Fade call overwrites it, and the fade coroutine that completes
	/// calls it once and then clears it.
	/// </summary>
	public CallBack callback;

	/// <summary>
	/// Fallback texts for SetPainelInfo, indexed by tip id; only slots 0 to 7 are filled, so slots
	/// 8 and 9 stay null.
	/// </summary>
	public string[]	infos;

	public int multi_gems;


	public bool musica = true;
	public bool sfx = true;
	void Start() {
		ui_manager = this;
		Application.targetFrameRate = 60;
		infos = new string[10];
		infos [0] = "Welcome to the Holo Chamber!\n\n- Tap monster cards and collect them when they reach <color=#ff7979>0 health</color>.\n- Your tap damage is equal <color=#fff669>10% of the Power</color> from your strongest card.\n- Earn <color=#ffee5d>Gold</color>, <color=#e65dff>Gems</color> or <color=#ffb55d>Energies</color> while tapping!\n- Your number of taps refills every day.\n- Reach the highest stage possible to make it to the top 10 rankings worldwide!";
		infos [1] = "Welcome to the Trials of the Masters!\n\n- Defeat the Masters and their increasingly harder challenges!\n- Earn <color=#69efff>Experience</color> and <color=#fff669>Gold</color> every stage completed.\n- Earn <color=#69c5ff>x2 Holo Eggs</color> after completing a stage.\n- Earn <color=#ff6969> x2 Valor Eggs</color> after completing 10 stages.\n- Reach the highest stage possible to make it to the top 10 rankings worldwide!";
		infos [2] = "Welcome to the Arena! \n\n- Battle against players worldwide according to your ranking.\n- <color=#43fe55>Victories</color> gives you <color=#fff178>Trophies</color> and <color=#ff6666>PvP Tokens</color>.\n- <color=#fe4343>Defeats</color> reduce your <color=#fff178>Trophies</color>.\n- Your <color=#fff178>Trophies</color> determine your arena ranking.\n- Use <color=#ff6666>PvP Tokens</color> to purchase <color=#ff6666>Valor Eggs</color> in the Shop.\n- The higher you rank by the end of the <color=#78faff>Season</color> , the more <color=#e65dff>Gems</color> you will earn.\n- <color=#78faff>Seasons</color> restart every week.\n- You can also search players by their name, to duel them in a friendly battle.";
		// Chained assignment: ids 3 and 4 get the identical deck-editing text.
		infos [3] = infos [4] = "About Edit Deck:\n\n- Arrange your cards to build your <color=#fff669>ultimate monster deck</color>.\n- Filter your inventory using helpful <color=#69c5ff>Filter Options</color> to better search for what cards you want to be displayed.\n";
		infos [5] = "About Train:\n\n- Boost your cards stats while consuming weaker cards.\n- Consuming cards of the same element grant you <color=#69efff>additional experience</color>.\n- You can consume <color=#fff669>multiple</color> cards at once.\n- A card <color=#69efff>maximum level</color> is equal to it's amount of <color=#fff669>stars x10</color>.";
		infos [6] = "About Enhance:\n\n- Boost your cards stats with <color=#fff669>Elemental Stones</color>.\n- The times you can enhance your card is equal to the number of <color=#fff669>stars</color> it has.\n- <color=#fff669>Elemental Stones</color> are found inside <color=#69c5ff>Holo Eggs</color>,  <color=#ff6969>Valor Eggs</color>, <color=#fd99ffff>Gem Eggs</color> that can be bough in the <color=#43fe55>Shop</color> or earned in the Explore - Campaign Mode.";
		infos [7] = "About Fusion:\n\n- Fuse cards into higher <color=#fff669>stars</color> cards.\n- Only <color=#69efff>max level</color> cards are eligible to be fused.\n- A card <color=#69efff>maximum level</color> is equal to it's amount of <color=#fff669>stars x10</color>.\n- Check what fusions you can create in the <color=#69c5ff>Cardpedia</color> panel of the card.";
	}
  
	/// <summary>
	/// While item_selec is set, any left mouse press calls its DesativarInfo, whatever was clicked.
	/// </summary>
	void Update()
	{

		if (item_selec != null)
		{
			if(Input.GetMouseButtonDown(0))
				item_selec.DesativarInfo();
		}

	}

	void OnLevelWasLoaded()
	{
		if (this == ui_manager) {
			// Points the pop-up canvas at the main camera of the newly loaded scene.
			canvas_popUp.worldCamera = Camera.main;
		}
	}

	/// <summary>
	/// Pauses before showing the card panel; time stays stopped until something calls Pause(false).
	/// </summary>
	public void AbrirPanelCarta(Carta carta, string origem)
	{
		Pause (true);
		Panel_Carta_UI.gameObject.SetActive (true);
		Panel_Carta_UI.SetPanelCarta (carta, origem);
		Panel_Carta_UI.Abrir ();
	}

	public void AbrirPainelPerfil(Jogador jogador, Perfil perfil)
	{
		panel_perfil.gameObject.SetActive (true);
		panel_perfil.SetPainel (jogador, perfil);
		panel_perfil.Abrir ();
		Pause (true);
	}

	/// <summary>
	/// Unlike the card and profile openers, this opener and every other one below leave
	/// Time.timeScale untouched, except AbrirShop, which sets it to 1 directly.
	/// </summary>
	public void AbrirPainelSettings()
	{
		panel_settings.gameObject.SetActive (true);
		panel_settings.SetPainel ();
		panel_settings.Abrir ();
	}

	public void AbrirPainelVersao(bool maintenance)
	{
		panel_versao.gameObject.SetActive (true);
		panel_versao.SetPainel (maintenance);
	}

	public void AbrirPainelCartasDeckTrain()
	{
		panel_cartasDeckTrain.gameObject.SetActive (true);
		panel_cartasDeckTrain.Abrir ();
	}

	public void AbrirPainelSocial()
	{
		panel_social.gameObject.SetActive (true);
		panel_social.Abrir ();
		// Here Abrir runs before SetPainel, the reverse of the order used by the settings and
		// profile panels.
		panel_social.SetPainel ();
	}

	/// <summary>
	/// A nonzero scale is saved only when pausing, so nested pauses keep the first value. Example:
	/// at scale 1.5, Pause(true) saves 1.5 and sets 0; a second Pause(true) leaves 1.5 saved;
	/// Pause(false) restores 1.5 and resets the saved value to 1.
	/// </summary>
	public void Pause(bool p)
	{
		if (p) {
			if (Time.timeScale != 0)
				timeScale_temp = Time.timeScale;
			Time.timeScale = 0;
		} else {
			// A saved value of 0 leaves Time.timeScale unchanged, yet pause is still cleared
			// below.
			if (timeScale_temp != 0) {
				Time.timeScale = timeScale_temp;
				timeScale_temp = 1;
			}

		}

		pause = p;

	}

	public void SetPainelNewItem(ItemQuantidade[] itens, bool fade, bool ovo, int tipoOvo, CallBack callback)
	{
		panel_new_item.gameObject.SetActive (true);
		// The panel's SetPanel takes the callback before ovo and tipoOvo, unlike this method's
		// parameter order.
		panel_new_item.SetPanel (itens, fade, callback, ovo, tipoOvo);
	}

	public void SetPainelLevelUp(CallBack callback)
	{
		panel_levelUp.gameObject.SetActive (true);
		panel_levelUp.SetPanel (callback);
	}

	public void SetPainelNotEnough(string currency)
	{
		panel_notEnough.gameObject.SetActive (true);
		panel_notEnough.SetCurrency (currency);
		panel_notEnough.Abrir ();
	}

	public void SetPainelRefillEnergiasPVp()
	{
		panel_refillEnergiaPvp.gameObject.SetActive (true);
		panel_refillEnergiaPvp.Abrir ();
	}

	public void SetPainelRefillClicker()
	{
		panel_refillClicker.gameObject.SetActive (true);
		panel_refillClicker.Abrir ();
	}

	public void SetPainelVS(Jogador j1, Jogador j2)
	{
		panel_VS.gameObject.SetActive (true);
		panel_VS.SetPainel (j1, j2);
		// Switches from the menu music to the VS track; nothing in this method switches it back.
		Som.som.musicaMenu.Stop ();
		Som.som.musicaVS.Play ();
	}

	public void SetPainelResultadoSeason(ResultadoSeason season)
	{
		panel_resultadoSeason.gameObject.SetActive (true);
		panel_resultadoSeason.SetPainel (season);
	}

	public void SetPainelInfo(int id)
	{
		panel_info.gameObject.SetActive (true);
		// Looks up key "tips" + (id+1) and passes infos[id] as the second argument; for example,
		// id 2 uses key tips3 with the arena text. Literal backslash-n pairs are then turned into
		// real newlines. An id outside 0 to 9 throws on the array index.
		panel_info.SetPainel (Lingua.lingua.GetString ("tips"+(id+1), infos [id]).Replace("\\n","\n"));
	}

	public void SetPainelConfirmSell(int valor)
	{
		panel_confirmSell.gameObject.SetActive (true);
		panel_confirmSell.Abrir ();
		panel_confirmSell.SetPainel (valor);
	}

	public void SetPainelInventoryFull()
	{
		panel_inventoryFull.gameObject.SetActive (true);
		panel_inventoryFull.Abrir ();
	}

	public void AbrirCredits()
	{
		panel_credits.gameObject.SetActive (true);
		panel_credits.Abrir ();
	}

	/// <summary>
	/// Sets normal time speed, saves the temporary inventory while the Deck_Novo scene is active,
	/// loads the Shop scene if needed, then hands tipo to the shop once it exists.
	/// </summary>
	public void AbrirShop(string tipo)
	{
		Time.timeScale = 1;
		if (SceneManager.GetActiveScene ().name == "Deck_Novo") {
			Deck_Menu2.deck_menu.GuardarInvTemp ();
		}
		if (!SceneManager.GetSceneByName ("Shop").isLoaded) {
			StartCoroutine("LoadShop");
		}
		// Started even while the load is pending, because SetShop polls until Shop_Script.shop is
		// set, so the two coroutines need no fixed order.
		StartCoroutine ("SetShop", tipo);
	}

	IEnumerator LoadShop()
	{
		// Loading(true) is called before and Loading(false) after the additive load finishes.
		Server_Script.server.Loading (true);
		yield return SceneManager.LoadSceneAsync("Shop", LoadSceneMode.Additive);
		Server_Script.server.Loading (false);
	}

	IEnumerator SetShop(string tipo)
	{
		// Waits one frame at a time until Shop_Script.shop is non-null.
		while (Shop_Script.shop == null)
			yield return null;
		Shop_Script.shop.SetAberto (tipo);
	}

	/// <summary>
	/// true runs FadeIn toward opaque and false runs FadeOut. Both fades are stopped first, so an
	/// interrupted fade never runs its callback, because this call replaces it.
	/// </summary>
	public void Fade(bool fade, CallBack callback)
	{
		StopCoroutine ("FadeOut");
		StopCoroutine ("FadeIn");
		this.callback = callback;
		if (fade) {
			
			StartCoroutine ("FadeIn");
		} else {
			StartCoroutine ("FadeOut");
		}
		
	}

	/// <summary>
	/// Always starts from transparent black, then moves alpha 30% of the remaining distance each
	/// frame (0, 0.3, 0.51, 0.657…). After 13 frames it is within 0.01 of 1 and snaps to 1.
	/// WaitForEndOfFrame ignores timeScale, so the fade still runs while paused.
	/// </summary>
	IEnumerator FadeIn()
	{
		Fade_UI.gameObject.SetActive (true);
		Color c = new Color (0, 0, 0, 0);
		Fade_UI.color = c;
		float a_final = 1;
			while (Mathf.Abs(Fade_UI.color.a - a_final) > 0.01f) {

				c.a = Mathf.Lerp (c.a, a_final, 0.3f);
				Fade_UI.color = c;

				yield return new WaitForEndOfFrame ();
			}
			c.a = a_final;
			Fade_UI.color = c;
		
		// Runs only after the alpha snaps to 1, and is cleared so it fires once.
		if(callback!=null)
		{
			callback ();
			callback = null;
		}
	}

	IEnumerator FadeOut()
	{
		// Starts from the current alpha, so a fade out that interrupts a fade in continues from
		// where that one stopped; from 1 it takes 13 frames to reach 0.01.
		Color c = Fade_UI.color;
			while (Fade_UI.color.a>0.01f) {

				c.a = Mathf.Lerp (c.a, 0, 0.3f);
				Fade_UI.color = c;

				yield return new WaitForEndOfFrame ();
			}
			c.a = 0;
			Fade_UI.color = c;

		// The image is hidden only after alpha reaches 0, and the callback runs after that.
		Fade_UI.gameObject.SetActive (false);
		if (callback != null) {
			callback ();
			callback = null;
		}
	}

	/// <summary>
	/// Parameterless delegate used for fade and panel callbacks.
	/// </summary>
	public delegate void CallBack();

}
