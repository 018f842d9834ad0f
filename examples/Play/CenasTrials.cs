// The start's scenes: Trials, Clicker.
using UnityEngine;
using UnityEngine.UI;

public static partial class Cenas
{
	static void Trials () {
		Camara();
	}

	static void Clicker () {
		Camara();
	}
}
