using System.Linq;
using UnityEngine;
using Xunit;

// The game's rules, with the data lists of the Splash scene loaded.
public class RegrasTests
{
	public class Recetor : MonoBehaviour
	{
		public object recebido;
		public void Receber (object o) { recebido = o; }
	}

	static Jogo Splash () {
		Jogo j = new Jogo();
		j.Cmd("wait 3.3");
		return j;
	}

	[Fact]
	public void CartaSobeDeNivelAteAoMaximoDasEstrelasEGanhaStats () {
		using Jogo j = Splash();
		Carta base5 = Lista_Cartas.cartas.First(c => c.Estrelas == 5);
		Carta c5 = new Carta(base5);
		Assert.Equal((int)(100 * 2f), Carta.CalcularXpMax(c5));
		c5.Xp = Carta.CalcularXpMax(c5) + 7;
		Carta.CalcularNivelXpCarta(c5);
		Assert.Equal(2, c5.Nivel);
		Assert.Equal(7, c5.Xp);
		c5.Xp = 10000000;
		Carta.CalcularNivelXpCarta(c5);
		Assert.Equal(50, c5.Nivel);
		Assert.Equal(0, c5.Xp);

		c5.Upgrades = 1;
		Carta.CalcularStatsCarta(c5);
		Assert.Equal((int)(base5.Dano + base5.Dano * ((49 + 3) * (0.04f * 0.8f))), c5.Dano);
		Assert.Equal((int)(base5.Vida + base5.Vida * ((49 + 3) * (0.05f * 0.8f))), c5.Vida);
		Assert.Equal((int)Mathf.Pow(1000, 1.22f), Carta.CalcularCustoEnchant(c5));
		Assert.Equal(2 * 12, Carta.CalcularCustoPedras(c5));
	}

	[Fact]
	public void ContadorDeElementos () {
		using Jogo j = Splash();
		Assert.Equal(1.5f, Elementos.CalcularCounter(Elemento.Fire, Elemento.Nature));
		Assert.Equal(0.75f, Elementos.CalcularCounter(Elemento.Nature, Elemento.Fire));
		Assert.Equal(1f, Elementos.CalcularCounter(Elemento.Fire, Elemento.Fire));
		Assert.Equal(1f, Elementos.CalcularCounter(Elemento.Dark, Elemento.Water));
	}

	[Fact]
	public void RespostaDoServidorViraDadosEUmaFalhaNaoPrendeAFila () {
		using Jogo j = Splash();
		string nome = Jogo.Nome("Dados");
		Recetor registo = new GameObject("registo").AddComponent<Recetor>();
		Recetor deck = new GameObject("deck").AddComponent<Recetor>();
		Recetor repetido = new GameObject("repetido").AddComponent<Recetor>();
		WWWForm f = new WWWForm();
		f.AddField("username", nome);
		Server_Script.server.SetDados(new Pedido(Server_Script.RegisterNomeURL, f, registo, "Receber", "", false));
		Server_Script.server.SetDados(new Pedido(Server_Script.RegisterNomeURL, f, repetido, "Receber", "", false));
		WWWForm g = new WWWForm();
		g.AddField("username", nome);
		g.AddField("tipo", "deck");
		Server_Script.server.SetDados(new Pedido(Server_Script.GetDeck, g, deck, "Receber", "", true));
		j.Cmd("wait 0.5");

		Assert.Equal(false, registo.recebido);
		Assert.Equal(true, repetido.recebido);
		Assert.IsType<Dados>(deck.recebido);
		j.Cmd("wait 11");
	}

	[Fact]
	public void OvosDeElementoDaoCartasDesseElemento () {
		using Jogo j = Splash();
		ItemQuantidade[] fogo = Lista_Stages.lista_stages.GetItemsOvo((int)Currency.Fire, 10);
		Assert.Equal(10, fogo.Length);
		Assert.All(fogo, i => Assert.Equal(Elemento.Fire, Lista_Itens_Script.GetItemCarta(i.item).Elemento));
		ItemQuantidade[] holo = Lista_Stages.lista_stages.GetItemsOvo((int)Currency.Gold, 30);
		Assert.All(holo, i => Assert.True(i.item.Tipo == "pedra" || Lista_Itens_Script.GetItemCarta(i.item).Estrelas <= 2));
	}
}
