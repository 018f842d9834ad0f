/*
 * Display data for an item; LoadIcone fetches the sprite from Resources by path on every call.
 */
using UnityEngine;

public class Item {

	public string Nome, Descricao, CaminhoIcone, Tipo;
	public Color Cor;

	public Item (string nome, string descricao, string caminhoIcone, Color cor, string tipo) {
		Nome = nome;
		Descricao = descricao;
		CaminhoIcone = caminhoIcone;
		Cor = cor;
		Tipo = tipo;
	}

	public Sprite LoadIcone () {
		return Resources.Load<Sprite>(CaminhoIcone);
	}
}
