/*
 * Eight values numbered implicitly, from Dano at zero to Clone at seven.
 */
using UnityEngine;

public enum TipoSpell
{
	Dano, Heal, Buff, ReduzCooldown, DebuffDano, LifeSteal, Summon, Clone
}
