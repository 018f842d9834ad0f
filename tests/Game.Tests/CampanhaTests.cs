/*
 * Plays the campaign through Jogo's commands, with Zona0 and Lutar bringing a player from the Menu
 * to the first zone's stage panel and into its battle, and Mao and Vidas reading the hand size and
 * every life from the screen dump. Tests check screen text first and then the server account, so a
 * result holds only when both agree. Some tests shape the account through Jogo.Comecar before the
 * client starts. Expected rewards are taken from Lista_Stages and Conta's formulas, so a change
 * there moves the asserts with it.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The campaign: the Menu's way into Explore, a stage's battle, and what a victory or a defeat leaves on the account.
public class CampanhaTests
{
	// The hand's cards are the ones whose name shows (a card on the board hides it).
	static int Mao () { return Comandos.Ecra().Split('\n').Count(l => l.StartsWith("Visual/Nome")); }

	// Every life on the board, the players' and the cards'
	static string Vidas () { return string.Join(",", Comandos.Ecra().Split('\n').Where(l => l.Contains("Vida")).OrderBy(l => l)); }

	// From the Menu to the first zone's stage panel, and on to its battle
	static void Zona0 (Jogo j) {
		j.Cmd("click Menu Explore");
		j.Cmd("wait 1");
		// Clicking the zone opens its stage panel; the battle only starts with Explore Lutar.
		j.Cmd("click Zona0 Clicar");
	}

	static void Lutar (Jogo j) {
		// Starts the first stage at the panel's default difficulty and waits 8 seconds for the
		// battle scene to be ready.
		Zona0(j);
		j.Cmd("click Explore Lutar");
		j.Cmd("wait 8");
	}

	[Fact]
	public void MenuAbreExploreComProgressoEDicas () {
		using var j = new Jogo();
		j.Entrar(Jogo.Nome("Ana"));
		Assert.Equal("Start your adventure here!", j.Texto("txt_tut"));
		j.Cmd("click Menu AbrirPanelExplore");
		Assert.Equal("0%", j.Texto("txt_estrelasPercent"));
		// Trials unlock at level 8 and the clicker at level 5.
		Assert.Equal("Unlocks lvl <color=#ACEDFFFF>8</color>", Jogo.Ecra("trialsObjLocked/txt"));
		Assert.Equal("Unlocks lvl <color=#ACEDFFFF>5</color>", Jogo.Ecra("clickerObjLocked/txt"));
		j.Cmd("click Menu Explore");
		j.Cmd("wait 1");
		Assert.Contains("scenes: Explore", j.Cmd("show"));
		Assert.Equal("Bangor Grove", j.Texto("txt_titulo"));
		// The zone has nine stars and a new player has none.
		Assert.Equal("0/9", j.Texto("txt_estrelas"));
	}

	[Fact]
	public void ZonaAbreStagesPagaEnergiaECombate () {
		using var j = new Jogo();
		string nome = Jogo.Nome("Bia");
		j.Entrar(nome);
		j.Cmd("click Menu Explore");
		j.Cmd("wait 1");
		// Zona1 is closed to a new player, so its click shows no opponent.
		j.Cmd("click Zona1 Clicar");
		Assert.Null(j.Texto("txt_adversario"));
		j.Cmd("click Zona0 Clicar");
		Assert.Equal("Elliot", j.Texto("txt_adversario"));
		Assert.Equal("Bangor Grove", j.Texto("txt_zona"));
		Assert.Equal("1", j.Texto("txt_custo"));
		Assert.Equal(2, Lista_Stages.loot[0, 2][0].firstClear[1].quantidade);	// the Extreme first clear's stones: (1 + 2 * 0.3) * 1.5
		j.Cmd("click Explore EscolherDificuldade 1");
		Assert.Equal("Normal", j.Texto("txt_dificuldade"));
		j.Cmd("click Explore Lutar");
		j.Cmd("wait 1");
		Assert.Contains("scenes: Combate", j.Cmd("show"));
		Assert.Equal("Elliot", Jogo.Ecra("Inimigo/txt_Nome"));
		// The stage's cost of 1 comes off the server's energies, leaving 9.
		Assert.Equal(9, Jogo.servidor.Conta(nome).energias);
	}

	[Fact]
	public void SemEnergiaMostraNotEnoughEFica () {
		// Comecar sets the server's energies to 0 before the client loads.
		string nome = Jogo.Nome("Caio");
		using Jogo j = Jogo.Comecar(nome, c => c.energias = 0);
		Zona0(j);
		j.Cmd("click Explore Lutar");
		j.Cmd("wait 1");
		Assert.Equal("Not enough Energy!", j.Texto("txt_info"));
		Assert.Contains("scenes: Explore", j.Cmd("show"));
		Assert.Equal(0, Jogo.servidor.Conta(nome).energias);
	}

	[Fact]
	public void CartaArrastadaParaSlotJogaLongeVoltaEBatalhaAcaba () {
		using var j = new Jogo();
		j.Entrar(Jogo.Nome("Dani"));
		Lutar(j);
		int mao = Mao();
		string turno = j.Texto("txt_turno");
		// Dropped at 600,200 the card lands outside any slot and returns to the hand, so the hand
		// size and the turn are unchanged.
		j.Cmd("drag Carta_UI#0 600 200");
		j.Cmd("wait 3");
		Assert.Equal(mao, Mao());
		Assert.Equal(turno, j.Texto("txt_turno"));
		// Dropped at 20,-90 the card lands on a slot and leaves the hand.
		j.Cmd("drag Carta_UI#0 20 -90");
		j.Cmd("wait 1");
		Assert.Equal(mao - 1, Mao());
		j.Cmd("click Combate Auto");
		j.Cmd("wait 60");
		// The starter deck loses the auto-played battle.
		Assert.Equal("Defeat", j.Texto("txt_victory"));
	}

	[Fact]
	public void AutoVelocidadePausaEDesistir () {
		using var j = new Jogo();
		string nome = Jogo.Nome("Edu");
		j.Entrar(nome);
		Lutar(j);
		// MudarSpeed cycles through three settings: one click gives 2x, two more come back to 1x.
		j.Cmd("click Combate MudarSpeed");
		Assert.Equal("2x", j.Texto("txt_speed"));
		j.Cmd("click Combate MudarSpeed");
		j.Cmd("click Combate MudarSpeed");
		Assert.Equal("1x", j.Texto("txt_speed"));
		j.Cmd("click Combate Auto");
		j.Cmd("click Combate MostrarSurrender");
		Assert.Equal("Paused", j.Texto("txt_surrender"));
		// While the surrender panel is up the battle is paused, so five seconds change no life.
		string vidas = Vidas();
		j.Cmd("wait 5");
		Assert.Equal(vidas, Vidas());
		j.Cmd("click Combate Resume");
		j.Cmd("wait 1");
		Assert.Null(j.Texto("txt_surrender"));
		j.Desistir();
		Assert.Equal("Defeat", j.Texto("txt_victory"));
		j.Cmd("tap");
		j.Cmd("wait 1");
		Assert.Contains("scenes: Explore", j.Cmd("show"));
		// A defeat pays a tenth of the stage's XP and gold with integer division, and earns no
		// star.
		int xp = Lista_Stages.RewardsXP(0, 0, 0, false) / 10, gold = Lista_Stages.RewardsGold(0, 0, 0, false) / 10;
		Assert.Equal(xp + "/100", Jogo.Ecra("Panel_Conta/txt_xp"));
		Assert.Equal(gold + "", Jogo.Ecra("Panel_Conta/txt_gold"));
		Assert.Equal(xp, Jogo.servidor.Conta(nome).xp);
		Assert.Equal(gold, Jogo.servidor.Conta(nome).gold);
		Assert.Equal("0/9", j.Texto("txt_estrelas"));
	}

	[Fact]
	public void PerfilDoJogadorNaBarraDeCombate () {
		// With the stages string's first field set to 8 the profile shows 7 stars.
		string nome = Jogo.Nome("Fil");
		using Jogo j = Jogo.Comecar(nome, c => c.stages = "8-" + c.stages.Substring(2));
		Lutar(j);
		// false opens the enemy's profile, which has no win rate for a campaign opponent; true
		// opens the player's own.
		j.Cmd("click Combate MostrarPrefil false");
		Assert.Null(j.Texto("txt_winRate"));
		j.Cmd("click Combate MostrarPrefil true");
		Assert.Equal(nome, Jogo.Ecra("Panel_Perfil/txt_nome"));
		Assert.Equal("1", Jogo.Ecra("Panel_Perfil/txt_nivel"));
		Assert.Equal("7", Jogo.Ecra("Panel_Perfil/txt_estrelas"));
	}

	[Fact]
	public void VitoriaSobeNivelDaLootEGuardaNoServidor () {
		// The player is 50 XP short of level 10's maximum, so the stage's XP levels up to 11 and
		// what is left over becomes the new XP.
		string nome = Jogo.Nome("Gil");
		using Jogo j = Jogo.Comecar(nome, s => { s.nivel = 10; s.xp = Conta.CalcularXpMax(10) - 50; });
		var c = Jogo.servidor.Conta(nome);
		Lutar(j);
		j.Cmd("click Combate Auto");
		j.Cmd("wait 40");
		Assert.Equal("Victory!", j.Texto("txt_victory"));
		Assert.Equal(Conta.RecompensaGold(10) + "", Jogo.Ecra("Panel_LevelUp/txt_gold"));
		Assert.Equal(Conta.RecompensaGems(10) + "", Jogo.Ecra("Panel_LevelUp/txt_gems"));
		Assert.Equal("+185", Jogo.Ecra("Panel_LevelUp/txt_vida"));
		// Taps pass the level-up and the loot screens; the first clear shows a Fire11 Card, then
		// two rewards are picked.
		j.Cmd("tap");
		j.Cmd("wait 10");
		j.Cmd("tap");
		j.Cmd("wait 1");
		Assert.Equal("Fire11 Card", Jogo.Ecra("Item(Clone)/txt_nome"));
		j.Cmd("click Panel_New_Item Continuar");
		j.Cmd("click Item_Reward_Script#0 Clicar");
		j.Cmd("click Panel_New_Item Continuar");
		j.Cmd("click Item_Reward_Script#1 Clicar");
		j.Cmd("click Panel_New_Item Continuar");
		j.Cmd("click Panel_PickRewards Continuar");
		j.Cmd("wait 1");
		Assert.Equal("1/9", j.Texto("txt_estrelas"));
		// Gold is the level-up reward plus the stage's full victory gold.
		int gold = Conta.RecompensaGold(10) + Lista_Stages.RewardsGold(0, 0, 0, false);
		Assert.Equal(11, c.nivel);
		Assert.Equal(Lista_Stages.RewardsXP(0, 0, 0, false) - 50, c.xp);
		Assert.Equal(gold, c.gold);
		// The first field of the stages string moves to 2.
		Assert.StartsWith("2-", c.stages);
		// Three items, counted by the '.' that ends each inventory entry.
		Assert.Equal(3, c.inventory.Split('.').Length - 1);
		j.Reiniciar();
		Assert.Equal("11", Jogo.Ecra("Panel_Conta/txt_nivel"));
		Assert.Equal(gold + "", Jogo.Ecra("Panel_Conta/txt_gold"));
		// After the restart the tutorial hint is gone and the first zone's next opponent is Ursa.
		Assert.Null(j.Texto("txt_tut"));
		Zona0(j);
		Assert.Equal("Ursa", j.Texto("txt_adversario"));
	}
}
