/*
 * Five values with explicit numbers, from 200 for Pack1 to 30000 for Pack5.
 */
using UnityEngine;

public enum GemPacks
{
	Pack1 = 200, Pack2 = 1200, Pack3 = 2500, Pack4 = 6000, Pack5 = 30000
}
