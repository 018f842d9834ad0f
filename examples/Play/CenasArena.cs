// The start's scenes: Arena.
using UnityEngine;
using UnityEngine.UI;

public static partial class Cenas
{
	static void Arena () {
		Camara();
	}
}
