using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Achievements, talents, spells, settings, language and the Menu's small panels.
public class JogadorTests
{
	/// <summary>
	/// Returns the first object named nome that has a T, or null when none has.
	/// </summary>
	static T Ecra<T> (string nome) where T : Component {
		return Comandos.Objetos(nome).Select(g => g.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	[Fact]
	public void ConquistaProntaColhidaUmaVez () {
		string nome = Jogo.Nome("Ach");
		using Jogo j = Jogo.Comecar(nome, c => c.nivel = 10);
		Assert.Equal("1", j.Texto("txt_achieves"));
		j.Cmd("click Menu Achievements");
		Assert.Equal("10/10", j.Texto("txt_req"));
		j.Cmd("click PanelAchievement#0 Collect");
		// The ready achievement pays 10 gems.
		Assert.Equal("x10", Comandos.Objetos("Panel_New_Item")[0].GetComponentsInChildren<Text>().First(t => t.name == "txt_quantidade").text);
		j.Cmd("click Panel_New_Item Continuar");
		// A second Collect gives nothing, so no new-item panel opens.
		j.Cmd("click PanelAchievement#0 Collect");
		Assert.Null(Ecra<Panel_New_Item>("Panel_New_Item"));
		Assert.Equal("10", j.Texto("txt_gems"));
		// The next tier asks for level 20.
		Assert.Equal("10/20", j.Texto("txt_req"));
		Assert.Equal("1/123", j.Texto("txt_achieves"));
		Assert.Equal(10, Jogo.servidor.Conta(nome).gems);
		Assert.StartsWith("18-.1-0-", Jogo.servidor.Conta(nome).achieves);
		j.Cmd("click Panel_Conta Back");
		Assert.Null(j.Texto("txt_achieves"));
	}

	[Fact]
	public void InventarioCheioNaoColhe () {
		string nome = Jogo.Nome("Full");
		using Jogo j = Jogo.Comecar(nome, c => { c.nivel = 10; c.inventory = string.Concat(Enumerable.Repeat("0-0-0-.", 100)); });
		j.Cmd("click Menu Achievements");
		j.Cmd("click PanelAchievement#0 Collect");
		Assert.NotNull(Ecra<Panel_InventoryFull>("Panel_InventoryFull"));
		Assert.Equal("0", j.Texto("txt_gems"));
		Assert.Equal("10/10", j.Texto("txt_req"));
	}

	[Fact]
	public void TalentosSobemGuardamEChegamAsCartas () {
		string nome = Jogo.Nome("Tal");
		using Jogo j = Jogo.Comecar(nome, c => c.talent_points = 3);
		j.Cmd("click Menu Player");
		Assert.Equal("3", j.Texto("txt_pontos"));
		// Two upgrades spend all three points. The third click changes nothing.
		j.Cmd("click Panel_Traits_UI Upgrade");
		j.Cmd("click Panel_Traits_UI Upgrade");
		Assert.Equal("0", j.Texto("txt_pontos"));
		j.Cmd("click Panel_Traits_UI Upgrade");
		Assert.Equal("2/20", j.Texto("txt_nivel"));
		Assert.Contains("4%", j.Texto("txt_desc"));
		Assert.Equal("1-Fire_dano-2-.", Jogo.servidor.Conta(nome).talents);
		Assert.Equal(0, Jogo.servidor.Conta(nome).talent_points);
		j.Reiniciar();
		j.Cmd("click Menu Player");
		Assert.Equal("2/20", j.Texto("txt_nivel"));
		Carta flamy = Conta.conta.Jogador.deck.deck.First(c => c.Elemento == Elemento.Fire);
		// Dano_Boost rounds up 4% of Dano, and only Fire cards get it.
		Assert.Equal(Mathf.CeilToInt(flamy.Dano * 0.04f), flamy.Dano_Boost);
		Assert.Equal(0, Conta.conta.Jogador.deck.deck.First(c => c.Elemento != Elemento.Fire).Dano_Boost);
	}

	static string Slot (int i) { return Ecra<Spell_Equipado>("Spell_Equipado (" + i + ")").txt_nome.text; }

	[Fact]
	public void FeiticosNosEspacosQueONivelAbre () {
		using var j = new Jogo();
		string nome = Jogo.Nome("Spl");
		j.Entrar(nome);
		j.Cmd("click Menu Player");
		foreach (int i in new[] { 1, 2, 3 }) {
			j.Cmd("click Btn_Spell#" + i + " Selec");
			j.Cmd("click Panel_Spells Equipar");
		}
		Assert.Equal("Blizzard", Slot(0));
		Assert.Equal("Heal", Slot(1));
		// At level 1 the third slot is locked.
		Assert.True(Ecra<Spell_Equipado>("Spell_Equipado (2)").locked);
		j.Cmd("click Spell_Equipado#1 SelecSpell");
		Assert.Contains("Heals all your cards", j.Texto("txt_descricao"));
		j.Reiniciar(nome, c => c.nivel = 5);
		j.Cmd("click Menu Player");
		j.Cmd("click Btn_Spell#3 Selec");
		j.Cmd("click Panel_Spells Equipar");
		Assert.Equal("Frenzy", Slot(0));
		// Level 5 opens it.
		Assert.False(Ecra<Spell_Equipado>("Spell_Equipado (2)").locked);
	}

	[Fact]
	public void SomDesligadoFicaNoNovoInicio () {
		using var j = new Jogo();
		j.Entrar(Jogo.Nome("Som"));
		Assert.True(Som.som.musicaMenu.isPlaying);
		j.Cmd("click Menu Settings");
		Assert.Equal("Settings", j.Texto("txt_titulo"));
		j.Cmd("click Panel_Settings AtivarMusica false");
		j.Cmd("click Panel_Settings AtivarSFX false");
		// Music off stops the Menu music, and both switches survive the restart.
		Assert.False(Som.som.musicaMenu.isPlaying);
		j.Reiniciar();
		Assert.False(Som.som.musicaMenu.isPlaying);
		Assert.False(Som.som.confirm.enabled);
		j.Cmd("click Menu Settings");
		Assert.False(Ecra<Toggle>("toggle_musica").isOn);
		Assert.False(Ecra<Toggle>("toggle_sfx").isOn);
		j.Cmd("click Panel_Settings AtivarMusica true");
		Assert.True(Som.som.musicaMenu.isPlaying);
		Assert.True(Ecra<Toggle>("toggle_musica").isOn);
	}

	[Fact]
	public void TextosEmPortuguesComOSistemaEmPortugues () {
		// The game takes its language from SYSTEM_LANGUAGE. finally clears it so the next game is
		// English, as checked below.
		Environment.SetEnvironmentVariable("SYSTEM_LANGUAGE", "Portuguese");
		try {
			using var j = new Jogo();
			j.Entrar(Jogo.Nome("Pt"));
			Assert.Equal("Bloqueado", j.Texto("txt_titulo_arena"));
			j.Cmd("click Menu Settings");
			Assert.Equal("Definições", j.Texto("txt_titulo"));
			j.Cmd("click Menu Achievements");
			Assert.Contains("Evolucionista", j.Texto("txt_nome"));
			Assert.Equal("Chega ao nível 10.", j.Texto("txt_desc"));
		} finally {
			Environment.SetEnvironmentVariable("SYSTEM_LANGUAGE", null);
		}
		using var en = new Jogo();
		en.Entrar(Jogo.Nome("En"));
		Assert.Equal("Locked", en.Texto("txt_titulo_arena"));
	}

	[Fact]
	public void CreditosDicasESocial () {
		using var j = new Jogo();
		string nome = Jogo.Nome("Soc");
		j.Entrar(nome);
		j.Cmd("click UI_Manager AbrirCredits");
		Assert.Equal("Credits", j.Texto("txt_titulo"));
		j.Cmd("click Panel_Credits Fechar");
		j.Cmd("click Menu AbrirPanelExplore");
		j.Cmd("click Btn_Info#1 Clique");
		Assert.StartsWith("Welcome to the Trials of the Masters!", j.Texto("txt_info"));
		j.Cmd("click Menu AbrirSocial");
		Assert.Null(j.Texto("txt_seguido"));
		j.Cmd("click Panel_Social Seguir 2");
		Assert.Equal("Following", j.Texto("txt_seguido"));
		// Seguir 2 sets the third flag of social.
		Assert.Equal("0-0-1-0-0-0-0-0-0-0-.", Jogo.servidor.Conta(nome).social);
		j.Reiniciar();
		j.Cmd("click Menu AbrirSocial");
		// After restart the follow is loaded, so only one "Following" shows.
		Assert.Single(Comandos.Objetos("txt_seguido"));
	}

	[Fact]
	public void FacebookLigadoEGosto () {
		using var j = new Jogo();
		string nome = Jogo.Nome("Fb");
		j.Entrar(nome);
		j.Cmd("click Menu FacebookLogin");
		Assert.Equal("100000000000001", Jogo.servidor.Conta(nome).facebook_id);
		Assert.Null(j.Texto("txt_loading"));
		Assert.Equal("Like us on Facebook", j.Texto("txt_like"));
		j.Cmd("click LikeFacebook Like");
		// Liking hides the prompt, and it stays hidden after restart.
		Assert.Null(j.Texto("txt_like"));
		Assert.Equal(1, Jogo.servidor.Conta(nome).facebookLike);
		j.Reiniciar();
		Assert.Null(j.Texto("txt_like"));
		Assert.True(Menu.menu.facebook);
	}

	[Fact]
	public void MudarNomeEFoto () {
		using var j = new Jogo();
		j.Entrar(Jogo.Nome("Chg"));
		Sprite antes = Ecra<Image>("img_Avatar").sprite;
		j.Cmd("type nome Zed");
		// The photo's link: an image served on this machine
		string fotos = Jogo.servidor.Url.Replace("php", "fotos");
		using var foto = new System.Net.HttpListener();
		foto.Prefixes.Add(fotos);
		foto.Start();
		// This answers a single request, with 64 zero bytes.
		foto.GetContextAsync().ContinueWith(t => { t.Result.Response.OutputStream.Write(new byte[64]); t.Result.Response.Close(); });
		j.Cmd("type foto " + fotos + "foto.png");
		j.Cmd("click PanelChange SetPanel");
		Assert.Empty(Comandos.Objetos("Panel_Change"));
		// The avatar gets a new sprite once the panel closes.
		Assert.NotSame(antes, Ecra<Image>("img_Avatar").sprite);
		Assert.Equal("Zed", Conta.conta.Nome);
	}

	[Fact]
	public void BatalhaDiretaDoMenuContraOUltimoAdversario () {
		using var j = new Jogo();
		j.Entrar(Jogo.Nome("Rai"));
		j.Cmd("click Menu Explore");
		j.Cmd("wait 1");
		j.Cmd("click Zona0 Clicar");
		j.Cmd("click Explore Lutar");
		j.Cmd("wait 8");
		j.Desistir();
		j.Cmd("tap");
		j.Cmd("wait 1");
		j.Cmd("click Panel_Conta_UI Back");
		j.Cmd("wait 1");
		// Combate from the Menu goes straight to a battle against the last opponent, Elliot.
		j.Cmd("click Menu Combate");
		j.Cmd("wait 3");
		string ecra = j.Cmd("show");
		Assert.StartsWith("scenes: Combate", ecra);
		Assert.Contains("Inimigo/txt_Nome: Elliot", ecra);
	}
}
