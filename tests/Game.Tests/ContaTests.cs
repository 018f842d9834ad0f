using Xunit;

// The start, login and the account.
public class ContaTests
{
	[Fact]
	public void LogoLevaAoSplashEDepoisAoLogin () {
		using Jogo j = new Jogo();
		Assert.StartsWith("scenes: Logo", j.Cmd("show"));
		// Logo gives way to Splash after about three seconds, and the login panel appears two
		// seconds later.
		j.Cmd("wait 3.3");
		Assert.StartsWith("scenes: Splash", j.Cmd("show"));
		j.Cmd("wait 2");
		Assert.Equal("Choose your name", j.Texto("txt_titulo"));
		Assert.StartsWith("scenes: Splash IntroLogin", j.Cmd("show"));
	}

	[Fact]
	public void NovoJogadorRegistaONomeEChegaAoMenuComAConta () {
		string nome = Jogo.Nome("Ana");
		using (Jogo j = new Jogo()) {
			j.Entrar(nome);
			Assert.StartsWith("scenes: Menu", j.Cmd("show"));
			Assert.Equal("1", j.Texto("txt_nivel"));
			Assert.Equal("0/100", j.Texto("txt_xp"));
			Assert.Equal("10/10", j.Texto("txt_Energia"));
			// A new account starts with four deck cards.
			Assert.Equal(4, Conta.conta.Jogador.deck.deck.Count);
			Assert.Equal("Portraits/Portrait_0", Conta.conta.panel_conta_ui.img_portrait.sprite.name);

			// These are changed only on the server. The second game shares j's prefs, logs in by
			// itself and must load them.
			Jogo.servidor.Conta(nome).gold = 250;
			Jogo.servidor.Conta(nome).gems = 12;
			using (Jogo segunda = new Jogo(j.prefs)) {
				segunda.Cmd("wait 6");
				Assert.StartsWith("scenes: Menu", segunda.Cmd("show"));
				Assert.Equal("250", segunda.Texto("txt_gold"));
				Assert.Equal("12", segunda.Texto("txt_gems"));
			}
		}
	}

	[Fact]
	public void NomeRecusadoMostraMensagemEFicaNoLogin () {
		string nome = Jogo.Nome("Rui");
		using (Jogo a = new Jogo())
			a.Entrar(nome);
		using Jogo j = new Jogo();
		j.Entrar(nome);
		Assert.Equal("This name is not available.", j.Texto("txt_erro"));
		// An empty name does not leave the login.
		j.Entrar("");
		Assert.StartsWith("scenes: Splash IntroLogin", j.Cmd("show"));
		j.Cmd("wait 11");
	}

	[Fact]
	public void RetomarAAppRecarregaAConta () {
		string nome = Jogo.Nome("Eva");
		using Jogo j = new Jogo();
		j.Entrar(nome);
		// Renamed on the debug panel to a name the server does not know: it refuses the next save and Facebook sync
		j.Cmd("type nome " + Jogo.Nome("Out"));
		j.Cmd("click PanelChange SetPanel");
		j.Cmd("click LikeFacebook Like");
		j.Cmd("click Menu FacebookLogin");
		// The refused sync closes its loading panel and leaves no Facebook id.
		Assert.Null(j.Texto("txt_loading"));
		Assert.Empty(Conta.conta.Facebook_id);
		Jogo.servidor.Conta(nome).energias = 4;
		// Pausing and resuming reloads the account from the server.
		j.Cmd("pause");
		j.Cmd("resume");
		Assert.Equal("4/10", j.Texto("txt_Energia"));
	}

	[Fact]
	public void MudarDeContaVoltaAoLogin () {
		using Jogo j = new Jogo();
		j.Entrar(Jogo.Nome("Ivo"));
		j.Cmd("click Menu MudarConta");
		Assert.StartsWith("scenes: IntroLogin", j.Cmd("show"));
		Assert.Equal("Choose your name", j.Texto("txt_titulo"));
	}

	[Fact]
	public void EnergiaRecuperaUmPontoACadaCincoMinutos () {
		string nome = Jogo.Nome("Lia");
		using Jogo j = new Jogo();
		j.Entrar(nome);
		Jogo.servidor.Conta(nome).energias = 8;
		// With the counter at 5, a point comes within six seconds. The next needs a full interval:
		// 301 s is not enough, 307 is.
		Jogo.servidor.Conta(nome).contador_energias = 5;
		j.Cmd("pause");
		j.Cmd("resume");
		Assert.Equal("8/10", j.Texto("txt_Energia"));
		j.Cmd("wait 6");
		Assert.Equal("9/10", j.Texto("txt_Energia"));
		j.Cmd("wait 295");
		Assert.Equal("9/10", j.Texto("txt_Energia"));
		j.Cmd("wait 6");
		Assert.Equal("10/10", j.Texto("txt_Energia"));
		// Ten seconds since guardado, at 2 energy, give one point on restart.
		j.Reiniciar(nome, c => { c.energias = 2; c.guardado = System.DateTime.UtcNow.AddSeconds(-10); });
		Assert.Equal("3/10", j.Texto("txt_Energia"));
	}

	[Fact]
	public void SemServidorMostraOErroERetryVoltaATentar () {
		string nome = Jogo.Nome("Teo");
		using Jogo j = new Jogo();
		j.Entrar(nome);
		// Start is in finally so a failed assert does not leave the shared server down for other
		// tests.
		Jogo.servidor.Stop();
		try {
			Jogo.servidor.Conta(nome).energias = 3;
			j.Cmd("pause");
			j.Cmd("resume");
			Assert.Equal("Cannot connect to Server", j.Texto("txt_loading"));
		} finally {
			Jogo.servidor.Start();
		}
		j.Cmd("click PanelLoading Retry");
		Assert.Null(j.Texto("txt_loading"));
		Assert.Equal("3/10", j.Texto("txt_Energia"));
	}

	[Fact]
	public void ServidorComOutraVersaoAbreOPainelDeVersao () {
		// Versao is shared by every test, and finally restores it.
		Jogo.servidor.Versao = "9.9";
		try {
			using Jogo j = new Jogo();
			j.Cmd("wait 6");
			Assert.Equal("New Version", j.Texto("txt_titulo"));
		} finally {
			Jogo.servidor.Versao = "1.0";
		}
	}
}
