// The start's scenes: Shop.
using UnityEngine;
using UnityEngine.UI;

public static partial class Cenas
{
	static void Shop () {
		Camara();
	}
}
