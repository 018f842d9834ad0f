/*
 * Seven values numbered implicitly, from Fire at zero to Neutral at six.
 */
using UnityEngine;

public enum Elemento
{
	Fire, Water, Nature, Thunder, Light, Dark, Neutral
}
