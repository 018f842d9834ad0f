// The start's scenes: DeckNovo.
using UnityEngine;
using UnityEngine.UI;

public static partial class Cenas
{
	static void DeckNovo () {
		Camara();
	}
}
