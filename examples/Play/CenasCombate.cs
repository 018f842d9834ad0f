// The start's scenes: Explore, Combate.
using UnityEngine;
using UnityEngine.UI;

public static partial class Cenas
{
	static void Explore () {
		Camara();
	}

	static void Combate () {
		Camara();
	}
}
