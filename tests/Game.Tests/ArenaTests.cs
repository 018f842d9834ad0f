/*
 * Drives the game through Jogo's text commands and checks both the screen (Jogo.Ecra, Texto) and
 * the server's accounts (Jogo.servidor.Conta) after each arena flow. Every test builds its player
 * through the Arena helper, which logs in, rewrites the account on the server and restarts into
 * the Arena scene, so the assertions read values the client has just fetched. Opponents are
 * registered through the PHP endpoints with Jogo.Post and tuned by writing their ContaServidor
 * fields directly. The season test changes the server's SeasonSegundos and restores it in a
 * finally block so the later tests get the normal season back.
 */
using System;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

// The Arena: opening it, ranked and friendly PvP, the battle logs and profiles, the refill panel and the season's end.
public class ArenaTests
{
	// A player at level 3 (with the given trophies, and four- and five-star cards that beat a starter deck) starts again in the Arena
	static Jogo Arena (string nome, int trofeus = 0, Action<Jogo> antes = null) {
		Jogo j = new Jogo();
		j.Entrar(nome);
		// Entrar runs before the optional check and Reiniciar after it, so antes sees the account
		// before it is raised to level 3; the locked-title test depends on this order.
		antes?.Invoke(j);
		// Deck entries end with '.' and start with a card index, so this deck holds cards 17, 18,
		// 34 and 35.
		j.Reiniciar(nome, c => { c.nivel = 3; c.trofeusPvp = trofeus; c.deck = "17-0-0-.18-0-0-.34-0-0-.35-0-0-."; });
		j.Cmd("click Menu Arena");
		// The wait lets the scene load and its server requests land before the caller reads the
		// screen.
		j.Cmd("wait 1");
		return j;
	}

	[Fact]
	public void ArenaBloqueadaAbaixoDoNivel3EMostraTrofeusRankEEnergias () {
		// The lambda runs while the account is still below level 3, so the title reads Locked;
		// after the restart at level 3 it reads Arena.
		string nome = Jogo.Nome("Ana");
		using Jogo j = Arena(nome, 70, j0 => Assert.Equal("Locked", j0.Texto("txt_titulo_arena")));
		Assert.Contains("scenes: Arena", j.Cmd("show"));
		Assert.Equal("70", Jogo.Ecra("Arena/txt_trofeus"));
		// The rank is the fourth '-'-separated field of GetJogadorPvp.php's reply, shown as "#rank
		// (" followed by more text.
		Assert.StartsWith("#" + Jogo.Post("GetJogadorPvp.php", ("username", nome)).Split('-')[3] + " (", j.Texto("txt_rank"));
		Assert.Equal("10/10", j.Texto("txt_energias"));
		Assert.Equal("No battles yet", j.Texto("txt_noExist"));
		j.Cmd("click Panel_Conta_UI Back");
		Assert.Equal("Arena", j.Texto("txt_titulo_arena"));
	}

	[Fact]
	public void LutaRankedGastaEnergiaMostraVSEGuardaOResultadoNosDois () {
		string bob = Jogo.Nome("Bob"), ana = Jogo.Nome("Ana");
		Assert.Equal("success", Jogo.Post("RegistarNome.php", ("username", bob)));
		// Bob is set 20 trophies above Ana's 5000, and the test expects the ranked search to pick
		// him.
		Jogo.servidor.Conta(bob).trofeusPvp = 5020;
		using Jogo j = Arena(ana, 5000);
		j.Cmd("click Arena_Script Lutar");
		j.Cmd("wait 1");
		// One of the ten PvP energies is spent as soon as the fight starts, before any turn is
		// played.
		Assert.Equal("9/10", j.Texto("txt_energias"));
		Assert.Equal(bob, Jogo.Ecra("Panel_VS/txt_nome2"));
		Assert.Equal("5020", Jogo.Ecra("Panel_VS/txt_trofeus2"));
		j.Cmd("wait 5");
		Assert.Equal(bob, Jogo.Ecra("Inimigo/txt_Nome"));
		j.Cmd("click Combate Auto");
		j.Cmd("wait 60");
		Assert.Equal("Victory!", j.Texto("txt_victory"));
		Assert.Equal("10", Jogo.Ecra("tokens/txt_tokens"));
		// The trophy gain is read from the result screen, not computed, and every later trophy
		// check is tied to this number.
		int ganhos = int.Parse(Jogo.Ecra("trofeus/txt_trofeus"));
		j.Cmd("tap");
		j.Cmd("wait 2");
		j.Cmd("click Item_Reward_Script#0 Clicar");
		// The first reward's item is kept so the token check can add its quantity when it is a
		// pvpToken.
		ItemQuantidade pick = Panel_PickRewards.panel.itens[0];
		j.Cmd("click Panel_New_Item Continuar");
		j.Cmd("click Panel_PickRewards Continuar");
		j.Cmd("wait 2");
		ContaServidor a = Jogo.servidor.Conta(ana), b = Jogo.servidor.Conta(bob);
		Assert.Equal((5000 + ganhos) + "", Jogo.Ecra("Arena/txt_trofeus"));
		Assert.Equal(5000 + ganhos, a.trofeusPvp);
		Assert.Equal(a.tokensPvp + "", Jogo.Ecra("obj_currency/txt_currency"));
		// For example a picked pvpToken of 3 would give 10 + 3 = 13; any other item leaves 10.
		Assert.Equal(10 + (pick.item.Tipo == "pvpToken" ? pick.quantidade : 0), a.tokensPvp);
		// (energies, wins, games): 9 after one fight, one win out of one game.
		Assert.Equal((9, 1, 1), (a.energiasPvp, a.winsPvp, a.jogosPvp));
		// The loser's account also records the game, with no win and fewer trophies than 5020.
		Assert.Equal((0, 1), (b.winsPvp, b.jogosPvp));
		Assert.True(b.trofeusPvp < 5020);
		Assert.Equal("You Won", j.Texto("txt_win"));
		Assert.Equal("+" + ganhos, Jogo.Ecra("BattleLog(Clone)/txt_trofeus"));
	}

	// A ranked defeat: trophies down, 2 tokens, no pick, straight back to the Arena, and the server agrees with the screen
	[Fact]
	public void DerrotaRankedTiraTrofeusDa2TokensEVoltaAArena () {
		string bob = Jogo.Nome("Bob"), ana = Jogo.Nome("Ana");
		Jogo.Post("RegistarNome.php", ("username", bob));
		// Bob gets 1 win in 2 games and a life_boost talent; his stages string's first field
		// becomes 6 and the rest is kept.
		ContaServidor b = Jogo.servidor.Conta(bob);
		(b.trofeusPvp, b.winsPvp, b.jogosPvp, b.stages, b.talents) = (3010, 1, 2, "6-" + b.stages.Substring(2), "1-life_boost-2-.");
		using Jogo j = Arena(ana, 3000);
		j.Cmd("click Arena_Script Lutar");
		j.Cmd("wait 5");
		j.Cmd("click Combate MostrarPrefil false");
		// The 50% is Bob's 1 win in 2 games; his account is only updated once the fight ends.
		Assert.Equal("5 1 50% 104", string.Join(" ", new[] { "estrelas", "wins", "winRate", "vida" }.Select(t => Jogo.Ecra("Panel_Perfil/txt_" + t))));
		j.Cmd("click Panel_Perfil Fechar");
		j.Desistir();
		Assert.Equal("2", Jogo.Ecra("tokens/txt_tokens"));
		int perdidos = int.Parse(Jogo.Ecra("trofeus/txt_trofeus"));
		// A ranked loss costs between 7 and 33 trophies.
		Assert.InRange(perdidos, -33, -7);
		j.Cmd("tap");
		j.Cmd("wait 2");
		ContaServidor a = Jogo.servidor.Conta(ana);
		Assert.Equal((3000 + perdidos) + "", Jogo.Ecra("Arena/txt_trofeus"));
		Assert.Equal((3000 + perdidos, 2, 0, 1), (a.trofeusPvp, a.tokensPvp, a.winsPvp, a.jogosPvp));
		Assert.Equal("2", Jogo.Ecra("obj_currency/txt_currency"));
		Assert.Equal("You Lost", Jogo.Ecra("BattleLog(Clone)/txt_win"));
		// The loser's surrender counts as a win for Bob, taking him from 1 to 2.
		Assert.Equal(2, b.winsPvp);
	}

	[Fact]
	public void SemEnergiasPvpMostraORefillEFica () {
		string nome = Jogo.Nome("Caio");
		using Jogo j = Arena(nome);
		// The energies are zeroed after the Arena has loaded, so the pause and resume are needed
		// for the client to fetch the new value.
		Jogo.servidor.Conta(nome).energiasPvp = 0;
		j.Cmd("pause");
		j.Cmd("resume");
		j.Cmd("click Arena_Script Lutar");
		Assert.Equal("No PvP energies left. They refill every day.", Jogo.Ecra("Panel_RefillEnergiaPvp/txt_info"));
		// No VS panel opens, so no fight began and no energy could be taken.
		Assert.Null(Jogo.Ecra("Panel_VS/txt_nome1"));
		Assert.Equal("0/10", j.Texto("txt_energias"));
		Assert.Equal(0, Jogo.servidor.Conta(nome).energiasPvp);
	}

	[Fact]
	public void BattleLogAbrePerfilEDueloAmigavelNaoMudaTrofeus () {
		string bob = Jogo.Nome("Bob"), ana = Jogo.Nome("Ana");
		Jogo.Post("RegistarNome.php", ("username", bob));
		using Jogo j = Arena(ana, 20);
		// SetJogadorTrofeus.php records a fight Bob won: Bob ends at 25 trophies with 10 tokens,
		// and Ana's 20 drops by 12 to 8.
		Jogo.Post("SetJogadorTrofeus.php", ("username", bob), ("tokensPvp", "10"), ("username2", ana), ("trofeusPvp", "25"), ("trofeusPvp2", "-12"), ("win", "1"));
		// Leaving and entering the Arena again reloads the trophies and the battle log.
		j.Cmd("click Panel_Conta_UI Back");
		j.Cmd("click Menu Arena");
		j.Cmd("wait 1");
		Assert.Equal("8", Jogo.Ecra("Arena/txt_trofeus"));
		Assert.Equal(bob, Jogo.Ecra("BattleLog(Clone)/txt_jogador"));
		Assert.Equal("You", Jogo.Ecra("BattleLog(Clone)/txt_jogador2"));
		Assert.Equal("You Lost", Jogo.Ecra("BattleLog(Clone)/txt_win"));
		Assert.Equal("-12", Jogo.Ecra("BattleLog(Clone)/txt_trofeus"));
		// The log entry was written moments ago, so its age shows as under a minute.
		Assert.Equal("< 1m Ago", Jogo.Ecra("BattleLog(Clone)/txt_tempo"));
		j.Cmd("click Panel_BattleLog#0 Clicar");
		Assert.Equal(bob, Jogo.Ecra("Panel_Perfil/txt_nome"));
		Assert.Equal("25", Jogo.Ecra("Panel_Perfil/txt_trofeus"));
		// Bob's only game is a win, giving 100%.
		Assert.Equal("100%", Jogo.Ecra("Panel_Perfil/txt_winRate"));
		Assert.Equal("Friendly Duel", Jogo.Ecra("btn_duelo/txt_duelo"));
		j.Cmd("click Panel_Perfil Fechar");
		// A name with one extra character matches no one, and no profile opens.
		j.Cmd("type input_procurar " + bob + "x");
		j.Cmd("click Arena_Script Procurar");
		Assert.Equal("Player not found.", Jogo.Ecra("Arena/txt_procurar"));
		Assert.Null(Jogo.Ecra("Panel_Perfil/txt_nome"));
		j.Cmd("type input_procurar " + bob);
		j.Cmd("click Arena_Script Procurar");
		Assert.Equal(bob, Jogo.Ecra("Panel_Perfil/txt_nome"));
		j.Cmd("click Panel_Perfil Duelo");
		j.Cmd("wait 5");
		Assert.Equal(bob, Jogo.Ecra("Inimigo/txt_Nome"));
		j.Cmd("click Combate MostrarPrefil false");
		Assert.Equal(bob, Jogo.Ecra("Panel_Perfil/txt_nome"));
		// Inside a battle the profile has no duel button.
		Assert.Null(Jogo.Ecra("btn_duelo/txt_duelo"));
		j.Cmd("click Panel_Perfil Fechar");
		j.Cmd("click Combate Auto");
		j.Cmd("wait 60");
		Assert.Equal("Victory!", j.Texto("txt_victory"));
		// A friendly duel pays no trophies and no tokens, even on a victory.
		Assert.Equal("0", Jogo.Ecra("trofeus/txt_trofeus"));
		Assert.Equal("0", Jogo.Ecra("tokens/txt_tokens"));
		j.Cmd("tap");
		j.Cmd("wait 2");
		Assert.Equal("8", Jogo.Ecra("Arena/txt_trofeus"));
		// The duel costs no PvP energy.
		Assert.Equal("10/10", j.Texto("txt_energias"));
		// Exactly one battle log entry remains, so the duel was not logged.
		Assert.Single(Comandos.Ecra().Split('\n'), l => l.StartsWith("BattleLog(Clone)/txt_win: "));
		ContaServidor a = Jogo.servidor.Conta(ana), b = Jogo.servidor.Conta(bob);
		// (8, 0, 25): neither player's trophies moved and Ana got no tokens.
		Assert.Equal((8, 0, 25), (a.trofeusPvp, a.tokensPvp, b.trofeusPvp));
	}

	[Fact]
	public void FimDaSeasonMostraRankERecompensaECreditaUmaVez () {
		string nome = Jogo.Nome("Dora");
		using Jogo j = Arena(nome, 30);
		// The season length is saved for the finally block; setting it to 0 ends the season, and
		// the pause and resume make the client check.
		double season = Jogo.servidor.SeasonSegundos;
		RecompensaSeason r;
		try {
			Jogo.servidor.SeasonSegundos = 0;
			j.Cmd("pause");
			j.Cmd("resume");
			j.Cmd("wait 1");
			// The reward is read while the season is still ended, before the length is restored.
			r = Jogo.servidor.Conta(nome).recompensa;
		} finally {
			Jogo.servidor.SeasonSegundos = season;
		}
		Assert.Equal("#" + r.rank, Jogo.Ecra("Panel_ResultadoSeason/txt_rank"));
		Assert.Equal(r.gems + "", Jogo.Ecra("Panel_ResultadoSeason/txt_gems"));
		// The panel shows the 30 trophies the player had during the season.
		Assert.Equal("30", Jogo.Ecra("Panel_ResultadoSeason/txt_trofeus"));
		j.Cmd("click Panel_ResultadoSeason Coletar");
		Assert.Null(Jogo.Ecra("Panel_ResultadoSeason/txt_rank"));
		Assert.Equal(r.gems + "", Jogo.Ecra("Panel_Conta/txt_gems"));
		// Entering the Arena again must not show the panel a second time, and the gems on screen
		// and on the server stay at r.gems, so the reward was credited once.
		j.Cmd("click Panel_Conta_UI Back");
		j.Cmd("click Menu Arena");
		j.Cmd("wait 1");
		Assert.Null(Jogo.Ecra("Panel_ResultadoSeason/txt_rank"));
		Assert.Equal(r.gems + "", Jogo.Ecra("Panel_Conta/txt_gems"));
		Assert.Equal(r.gems, Jogo.servidor.Conta(nome).gems);
	}
}
