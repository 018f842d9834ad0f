/*
 * Four values numbered implicitly, from Draw at zero to Fim at three.
 */
using UnityEngine;

public enum FaseTurno
{
	Draw, Main, Combate, Fim
}
