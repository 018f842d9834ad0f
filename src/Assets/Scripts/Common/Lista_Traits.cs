/*
 * Builds, in Start, the static catalogue of upgradable traits and looks them up by id.
 * lista_traits gets two traits per element (attack and life) plus three general boosts.
 * lista_spell_trait gets one trait per entry of Spells.spells_jogador. GetTraitPorId reads both
 * lists, so it can only be called after Start has filled them.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Lista_Traits : MonoBehaviour
{
	public static List<Trait> lista_traits;
    public static List<Trait> lista_spell_trait;

	// Use this for initialization
	void Start ()
    {
        lista_traits = new List<Trait>();

        //ELEMENTALS
        for (int i = 0; i < Elementos.n_elementos; i++)
        {
            string el = Elementos.nomes_elementos[i];
            lista_traits.Add(new Trait(el + "_dano", el + " Attack Boost", "Boosts your " + el + " cards attack by $", "dano", 0, 20, 2, 2, Elementos.GetElementoPorNumero(i)));
            lista_traits.Add(new Trait(el + "_vida", el + " Life Boost", "Boosts your " + el + " cards life by $", "vida", 0, 20, 2, 2, Elementos.GetElementoPorNumero(i)));
        }

        //GENERAIS
        lista_traits.Add(new Trait("life_boost", "Life Boost", "Increases your Life by $", "life", 0, 10, 2, 2, Elemento.Fire));
        lista_traits.Add(new Trait("gold_boost", "Gold Boost", "Increases the Gold earned in Explore by $ ", "gold", 0, 50, 1, 1, Elemento.Thunder));
        lista_traits.Add(new Trait("xp_boost", "XP Boost", "Increases the XP earned in Explore by $", "xp", 0, 50, 1, 1, Elemento.Water));
        
        //SPELLS
        lista_spell_trait = new List<Trait>();

        for (int i = 0; i < Spells.spells_jogador.Count; i++)
        {
            Spell spell = Spells.spells_jogador[i];
            // Spell trait ids are "spell" plus the list index, so they match the same spell only
            // while spells_jogador keeps its order.
            lista_spell_trait.Add(new Trait("spell" + i, spell.Nome, spell.Descricao, "spell", 0, 5, spell.Valor, spell.BuffValor, spell.Elemento));
        }
    }
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    public static Trait GetTraitPorId(string id)
    {
        // General traits are searched first; if neither list has the id, the result is null.
        Trait trait = lista_traits.Find(t => t.Id == id);
        if (trait == null)
            trait = lista_spell_trait.Find(t => t.Id == id);
        return trait;
    }
}
