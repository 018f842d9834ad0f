using System;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

// Trials of the Masters and the Holo Chamber: opening them from the Menu, a trial's battle, and the clicker's taps, kills and daily refill.
public class TrialsTests
{
	// Four- and five-star cards that beat the first masters
	const string DeckForte = "17-0-0-.18-0-0-.34-0-0-.35-0-0-.36-0-0-.";

	// Another player, registered as the game does, with a score for the top 10
	static string Rival (Action<ContaServidor> dar) {
		string nome = Jogo.Nome("Rival");
		Assert.Equal("success", Jogo.Post("RegistarNome.php", ("username", nome)));
		dar(Jogo.servidor.Conta(nome));
		return nome;
	}

	static void Abrir (Jogo j, string cena) {
		j.Cmd("click Menu " + cena);
		j.Cmd("wait 1");
	}

	[Fact]
	public void TrialsMostraMestreCustoPoderETop10 () {
		string rival = Rival(c => c.trials = 10000);
		string nome = Jogo.Nome("Tia");
		using Jogo j = Jogo.Comecar(nome, c => c.nivel = 8);
		Abrir(j, "Trials");
		Assert.StartsWith("scenes: Trials\n", j.Cmd("show"));
		Assert.Equal("Stage <color=#FFEF99FF>1</color>", j.Texto("txt_stage"));
		Assert.Equal(("Phirillix", "3", "1200", "Holo Eggs", "x2"), (j.Texto("txt_master"), j.Texto("txt_energia"), j.Texto("txt_power"), j.Texto("txt_egg"), j.Texto("txt_ovos")));
		Assert.StartsWith(rival + "\n", j.Texto("txt_nomes"));
		Assert.StartsWith("10000\n", j.Texto("txt_ranks"));
		Assert.Equal(10, j.Texto("txt_ranks").Split('\n', StringSplitOptions.RemoveEmptyEntries).Length);
	}

	[Fact]
	public void VitoriaNoTrialPagaEnergiaDaOvosESobeOStage () {
		string nome = Jogo.Nome("Tom");
		using Jogo j = Jogo.Comecar(nome, c => { c.nivel = 8; c.deck = DeckForte; });
		ContaServidor s = Jogo.servidor.Conta(nome);
		Abrir(j, "Trials");
		j.Cmd("click Trials Lutar");
		j.Cmd("wait 3");
		Assert.Equal("Phirillix", Jogo.Ecra("Inimigo/txt_Nome"));
		Assert.Equal(7, s.energias);
		j.Cmd("click Combate Auto");
		j.Cmd("wait 60");
		Assert.Equal("Victory!", j.Texto("txt_victory"));
		j.Cmd("tap");
		j.Cmd("wait 3");
		string ecra = j.Cmd("show");
		Assert.Equal(2, ecra.Split('\n').Count(l => l.StartsWith("Item(Clone)/txt_nome")));
		int cartas = ecra.Split('\n').Count(l => l.StartsWith("Item(Clone)/txt_nome") && l.EndsWith(" Card"));
		j.Cmd("click Panel_New_Item Continuar");
		j.Cmd("wait 3");
		Assert.StartsWith("scenes: Trials\n", j.Cmd("show"));
		Assert.Equal("Stage <color=#FFEF99FF>2</color>", j.Texto("txt_stage"));
		Assert.Equal("1320", j.Texto("txt_power"));
		Assert.Contains("<color=#33ff33>" + nome + "</color>", j.Texto("txt_nomes"));
		Assert.Equal((1, 100, 120, 7, cartas), (s.trials, s.xp, s.gold, s.energias, Jogo.Cartas(s)));
		j.Reiniciar();
		Abrir(j, "Trials");
		Assert.Equal("Stage <color=#FFEF99FF>2</color>", j.Texto("txt_stage"));
		Assert.Equal("120", Jogo.Ecra("Panel_Conta/txt_gold"));
	}

	// Locked below level 8; the masters rotate every 10 stages and every 10th stage gives Valor eggs, three of them from stage 121;
	// short of energy or with a full inventory the fight is refused; a defeat pays a tenth of the stage fought and goes back to Trials.
	[Fact]
	public void TrialsBloqueioMestresRecusasEDerrota () {
		string nome = Jogo.Nome("Teo");
		using Jogo j = Jogo.Comecar(nome, c => c.nivel = 7);
		Abrir(j, "Trials");
		Assert.StartsWith("scenes: Menu\n", j.Cmd("show"));
		ContaServidor s = Jogo.servidor.Conta(nome);
		j.Reiniciar(nome, c => { c.nivel = 8; c.trials = 9; c.energias = 2; });
		Abrir(j, "Trials");
		Assert.Equal(("Stage <color=#FFEF99FF>10</color>", "Phirillix", "Valor Eggs"), (j.Texto("txt_stage"), j.Texto("txt_master"), j.Texto("txt_egg")));
		j.Cmd("click Trials Lutar");
		j.Cmd("wait 1");
		Assert.Equal("Not enough Energy!", j.Texto("txt_info"));
		Assert.StartsWith("scenes: Trials\n", j.Cmd("show"));
		j.Reiniciar(nome, c => { c.trials = 10; c.energias = 10; c.inventory = string.Concat(Enumerable.Repeat("0-0-0-.", 100)); });
		Abrir(j, "Trials");
		Assert.Equal(("Dractic", "Holo Eggs", "2400"), (j.Texto("txt_master"), j.Texto("txt_egg"), j.Texto("txt_power")));
		j.Cmd("click Trials Lutar");
		j.Cmd("wait 1");
		Assert.NotNull(GameObject.Find("Panel_InventoryFull"));
		Assert.StartsWith("scenes: Trials\n", j.Cmd("show"));
		Assert.Equal(10, s.energias);
		j.Reiniciar(nome, c => c.inventory = "");
		Abrir(j, "Trials");
		j.Cmd("click Trials Lutar");
		j.Cmd("wait 3");
		j.Desistir();
		Assert.Equal("Defeat", j.Texto("txt_victory"));
		j.Cmd("tap");
		j.Cmd("wait 1");
		Assert.Equal("Stage <color=#FFEF99FF>11</color>", j.Texto("txt_stage"));
		Assert.Equal((10, Lista_Stages.TrialsRewardXP(10) / 10, Lista_Stages.TrialsRewardGold(10) / 10, 7), (s.trials, s.xp, s.gold, s.energias));
		j.Reiniciar(nome, c => c.trials = 120);
		Abrir(j, "Trials");
		Assert.Equal("x3", j.Texto("txt_ovos"));
	}

	[Fact]
	public void HoloChamberMostraMonstroDanoToquesETop10 () {
		string rival = Rival(c => c.clicker_kills = 10000);
		using Jogo j = Jogo.Comecar(Jogo.Nome("Hugo"), c => c.nivel = 5);
		Abrir(j, "Clicker");
		Assert.StartsWith("scenes: Clicker\n", j.Cmd("show"));
		Assert.Equal(("100/100", "20/24", "Stage <color=#FFDE99FF>1</color>", "Flamy", "17"), (j.Texto("txt_vida"), j.Texto("txt_toques"), j.Texto("txt_kills"), j.Texto("txt_nome"), j.Texto("txt_damage")));
		Assert.StartsWith(rival + "\n", j.Texto("txt_nomes"));
		Assert.StartsWith("10000\n", j.Texto("txt_ranks"));
		Assert.Null(j.Texto("txt_refill"));
	}

	[Fact]
	public void ToquesDaoRecompensaEMatarDaACartaEONovoMonstro () {
		string nome = Jogo.Nome("Iva");
		using Jogo j = Jogo.Comecar(nome, c => c.nivel = 5);
		ContaServidor s = Jogo.servidor.Conta(nome);
		Abrir(j, "Clicker");
		j.Cmd("tap");
		Assert.Equal(("83/100", "19/24"), (j.Texto("txt_vida"), j.Texto("txt_toques")));
		int premio = int.Parse(j.Texto("txt_reward").TrimStart('+'));
		Assert.Equal((19, 10 + premio), (s.clicker_toques, s.gold + s.gems + s.energias));
		for (int i = 0; i < 5; i++)
			j.Cmd("tap");
		j.Cmd("wait 1");
		Assert.Equal("0/100", j.Texto("txt_vida"));
		Assert.Equal("Fire11 Card", Jogo.Ecra("Item(Clone)/txt_nome"));
		j.Cmd("click Panel_New_Item Continuar");
		j.Cmd("wait 1");
		Assert.Equal("Stage <color=#FFDE99FF>2</color>", j.Texto("txt_kills"));
		Assert.Equal("108/108", j.Texto("txt_vida"));
		Assert.Contains("<color=#33ff33>" + nome + "</color>", j.Texto("txt_nomes"));
		Assert.Equal((1, 14, "0-0-0-."), (s.clicker_kills, s.clicker_toques, s.inventory));
		Assert.EndsWith("-108-.", s.clicker);
		j.Reiniciar();
		Abrir(j, "Clicker");
		Assert.Equal(("Stage <color=#FFDE99FF>2</color>", "14/24", "108/108"), (j.Texto("txt_kills"), j.Texto("txt_toques"), j.Texto("txt_vida")));
	}

	[Fact]
	public void SemToquesAbreORefillEORefillDiarioRepoe () {
		string nome = Jogo.Nome("Joao");
		using Jogo j = Jogo.Comecar(nome, c => { c.nivel = 5; c.clicker_toques = 0; });
		ContaServidor s = Jogo.servidor.Conta(nome);
		Abrir(j, "Clicker");
		Assert.Equal(("0/24", "Refill"), (j.Texto("txt_toques"), j.Texto("txt_refill")));
		j.Cmd("tap");
		Assert.Equal("No taps left! Your taps refill every day.", Jogo.Ecra("Panel_RefillClicker/txt_info"));
		Assert.Equal("100/100", j.Texto("txt_vida"));
		j.Cmd("click Panel_RefillClicker Fechar");
		DateTime agora = DateTime.UtcNow;
		Player.Run((float)(agora.Date.AddDays(1) - agora).TotalSeconds + 3, 1f);	// game time past the next UTC day, in 1 s frames
		Assert.Equal("24/24", j.Texto("txt_toques"));
		Assert.Null(j.Texto("txt_refill"));
		Assert.Equal(24, s.clicker_toques);
		j.Reiniciar();
		Abrir(j, "Clicker");
		Assert.Equal("24/24", j.Texto("txt_toques"));
	}

	// Locked below level 5; a killing tap with a full inventory is refused and spends nothing.
	[Fact]
	public void ClickerBloqueioEInventarioCheio () {
		string nome = Jogo.Nome("Lia");
		using Jogo j = Jogo.Comecar(nome, c => c.nivel = 4);
		Abrir(j, "Clicker");
		Assert.StartsWith("scenes: Menu\n", j.Cmd("show"));
		j.Reiniciar(nome, c => { c.nivel = 5; c.clicker = "0-5-."; c.inventory = string.Concat(Enumerable.Repeat("0-0-0-.", 100)); });
		Abrir(j, "Clicker");
		j.Cmd("tap");
		j.Cmd("wait 1");
		Assert.NotNull(GameObject.Find("Panel_InventoryFull"));
		Assert.Equal(("5/100", "20/24"), (j.Texto("txt_vida"), j.Texto("txt_toques")));
		Assert.Equal((20, 0), (Jogo.servidor.Conta(nome).clicker_toques, Jogo.servidor.Conta(nome).clicker_kills));
	}
}
