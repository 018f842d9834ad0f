/*
 * Spell-equip screen. Start gives Conta.Spells_Id one entry per equip slot, with -1 meaning empty,
 * and binds each slot to its entry. SetSpell shows a chosen spell and disables its button until
 * another is chosen, and Equipar places it in the first free unlocked slot. AtualizarPanel locks
 * slots past the account's allowance and writes every slot back into Spells_Id before redrawing.
 */
using UnityEngine;
using UnityEngine.UI;

public class Panel_Spells : MonoBehaviour {

	public static Panel_Spells panel_spells;

	public Spell_Equipado[] spells_equipados;

	public Text txt_nome;
	public Text txt_descricao;
	public Text txt_cooldown;
	public Image img_icone;

	public int id_selec;
	Button btn_selec;

	void Awake () {
		panel_spells = this;
	}

	void Start () {
		// A missing or wrong-length array is replaced by an all-empty one, dropping any saved
		// equips.
		if (Conta.conta.Spells_Id == null || Conta.conta.Spells_Id.Length != spells_equipados.Length) {
			Conta.conta.Spells_Id = new int[spells_equipados.Length];
			for (int i = 0; i < Conta.conta.Spells_Id.Length; i++) {
				Conta.conta.Spells_Id [i] = -1;
			}
		}
		for (int i = 0; i < spells_equipados.Length; i++) {
			spells_equipados [i].id_equip = i;
			spells_equipados [i].id_spell = Conta.conta.Spells_Id [i];
		}
		AtualizarPanel ();
	}

	public void SetSpell (int id_spell, Button btn) {
		id_selec = id_spell;
		if (btn_selec != null)
			btn_selec.interactable = true;
		btn_selec = btn;
		btn_selec.interactable = false;

		Spell spell = Spells.spells_jogador [id_spell];
		img_icone.sprite = spell.LoadIcone ();
		txt_nome.text = Lingua.lingua.GetString ("spell_" + spell.Nome.Replace (" ", "") + "_Title", spell.Nome);
		txt_nome.color = spell.cor;
		// Each '$' in the description becomes the value of GetValorNivel, shown in yellow.
		txt_descricao.text = Lingua.lingua.GetString ("spell_" + spell.Nome.Replace (" ", "") + "_Desc", spell.Descricao).Replace ("$", "<color=#ffff00ff>" + spell.GetValorNivel () + "</color>");
		txt_cooldown.text = Lingua.lingua.GetString ("cooldown", "Cooldown") + ": " + spell.Cooldown + " " + Lingua.lingua.GetString ("turns", "Turns");
	}

	public void Equipar () {
		if (System.Array.Exists (spells_equipados, s => s.id_spell == id_selec))
			return;
		Spell_Equipado livre = System.Array.Find (spells_equipados, s => !s.locked && s.id_spell < 0);
		if (livre != null) {
			Som.som.confirm.Play ();
			livre.EquiparSpell (id_selec);
		}
	}

	public void AtualizarPanel () {
		for (int i = 0; i < spells_equipados.Length; i++) {
			Spell_Equipado s = spells_equipados [i];
			// With GetSlotsSpells at 2 and four slots, slots 2 and 3 lock and their spell is
			// cleared to -1, which is also saved.
			s.locked = i >= Conta.conta.GetSlotsSpells ();
			if (s.locked)
				s.id_spell = -1;
			Conta.conta.Spells_Id [i] = s.id_spell;
			s.spell = s.id_spell >= 0 ? Spells.spells_jogador [s.id_spell] : null;

			s.img_lock.gameObject.SetActive (s.locked);
			s.img_icone.enabled = s.spell != null;
			s.btn_unequip.gameObject.SetActive (s.spell != null);
			if (s.spell != null) {
				s.img_icone.sprite = s.spell.LoadIcone ();
				s.txt_nome.text = s.spell.Nome;
			} else {
				s.txt_nome.text = string.Empty;
			}
		}
	}
}
