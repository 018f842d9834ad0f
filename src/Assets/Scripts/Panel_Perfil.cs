/*
 * Profile pop-up. SetPainel writes the Perfil values and shows the duel button only in the Arena
 * scene. It then rebuilds the deck as display-only cards in a grid of five columns. Duelo starts a
 * friendly PvP fight against the shown player, using the deck stored in the profile.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Panel_Perfil : Panel_Script {

	public Text txt_nome;
	public Text txt_nivel;
	public Text txt_vida;
	public Text txt_estrelas;
	public Text txt_trofeus;
	public Text txt_wins;
	public Text txt_winRate;
	public Image img_foto;
	public Transform pos_deck;
	public Button btn_duelo;

	public Jogador jogador;
	public Perfil perfil;

	public void SetPainel (Jogador jogador, Perfil perfil) {
		this.jogador = jogador;
		this.perfil = perfil;

		txt_nome.text = perfil.Nome;
		txt_nivel.text = perfil.Nivel + string.Empty;
		txt_vida.text = perfil.Vida + string.Empty;
		txt_estrelas.text = perfil.Estrelas + string.Empty;
		txt_trofeus.text = perfil.Trofeus + string.Empty;
		txt_wins.text = perfil.Wins + string.Empty;
		txt_winRate.text = perfil.WinRate + "%";
		img_foto.sprite = perfil.Foto;
		btn_duelo.gameObject.SetActive (SceneManager.GetActiveScene ().name == "Arena");

		// Old cards are destroyed first, so reopening the pop-up does not stack decks.
		foreach (Transform child in pos_deck) {
			Destroy (child.gameObject);
		}
		for (int i = 0; i < perfil.deck.deck.Count; i++) {
			GameObject carta = Instantiate (UI_Manager.ui_manager.carta_prefab);
			carta.transform.SetParent (pos_deck, false);
			// Cards sit 120 units apart across and 170 down, five to a row. Card 7 is in column 2,
			// row 1, at (240, -170).
			carta.GetComponent<RectTransform> ().anchoredPosition = new Vector2 ((i % 5) * 120, -(i / 5) * 170);

			Carta_UI carta_script = carta.GetComponent<Carta_UI> ();
			// The battle script is removed from each copy, so the card is only drawn here and does
			// not behave as a battle card.
			if (carta_script != null)
				Destroy (carta_script);

			Carta_UI_Visual carta_visual = carta.GetComponentInChildren<Carta_UI_Visual> ();
			carta_visual.SetCartaVisual (perfil.deck.deck [i], false, true, string.Empty, "perfil", true);
			carta_visual.AjustarTamanho ();
		}
	}

	public void Duelo () {
		// The flags are set for a friendly fight: friendly and pvp on, trials off.
		Lista_Stages.lista_stages.friendly = true;
		Lista_Stages.lista_stages.pvp = true;
		Lista_Stages.lista_stages.trials = false;
		// The profile's deck is copied onto the opponent before the VS panel opens, so that panel
		// gets the shown deck.
		jogador.deck = perfil.deck;
		UI_Manager.ui_manager.Pause (false);
		UI_Manager.ui_manager.SetPainelVS (Conta.conta.Jogador, jogador);
	}
}
