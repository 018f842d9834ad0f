// The start: does the Unity player's part. Registers the scenes, loads the first one, runs frames and reads typed commands, one a line.
using System;
using UnityEngine;

public static class Program
{
	public static void Main (string[] args) {
		Cenas.Registar();
		Player.Start(Cenas.Primeira);
		Player.Run(0.1f);
		Console.WriteLine("Commands: " + Comandos.Ajuda);
		string linha;
		while ((linha = Console.ReadLine()) != null) {
			if (linha.Trim() == "quit")
				break;
			Console.WriteLine("> " + linha);
			Console.WriteLine(Comandos.Executar(linha));
		}
	}
}
