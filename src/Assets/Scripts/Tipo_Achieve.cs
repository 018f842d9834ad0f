/*
 * Eighteen values: Zona1 through Zona12 sit at four through fifteen, and Clicker is seventeen.
 */
using UnityEngine;

public enum Tipo_Achieve
{
	Nivel, ArenaVictories, CartasColect, EstrelasExplore, Zona1, Zona2, Zona3, Zona4, Zona5 , Zona6, Zona7, Zona8, Zona9, Zona10, Zona11, Zona12, Trials, Clicker
}
