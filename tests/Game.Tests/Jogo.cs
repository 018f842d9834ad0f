using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using GameServer;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// A run of the game through the start's scene builders and commands, against the server stand-in on a free loopback port.
public class Jogo : IDisposable
{
	public static readonly Servidor servidor;

	static Jogo () {
		Environment.SetEnvironmentVariable("GAME_SERVER_AUTH", "ralrivia:" + Guid.NewGuid().ToString("N"));
		servidor = new Servidor(0, 7 * 24 * 3600);
		servidor.Start();
		Environment.SetEnvironmentVariable("GAME_SERVER_URL", servidor.Url);
		Cenas.Registar();
	}

	public readonly string prefs;

	// prefs: the PlayerPrefs file of an earlier run, to start the game again on the same device
	public Jogo (string prefs = null) {
		this.prefs = prefs ?? Path.Combine(Path.GetTempPath(), "prefs-" + Guid.NewGuid() + ".txt");
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", this.prefs);
		Player.Reset();
		UI_Manager.pause = false; // a static of the game that a new process starts without
		UnityEngine.Random.InitState(7);
		Player.Start(Cenas.Primeira);
	}

	public string Cmd (string linha) {
		string r = Comandos.Executar(linha);
		Assert.DoesNotContain("error", r);
		return r;
	}

	public string Texto (string nome) { return Comandos.Texto(nome); }

	// A text on screen by its parent's and its own name, as `show` lists it
	public static string Ecra (string chave) {
		string l = Comandos.Ecra().Split('\n').FirstOrDefault(x => x.StartsWith(chave + ": "));
		return l == null ? null : l.Substring(chave.Length + 2);
	}

	// Gives up the battle on screen and waits for its end panel
	public void Desistir () {
		Cmd("click Combate MostrarSurrender");
		Cmd("click Combate Surrender");
		Cmd("wait 12");
	}

	// A new player registers a name and reaches the Menu.
	public void Entrar (string nome) {
		Cmd("wait 6");
		Cmd("type input_nome " + nome);
		Cmd("click Facebook Registar");
		Cmd("wait 1");
	}

	// A player registers, the server gives it what the test needs, and the game starts again to load it.
	public static Jogo Comecar (string nome, Action<ContaServidor> dar) {
		Jogo j = new Jogo();
		j.Entrar(nome);
		j.Reiniciar(nome, dar);
		return j;
	}

	// The game started again on the same device: the same player logs in, after the server gives it what dar sets.
	public void Reiniciar (string nome = null, Action<ContaServidor> dar = null) {
		dar?.Invoke(servidor.Conta(nome));
		Player.Reset();
		Player.Start(Cenas.Primeira);
		Cmd("wait 6");
	}

	// A request to the server stand-in as the game sends it
	public static string Post (string php, params (string, string)[] campos) {
		using var http = new HttpClient();
		var msg = new HttpRequestMessage(HttpMethod.Post, servidor.Url + php) { Content = new FormUrlEncodedContent(campos.Select(c => new KeyValuePair<string, string>(c.Item1, c.Item2))) };
		msg.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes(Environment.GetEnvironmentVariable("GAME_SERVER_AUTH"))));
		return http.Send(msg).Content.ReadAsStringAsync().Result;
	}

	public static int Cartas (ContaServidor c) { return c.inventory.Split('.', StringSplitOptions.RemoveEmptyEntries).Length; }

	public static string Nome (string prefixo) { return prefixo + Guid.NewGuid().ToString("N").Substring(0, 8); }

	public void Dispose () { Player.Reset(); }
}
