/*
 * Holds the game's spell catalogs in static lists. Awake rebuilds lista_spells (23 card spells)
 * and spells_jogador (7 player spells) and empties lista_buffs, so static reads before that Awake
 * see null, and a second instance's Awake replaces all three lists. GetSpellByNome looks a spell
 * up by name in lista_spells, and GetIdSpell returns a name's position in spells_jogador.
 */
using System.Collections.Generic;
using UnityEngine;

public class Spells: MonoBehaviour {

	/// <summary>
	/// Looked up by exact name through GetSpellByNome; no two entries here share a name, so each
	/// lookup has at most one match.
	/// </summary>
	public static List<Spell> lista_spells;

	/// <summary>
	/// Position in this list serves as the id returned by GetIdSpell, so reordering or inserting
	/// entries changes the id that every later spell resolves to.
	/// </summary>
	public static List<Spell> spells_jogador;

	/// <summary>
	/// Created empty; nothing here adds to it.
	/// </summary>
	public static List<Buff> lista_buffs;

	// Use this for initialization
	void Awake () {

		lista_buffs = new List<Buff>();

		lista_spells = new List<Spell>();

		// Each entry passes a name, a description, a second name string, 1, an element, a
		// TipoSpell, a CastSpell and three integers; the description's $ stands where a number is
		// shown, and some descriptions add a second marker, €.
		lista_spells.Add(new Spell("Scorch",
		                           "Deals $ fire damage to one random enemy.",
		                           "Scorch",
		                           1, Elemento.Fire,
		                           TipoSpell.Dano,
		                           CastSpell.RandomInimigo, 1, 45,5));

		// Ember pairs its all-enemies description with CastSpell.EquipaInimiga, as do Fire Wall,
		// Leaf Blade, Water Splash, Curse and Eclipse.
		lista_spells.Add(new Spell("Ember",
		                           "Deals $ fire damage to all enemies.",
		                           "Ember",
		                           1,
		                           Elemento.Fire,
		                           TipoSpell.Dano,
		                           CastSpell.EquipaInimiga, 1, 30,5));

		// Magma Heat's front-enemy text pairs with CastSpell.InimigoFrente, the target also used
		// by Poison Sting and Bite.
		lista_spells.Add(new Spell("Magma Heat",
		                           "Deals $ fire damage to the front enemy.",
		                           "Magma Heat",
		                           1, Elemento.Fire,
		                           TipoSpell.Dano,
		                           CastSpell.InimigoFrente, 2, 80,5));

		// Fire Wall repeats Ember's element, TipoSpell and CastSpell with different integers.
		lista_spells.Add(new Spell("Fire Wall",
		                           "Deals $ fire damage to all enemies.",
		                           "Fire Wall",
		                           1,
		                           Elemento.Fire,
		                           TipoSpell.Dano,
		                           CastSpell.EquipaInimiga, 2, 55, 10));

		// Same element, TipoSpell and CastSpell as Scorch; only the three integers differ.
		lista_spells.Add(new Spell("Flame Star",
		                           "Deals $ fire damage to one random enemy.",
		                           "Flame Star",
		                           1,
		                           Elemento.Fire,
		                           TipoSpell.Dano,
		                           CastSpell.RandomInimigo, 2, 65, 10));

		// First Nature entry; the Nature group runs through Restore, Water runs from Whirlpool to
		// Healing Wave, and Dark runs from Hypnotize to Clone.
		lista_spells.Add(new Spell("Flora Sword",
		                           "Deals $ nature damage to one random enemy.",
		                           "Flora Sword",
		                           1,
		                           Elemento.Nature,
		                           TipoSpell.Dano,
		                           CastSpell.RandomInimigo, 2, 75, 10));

		lista_spells.Add(new Spell("Leaf Blade",
		                           "Deals $ nature damage to all enemies.",
		                           "Leaf Blade",
		                           1,
		                           Elemento.Nature,
		                           TipoSpell.Dano,
		                           CastSpell.EquipaInimiga, 1, 30, 10));

		// Poison Sting uses TipoSpell.DebuffDano with a second marker, €, for the reduction value;
		// Haunt uses the same type with a random enemy target.
		lista_spells.Add(new Spell("Poison Sting",
		                           "Deals $ nature damage to the front enemy and reduces the enemy damage by €.",
		                           "Poison Sting",
		                           1,
		                           Elemento.Nature,
		                           TipoSpell.DebuffDano,
		                           CastSpell.InimigoFrente, 1, 50, 25));

		// Mend's second string is "Heal", not its name, so that argument need not match the
		// display name.
		lista_spells.Add(new Spell("Mend",
		                           "Heals $ damage to the most injured ally.",
		                           "Heal",
		                           1,
		                           Elemento.Nature,
		                           TipoSpell.Heal,
		                           CastSpell.MenorVidaAliado, 1, 35, 10));

		// Restore targets CastSpell.Equipa for all allies, while Mend uses
		// CastSpell.MenorVidaAliado for the single most injured ally its text names.
		lista_spells.Add(new Spell("Restore",
		                           "Heals $ damage to all allies.",
		                           "Restore",
		                           1,
		                           Elemento.Nature,
		                           TipoSpell.Heal,
		                           CastSpell.Equipa, 2, 40, 10));


		// Whirlpool, Bubble Gun and Scorch share TipoSpell.Dano with CastSpell.RandomInimigo and
		// differ only in element and integers.
		lista_spells.Add(new Spell("Whirlpool",
		                           "Deals $ water damage to one random enemy.",
		                           "Whirlpool",
		                           1,
		                           Elemento.Water,
		                           TipoSpell.Dano,
		                           CastSpell.RandomInimigo, 2, 70, 10));

		// Blizzard is the only TipoSpell.ReduzCooldown entry; a spell named Blizzard also sits in
		// spells_jogador, but GetSpellByNome only searches this list.
		lista_spells.Add(new Spell("Blizzard",
		                           "Deals $ water damage to one random enemy and removes 1 cooldown charge.",
		                           "Blizzard",
		                           1,
		                           Elemento.Water,
		                           TipoSpell.ReduzCooldown,
		                           CastSpell.RandomInimigo, 2, 60, 10));

		lista_spells.Add(new Spell("Geyser",
		                           "Deals $ water damage to all enemies.",
		                           "Geyser",
		                           1,
		                           Elemento.Water,
		                           TipoSpell.Dano,
		                           CastSpell.InimigoFrente, 3, 80, 10));

		lista_spells.Add(new Spell("Bubble Gun",
		                           "Deals $ water damage to one random enemy.",
		                           "Bubble Gun",
		                           1,
		                           Elemento.Water,
		                           TipoSpell.Dano,
		                           CastSpell.RandomInimigo, 1, 45, 10));

		lista_spells.Add(new Spell("Water Splash",
		                           "Deals $ water damage to all enemies.",
		                           "Water Splash",
		                           1,
		                           Elemento.Water,
		                           TipoSpell.Dano,
		                           CastSpell.EquipaInimiga, 2, 55, 10));

		// Healing Wave targets CastSpell.Self, like Summon and Clone.
		lista_spells.Add(new Spell("Healing Wave",
		                           "Self heals $ damage.",
		                           "Healing Wave",
		                           1,
		                           Elemento.Water,
		                           TipoSpell.Heal,
		                           CastSpell.Self, 1, 40, 10));

		lista_spells.Add(new Spell("Hypnotize",
		                           "Deals $ dark damage to one random enemy.",
		                           "Hypnotize",
		                           1,
		                           Elemento.Dark,
		                           TipoSpell.Dano,
		                           CastSpell.RandomInimigo, 1, 50, 10));

		lista_spells.Add(new Spell("Curse",
		                           "Deals $ dark damage to all enemies.",
		                           "Curse",
		                           1,
		                           Elemento.Dark,
		                           TipoSpell.Dano,
		                           CastSpell.EquipaInimiga, 1, 35, 10));

		// Bite's TipoSpell.LifeSteal pairs with the € marker for the self-heal amount.
		lista_spells.Add(new Spell("Bite",
		                           "Deals $ dark damage to the front enemy and heals itself by €.",
		                           "Bite",
		                           1,
		                           Elemento.Dark,
		                           TipoSpell.LifeSteal,
		                           CastSpell.InimigoFrente, 1, 50, 40));

		lista_spells.Add(new Spell("Eclipse",
		                           "Deals $ dark damage to all enemies.",
		                           "Eclipse",
		                           1,
		                           Elemento.Dark,
		                           TipoSpell.Dano,
		                           CastSpell.EquipaInimiga, 2, 60, 10));

		lista_spells.Add(new Spell("Haunt",
		                           "Deals $ dark damage to one random enemy and reduces the enemy damage by €.",
		                           "Haunt",
		                           1,
		                           Elemento.Dark,
		                           TipoSpell.DebuffDano,
		                           CastSpell.RandomInimigo, 1, 45, 25));

		// Summon and Clone each have their own TipoSpell; Summon passes 0 as the middle of its
		// three trailing integers, and Clone passes 0 as the last.
		lista_spells.Add(new Spell("Summon",
		                           "Summons a $ with the same level and enhances of this card.",
		                           "Summon",
		                           1,
		                           Elemento.Dark,
		                           TipoSpell.Summon,
		                           CastSpell.Self, 1, 0, 20));

		lista_spells.Add(new Spell("Clone",
		                           "Clones itself with $ of his life and damage.",
		                           "Clone",
		                           1,
		                           Elemento.Dark,
		                           TipoSpell.Clone,
		                           CastSpell.Self, 2, 55, 0));


		// Player spells; their index here (Fire Storm 0 through Tornado 6) is what GetIdSpell
		// returns.
		spells_jogador = new List<Spell>();

		// Several player spells share the second string "Burn", so that string does not identify a
		// single spell.
		spells_jogador.Add(new Spell("Fire Storm",
		                             "A Fire Storm that deals $ damage to all enemies.",
		                             "Burn",
		                             1, Elemento.Fire,
		                             TipoSpell.Dano,
		                             CastSpell.EquipaInimiga, 3, 20, 5));

		// Same name as the Water Blizzard in lista_spells; GetIdSpell("Blizzard") returns 1, from
		// this list.
		spells_jogador.Add(new Spell("Blizzard",
		                             "A Ice Storm that deals $ damage to all enemies.",
		                             "Burn",
		                             1, Elemento.Water,
		                             TipoSpell.Dano,
		                             CastSpell.EquipaInimiga, 3, 20, 5));

		spells_jogador.Add(new Spell("Heal",
		                             "Heals all your cards by $.",
		                             "Heal",
		                             1, Elemento.Nature,
		                             TipoSpell.Dano,
		                             CastSpell.EquipaInimiga, 1, 20, 5));

		// Frenzy is the only Thunder entry in either list.
		spells_jogador.Add(new Spell("Frenzy",
		                             "A frenzy that boost your cards damage by $.",
		                             "Frenzy",
		                             1, Elemento.Thunder,
		                             TipoSpell.Dano,
		                             CastSpell.EquipaInimiga, 2, 20, 5));

		spells_jogador.Add(new Spell("Holy Shield",
		                             "A Holy Shield that deals $ damage to all enemies.",
		                             "Burn",
		                             1, Elemento.Light,
		                             TipoSpell.Dano,
		                             CastSpell.EquipaInimiga, 3, 20, 5));

		spells_jogador.Add(new Spell("Dark Vision",
		                             "A Dark Vision that deals $ damage to all enemies.",
		                             "Burn",
		                             1, Elemento.Dark,
		                             TipoSpell.Dano,
		                             CastSpell.EquipaInimiga, 3, 20, 5));

		spells_jogador.Add(new Spell("Tornado",
		                             "A Tornado that deals $ damage to all enemies.",
		                             "Burn",
		                             1, Elemento.Neutral,
		                             TipoSpell.Dano,
		                             CastSpell.EquipaInimiga, 3, 20, 5));
		                             
	}

	/// <summary>
	/// Returns the first spell in lista_spells whose Nome equals the argument exactly
	/// (case-sensitive), or null if none does; spells_jogador is not searched.
	/// </summary>
	public static Spell GetSpellByNome(string Nome){
		// The lambda parameter is named Spell like the type; inside the lambda, Spell refers to
		// each list element.
		Spell spell = lista_spells.Find(Spell => Spell.Nome == Nome);
		return spell;
	}

	public static int GetIdSpell(string nome){
		// Returns -1 when no player spell has that name, so a caller that indexes with the result
		// must check it first.
		return spells_jogador.FindIndex(s => s.Nome == nome);
	}
}
