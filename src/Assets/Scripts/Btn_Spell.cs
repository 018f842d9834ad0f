/*
 * Fills a spell button's icon, name and colour from Spells.spells_jogador at index id_spell; Selec
 * passes that index and the Button to Panel_Spells.SetSpell.
 */
using UnityEngine;
using UnityEngine.UI;

public class Btn_Spell : MonoBehaviour {

	public int id_spell;
	public Image icone;
	public Text txt_nome;
	public Button btn;

	void Start () {
		icone.sprite = Spells.spells_jogador[id_spell].LoadIcone();
		txt_nome.text = Spells.spells_jogador[id_spell].Nome;
		txt_nome.color = Spells.spells_jogador[id_spell].cor;

		// Spell 0 selects itself at Start.
		if(id_spell == 0)
		{
			Selec();
		}
	}

	
	void Update () {
		
	}

	public void Selec()
	{
		Panel_Spells.panel_spells.SetSpell(id_spell, btn);
	}
}
