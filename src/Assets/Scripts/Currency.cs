/*
 * Eight values numbered implicitly, from Gold at zero to Dinheiro at seven.
 */
using UnityEngine;

public enum Currency
{
	Gold, Pvp, Gems, Fire, Water, Nature, Dark, Dinheiro
}
