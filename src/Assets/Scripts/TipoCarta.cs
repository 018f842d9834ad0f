/*
 * Three values numbered implicitly: Monster zero, Essence one, Spell two.
 */
using UnityEngine;

public enum TipoCarta
{
	Monster, Essence, Spell
}
