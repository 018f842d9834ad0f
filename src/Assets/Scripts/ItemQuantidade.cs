/*
 * Pairs an item with a count; Loot creates them with 1.
 */
using UnityEngine;

public class ItemQuantidade {

	public Item item;
	public int quantidade;

	public ItemQuantidade (Item item, int quantidade) {
		this.item = item;
		this.quantidade = quantidade;
	}
}
