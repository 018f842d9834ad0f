/*
 * Shows one trait as a button. SetTrait builds a new Trait from the one given, or from the
 * player's owned trait with the same Id, and fills the title, icon and element-colored button.
 * AtualizarTexto then writes level/max and shows the upgrade arrow. SelectTrait reports this entry
 * to Panel_Traits_UI and lights its highlight.
 */
using UnityEngine;
using UnityEngine.UI;

public class Trait_UI : MonoBehaviour
{
	
	public Trait trait;
	
	public Text txt_titulo;
	public Text txt_nivel;
	public GameObject seta;
	public GameObject brilho_selec;
	public Image icone;

	public Button btn;
	
	// Use this for initialization
	void Start ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
	}
	
	public void SetTrait(Trait trait){

		this.trait = new Trait(trait,trait.Nivel);
		if ( Conta.conta.Jogador.traits.Exists(t=>t.Id == trait.Id) ){
			this.trait = new Trait(Conta.conta.Jogador.traits.Find(t=>t.Id == trait.Id),
			                       Conta.conta.Jogador.traits.Find(t=>t.Id == trait.Id).Nivel);
		}


		brilho_selec.SetActive(false);
		btn.image.sprite = Panel_Traits_UI.panel_traits.btns_cores[(int)trait.Elemento];
		
		txt_titulo.text = trait.Nome;
		icone.sprite = trait.LoadSprite();
		
		AtualizarTexto();
		
	}

	public void AtualizarTexto(){

		txt_nivel.text = trait.Nivel + "/" + trait.NivelMax ;
		
		// The arrow appears only if the talent points cover GetCusto and the trait is below
		// NivelMax.
		if (Conta.conta.Talent_Points >= trait.GetCusto() && trait.Nivel < trait.NivelMax ){
			seta.SetActive(true);
		}else{
			seta.SetActive(false);
		}

	}

	public void SelectTrait(){

		Panel_Traits_UI.panel_traits.SelecTrait(this);
		brilho_selec.SetActive(true);

	}
	
}
