/*
 * Seven values numbered implicitly, from English at zero to German at six.
 */
using UnityEngine;

public enum Language
{
	English,Portuguese,Spanish,French,Italian,Russian,German
}
