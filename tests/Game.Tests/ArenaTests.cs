using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;
using GameServer;
using UnityEngine;
using Xunit;

// The Arena: opening it, ranked and friendly PvP, the battle logs and profiles, the refill panel and the season's end.
public class ArenaTests
{
	// A request to the server stand-in as the game sends it
	static string Post (string php, params (string, string)[] campos) {
		using var http = new HttpClient();
		var msg = new HttpRequestMessage(HttpMethod.Post, Jogo.servidor.Url + php) { Content = new FormUrlEncodedContent(campos.Select(c => new KeyValuePair<string, string>(c.Item1, c.Item2))) };
		msg.Headers.Add("Authorization", "Basic " + Convert.ToBase64String(System.Text.Encoding.ASCII.GetBytes("USERNAME:PASSWORD")));
		return http.Send(msg).Content.ReadAsStringAsync().Result;
	}

	// A player at level 3 (with the given trophies) starts again in the Arena
	static Jogo Arena (string nome, int trofeus = 0, Action<Jogo> antes = null) {
		Jogo j = new Jogo();
		j.Entrar(nome);
		antes?.Invoke(j);
		Jogo.servidor.Conta(nome).nivel = 3;
		Jogo.servidor.Conta(nome).trofeusPvp = trofeus;
		Player.Reset();
		Player.Start(Cenas.Primeira);
		j.Cmd("wait 6");
		j.Cmd("click Menu Arena");
		j.Cmd("wait 1");
		return j;
	}

	static string Ecra (string chave) {
		string l = Comandos.Ecra().Split('\n').FirstOrDefault(x => x.StartsWith(chave + ": "));
		return l == null ? null : l.Substring(chave.Length + 2);
	}

	static int Linhas (string chave) { return Comandos.Ecra().Split('\n').Count(l => l.StartsWith(chave + ": ")); }

	[Fact]
	public void J24_ArenaBloqueadaAbaixoDoNivel3EMostraTrofeusRankEEnergias () {
		string nome = Jogo.Nome("Ana");
		using Jogo j = Arena(nome, 70, j0 => Assert.Equal("Locked", j0.Texto("txt_titulo_arena")));
		Assert.Contains("scenes: Arena", j.Cmd("show"));
		Assert.Equal("70", Ecra("Arena/txt_trofeus"));
		Assert.StartsWith("#" + Post("GetJogadorPvp.php", ("username", nome)).Split('-')[3] + " (", j.Texto("txt_rank"));
		Assert.Equal("10/10", j.Texto("txt_energias"));
		Assert.Equal("No battles yet", j.Texto("txt_noExist"));
		j.Cmd("click Panel_Conta_UI Back");
		Assert.Equal("Arena", j.Texto("txt_titulo_arena"));
	}

	[Fact]
	public void J25_LutaRankedGastaEnergiaMostraVSEGuardaOResultadoNosDois () {
		string bob = Jogo.Nome("Bob"), ana = Jogo.Nome("Ana");
		Assert.Equal("success", Post("RegistarNome.php", ("username", bob)));
		Jogo.servidor.Conta(bob).trofeusPvp = 5020;
		using Jogo j = Arena(ana, 5000);
		j.Cmd("click Arena_Script Lutar");
		Assert.Equal("9/10", j.Texto("txt_energias"));
		Assert.Equal(bob, Ecra("Panel_VS/txt_nome2"));
		Assert.Equal("5020", Ecra("Panel_VS/txt_trofeus2"));
		j.Cmd("wait 5");
		Assert.Equal(bob, Ecra("Inimigo/txt_Nome"));
		j.Cmd("click Combate Auto");
		j.Cmd("wait 60");
		Assert.Equal("Victory!", j.Texto("txt_victory"));
		Assert.Equal("10", Ecra("Panel_Victory/txt_tokens"));
		int ganhos = int.Parse(Ecra("Panel_Victory/txt_trofeus"));
		j.Cmd("tap");
		j.Cmd("wait 2");
		j.Cmd("click Item_Reward_Script#0 Clicar");
		j.Cmd("click Panel_New_Item Continuar");
		j.Cmd("click Panel_PickRewards Continuar");
		j.Cmd("wait 2");
		ContaServidor a = Jogo.servidor.Conta(ana), b = Jogo.servidor.Conta(bob);
		Assert.Equal((5000 + ganhos) + "", Ecra("Arena/txt_trofeus"));
		Assert.Equal(5000 + ganhos, a.trofeusPvp);
		Assert.Equal(a.tokensPvp + "", Ecra("obj_currency/txt_currency"));
		Assert.True(a.tokensPvp >= 10);
		Assert.Equal((9, 1, 1), (a.energiasPvp, a.winsPvp, a.jogosPvp));
		Assert.Equal((0, 1), (b.winsPvp, b.jogosPvp));
		Assert.True(b.trofeusPvp < 5020);
		Assert.Equal("You Won", j.Texto("txt_win"));
		Assert.Equal("+" + ganhos, Ecra("BattleLog(Clone)/txt_trofeus"));
		Assert.Contains(ana + "-" + bob + "-", Post("GetBattleLogs.php", ("username", bob)));
	}

	// A ranked defeat: trophies down, 2 tokens, no pick, straight back to the Arena, and the server agrees with the screen
	[Fact]
	public void J25_DerrotaRankedTiraTrofeusDa2TokensEVoltaAArena () {
		string bob = Jogo.Nome("Bob"), ana = Jogo.Nome("Ana");
		Post("RegistarNome.php", ("username", bob));
		Jogo.servidor.Conta(bob).trofeusPvp = 3010;
		using Jogo j = Arena(ana, 3000);
		j.Cmd("click Arena_Script Lutar");
		j.Cmd("wait 5");
		j.Cmd("click Combate MostrarSurrender");
		j.Cmd("click Combate Surrender");
		j.Cmd("wait 12");
		Assert.Equal("2", Ecra("Panel_Victory/txt_tokens"));
		int perdidos = int.Parse(Ecra("Panel_Victory/txt_trofeus"));
		Assert.InRange(perdidos, -33, -7);
		j.Cmd("tap");
		j.Cmd("wait 2");
		ContaServidor a = Jogo.servidor.Conta(ana);
		Assert.Equal((3000 + perdidos) + "", Ecra("Arena/txt_trofeus"));
		Assert.Equal((3000 + perdidos, 2, 0, 1), (a.trofeusPvp, a.tokensPvp, a.winsPvp, a.jogosPvp));
		Assert.Equal("2", Ecra("obj_currency/txt_currency"));
		Assert.Equal("You Lost", Ecra("BattleLog(Clone)/txt_win"));
		Assert.Equal(1, Jogo.servidor.Conta(bob).winsPvp);
	}

	[Fact]
	public void J28_SemEnergiasPvpMostraORefillEFica () {
		string nome = Jogo.Nome("Caio");
		using Jogo j = Arena(nome);
		Jogo.servidor.Conta(nome).energiasPvp = 0;
		j.Cmd("pause");
		j.Cmd("resume");
		j.Cmd("click Arena_Script Lutar");
		Assert.Equal("No PvP energies left. They refill every day.", Ecra("Panel_RefillEnergiaPvp/txt_info"));
		Assert.Null(Ecra("Panel_VS/txt_nome1"));
		Assert.Equal("0/10", j.Texto("txt_energias"));
		Assert.Equal(0, Jogo.servidor.Conta(nome).energiasPvp);
	}

	[Fact]
	public void J27_J49_J18_J26_BattleLogAbrePerfilEDueloAmigavelNaoMudaTrofeus () {
		string bob = Jogo.Nome("Bob"), ana = Jogo.Nome("Ana");
		Post("RegistarNome.php", ("username", bob));
		using Jogo j = Arena(ana, 20);
		Post("SetJogadorTrofeus.php", ("username", bob), ("tokensPvp", "10"), ("username2", ana), ("trofeusPvp", "25"), ("trofeusPvp2", "-12"), ("win", "1"));
		j.Cmd("click Panel_Conta_UI Back");
		j.Cmd("click Menu Arena");
		j.Cmd("wait 1");
		Assert.Equal("8", Ecra("Arena/txt_trofeus"));
		Assert.Equal(bob, Ecra("BattleLog(Clone)/txt_jogador"));
		Assert.Equal("You", Ecra("BattleLog(Clone)/txt_jogador2"));
		Assert.Equal("You Lost", Ecra("BattleLog(Clone)/txt_win"));
		Assert.Equal("-12", Ecra("BattleLog(Clone)/txt_trofeus"));
		Assert.Equal("< 1m Ago", Ecra("BattleLog(Clone)/txt_tempo"));
		j.Cmd("click Panel_BattleLog#0 Clicar");
		Assert.Equal(bob, Ecra("Panel_Perfil/txt_nome"));
		Assert.Equal("25", Ecra("Panel_Perfil/txt_trofeus"));
		Assert.Equal("100%", Ecra("Panel_Perfil/txt_winRate"));
		Assert.Equal("Friendly Duel", Ecra("btn_duelo/txt_duelo"));
		j.Cmd("click Panel_Perfil Duelo");
		j.Cmd("wait 5");
		Assert.Equal(bob, Ecra("Inimigo/txt_Nome"));
		j.Cmd("click Combate MostrarPrefil false");
		Assert.Equal(bob, Ecra("Panel_Perfil/txt_nome"));
		Assert.Null(Ecra("btn_duelo/txt_duelo"));
		j.Cmd("click Panel_Perfil Fechar");
		j.Cmd("click Combate Auto");
		j.Cmd("wait 60");
		Assert.Equal("Victory!", j.Texto("txt_victory"));
		Assert.Equal("0", Ecra("Panel_Victory/txt_trofeus"));
		Assert.Equal("0", Ecra("Panel_Victory/txt_tokens"));
		j.Cmd("tap");
		j.Cmd("wait 2");
		Assert.Equal("8", Ecra("Arena/txt_trofeus"));
		Assert.Equal("10/10", j.Texto("txt_energias"));
		Assert.Equal(1, Linhas("BattleLog(Clone)/txt_win"));
		ContaServidor a = Jogo.servidor.Conta(ana), b = Jogo.servidor.Conta(bob);
		Assert.Equal((8, 0, 25), (a.trofeusPvp, a.tokensPvp, b.trofeusPvp));
	}

	[Fact]
	public void J29_FimDaSeasonMostraRankERecompensaECreditaUmaVez () {
		string nome = Jogo.Nome("Dora");
		using Jogo j = Arena(nome, 30);
		double season = Jogo.servidor.SeasonSegundos;
		RecompensaSeason r;
		try {
			Jogo.servidor.SeasonSegundos = 0;
			j.Cmd("pause");
			j.Cmd("resume");
			j.Cmd("wait 1");
			r = Jogo.servidor.Conta(nome).recompensa;
		} finally {
			Jogo.servidor.SeasonSegundos = season;
		}
		Assert.Equal("#" + r.rank, Ecra("Panel_ResultadoSeason/txt_rank"));
		Assert.Equal(r.gems + "", Ecra("Panel_ResultadoSeason/txt_gems"));
		Assert.Equal("30", Ecra("Panel_ResultadoSeason/txt_trofeus"));
		j.Cmd("click Panel_ResultadoSeason Coletar");
		Assert.Null(Ecra("Panel_ResultadoSeason/txt_rank"));
		Assert.Equal(r.gems + "", Ecra("Panel_Conta/txt_gems"));
		j.Cmd("click Panel_Conta_UI Back");
		j.Cmd("click Menu Arena");
		j.Cmd("wait 1");
		Assert.Null(Ecra("Panel_ResultadoSeason/txt_rank"));
		Assert.Equal(r.gems + "", Ecra("Panel_Conta/txt_gems"));
		Assert.Equal(r.gems, Jogo.servidor.Conta(nome).gems);
	}
}
