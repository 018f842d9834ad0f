/*
 * Lists eleven values, Self implicitly zero and the rest explicitly one through ten.
 */
using UnityEngine;

public enum CastSpell
{
	Self, RandomAliado = 1, Jogador = 2, JogadorInimigo = 3, RandomInimigo = 4, InimigoFrente = 5, Equipa = 6, EquipaInimiga = 7, EquipaElemento = 8, EquipaInimigaElemento = 9, MenorVidaAliado = 10
}
