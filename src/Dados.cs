/*
 * A string grid with its two sizes, stored as given.
 */
using UnityEngine;

public class Dados {

	public string[,] dados;
	public int x_size, y_size;

	public Dados (string[,] dados, int x_size, int y_size) {
		this.dados = dados;
		this.x_size = x_size;
		this.y_size = y_size;
	}
}
