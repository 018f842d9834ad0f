/*
 * Fills the spell details panel with the localised name, description and cooldown. Placeholders in
 * the description are replaced with numbers derived from the card's average of Dano and Vida, or
 * for some spell types with a card name or a raw percent. A null spell hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;

public class Spell_UI_Panel : MonoBehaviour
{
    public Text txt_Nome;
    public Text txt_descricao;
    public Text txt_cooldown;
    public Image img_Icone;
    public Spell spell;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetSpell(Spell spell, Carta c)
    {

        if (spell != null)
        {
            this.spell = spell;

            img_Icone.sprite = spell.LoadIcone();
            txt_Nome.text = Lingua.lingua.GetString("spell_" + spell.Nome.Replace(" ", "") + "_Title", spell.Nome);
            txt_Nome.color = spell.cor;

            // Writes the localised text back into spell.Descricao, so the Spell object keeps it
            // after this call.
            spell.Descricao = Lingua.lingua.GetString("spell_" + spell.Nome.Replace(" ", "") + "_Desc", spell.Descricao);

            // Integer average: Dano 50 and Vida 31 give 40.
            int media = (c.Dano + c.Vida) / 2;

            // "$" becomes Valor percent of the average: 25 with average 40 shows 10. The type
            // checks below replace this text.
            txt_descricao.text = spell.Descricao.Replace("$", "<color=#ffff00ff>" + (int)(media * (spell.Valor / 100f)) + "</color>");

            if (spell.Tipo == TipoSpell.DebuffDano || spell.Tipo == TipoSpell.LifeSteal)
            {
                // "€" is BuffValor percent of that truncated amount: 10 with BuffValor 50 shows 5.
                txt_descricao.text = spell.Descricao.Replace("$", "<color=#ffff00ff>" + (int)(media * (spell.Valor / 100f)) + "</color>").Replace("€", "<color=#ffff00ff>" + (int)((int)(media * (spell.Valor / 100f)) * (spell.BuffValor / 100f)) + "</color>");
            }

            if (spell.Tipo == TipoSpell.Summon)
            {
                // For summons Valor is a card index, and its name replaces "$".
                txt_descricao.text = spell.Descricao.Replace("$", "<color=#ffff00ff>" + Lista_Cartas.cartas[spell.Valor].Nome + "</color>");
            }

            if (spell.Tipo == TipoSpell.Clone)
            {
                // Clone shows Valor itself as a percentage.
                txt_descricao.text = spell.Descricao.Replace("$", "<color=#ffff00ff>" + spell.Valor + "%</color>");
            }

            txt_cooldown.text = Lingua.lingua.GetString("cooldown", "Cooldown") + ": " + spell.Cooldown + " " + Lingua.lingua.GetString("turns", "Turns");
        }
        else
        {
            gameObject.SetActive(false);
        }
    }
}
