using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Panel_Traits_UI : MonoBehaviour {

	public static Panel_Traits_UI panel_traits;

	public Sprite[] btns_cores;

	public GameObject prefab_trait;
	public RectTransform content;
	public List<Trait_UI> traits_ui = new List<Trait_UI> ();

	public Text txt_pontos;
	public Text txt_nome;
	public Text txt_desc;
	public Text txt_nivel;
	public Text txt_custo;
	public Image img_icone;
	public Button btn_upgrade;

	Trait_UI trait_selec;

	void Awake () {
		panel_traits = this;
	}

	void Start () {
		for (int i = 0; i < Lista_Traits.lista_traits.Count; i++) {
			GameObject obj = Instantiate (prefab_trait);
			obj.transform.SetParent (content.transform, false);
			// Rows stack 110 units downward from the prefab's own position, so row 3 sits 330
			// lower.
			obj.GetComponent<RectTransform> ().anchoredPosition += new Vector2 (0, -i * 110);
			Trait_UI trait_ui = obj.GetComponent<Trait_UI> ();
			trait_ui.SetTrait (Lista_Traits.lista_traits [i]);
			traits_ui.Add (trait_ui);
		}
		// Content height is rows × 110, so the scroll range fits every row exactly.
		content.sizeDelta = new Vector2 (content.sizeDelta.x, traits_ui.Count * 110);
		// Needs at least one trait in Lista_Traits, because index 0 is selected.
		traits_ui [0].SelectTrait ();
	}

	public void SelecTrait (Trait_UI trait_ui) {
		// trait_selec is null until the first selection, so there is no highlight to clear yet.
		if (trait_selec != null)
			trait_selec.brilho_selec.SetActive (false);
		trait_selec = trait_ui;
		AtualizarTextos ();
	}

	public void AtualizarTextos () {
		Trait t = trait_selec.trait;
		txt_pontos.text = Conta.conta.Talent_Points + string.Empty;
		img_icone.sprite = t.LoadSprite ();
		txt_nome.text = t.Nome;
		// "$" in the description becomes the trait value as a yellow percentage, e.g. 5 becomes
		// "5%".
		txt_desc.text = t.Desc.Replace ("$", "<color=#ffff00ff>" + t.GetValorTrait () + "%</color>");
		txt_nivel.text = t.Nivel + "/" + t.NivelMax;
		txt_custo.text = t.GetCusto () + string.Empty;
		btn_upgrade.interactable = Conta.conta.Talent_Points >= t.GetCusto () && t.Nivel < t.NivelMax;
	}

	public void Upgrade () {
		Trait t = trait_selec.trait;
		// Repeats the button's interactable test, so a click that arrives after the points change
		// spends nothing.
		if (Conta.conta.Talent_Points >= t.GetCusto () && t.Nivel < t.NivelMax) {
			Som.som.confirm.Play ();
			Conta.conta.Talent_Points -= t.GetCusto ();
			t.Nivel++;

			// t is the listed trait. The player keeps a separate entry matched by Id, created on
			// the first upgrade.
			Trait trait = Conta.conta.Jogador.traits.Find (x => x.Id == t.Id);
			if (trait == null)
				Conta.conta.Jogador.traits.Add (new Trait (t, t.Nivel));
			else
				trait.Nivel = t.Nivel;

			Conta.conta.SetContaServer ();
			foreach (Trait_UI trait_ui in traits_ui) {
				trait_ui.AtualizarTexto ();
			}
			AtualizarTextos ();
		}
	}
}
