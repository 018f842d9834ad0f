/*
 * Represents one equipped-spell slot: EquiparSpell stores the spell id and has Panel_Spells
 * redraw, and SelecSpell, when a spell is set, hands the id and its button to Panel_Spells.
 */
using UnityEngine;
using UnityEngine.UI;

public class Spell_Equipado : MonoBehaviour
{
    public Image img_icone;
    public Image img_lock;
    public Text txt_nome;
    public Button btn_unequip;

    public int id_equip;
    public int id_spell;

    public Spell spell;

    public bool locked;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void EquiparSpell(int id_spell)
    {

        this.id_spell = id_spell;

        Panel_Spells.panel_spells.AtualizarPanel();
    }
    public void SelecSpell()
    {

        if (spell != null)
        {
            // The button is found by its scene name "Btn_Spell (id)", so an object with exactly
            // that name must exist.
            Panel_Spells.panel_spells.SetSpell(id_spell, GameObject.Find("Btn_Spell (" + id_spell + ")").GetComponent<Button>());
        }
    }
}
