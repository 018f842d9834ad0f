/*
 * Turns the first-clear and regular key lists into item arrays in the same order, each item
 * counted once; a repeated key gives two entries.
 */
using UnityEngine;

public class Loot {

	public ItemQuantidade[] firstClear;
	public ItemQuantidade[] loot;

	public Loot (string[] firstClear, string[] loot) {
		this.firstClear = GetItens(firstClear);
		this.loot = GetItens(loot);
	}

	ItemQuantidade[] GetItens (string[] chaves) {
		ItemQuantidade[] itens = new ItemQuantidade[chaves.Length];
		for (int i = 0; i < chaves.Length; i++) {
			itens[i] = new ItemQuantidade(Lista_Itens_Script.itens[chaves[i]], 1);
		}
		return itens;
	}
}
