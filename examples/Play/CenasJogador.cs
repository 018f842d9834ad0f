// The start's scenes: Achievements, PlayerCena.
using UnityEngine;
using UnityEngine.UI;

public static partial class Cenas
{
	static void Achievements () {
		Camara();
	}

	static void PlayerCena () {
		Camara();
	}
}
