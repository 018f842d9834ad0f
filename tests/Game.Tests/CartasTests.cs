/*
 * Tests the deck editor by writing an account on the server, restarting into Deck_Novo and
 * dragging cards by their screen names, then checking the editor's counters and the account
 * strings after Reiniciar reloads them. Card strings are '.'-ended entries with '-'-separated
 * fields: the first is the Lista_Cartas index, the second holds training XP and the third rises by
 * one with each enchant, as the training and enchant tests assert. Nomes and Arrastar work
 * together: a card is found by its position among the visible names, so any change of filter or
 * order moves the index that Arrastar drags.
 */
using System;
using System.Linq;
using GameServer;
using UnityEngine;
using Xunit;

// Cards and deck: the deck editor of Deck_Novo and the card pop-ups, against the server stand-in.
// Cards by index in Lista_Cartas: 0 Flamy, 1 Ashdin, 2 Flary, 3 Pigloo (Fire 1*), 7 Flamireon (Fire 2*), 13 Flamirak (Fire 3*), 19 Bitric (Water 1*).
public class CartasTests
{
	// A registered player whose deck, inventory, gold and stones the server holds as SetDeck.php/SetConta.php store them, started again and in the deck editor
	static Jogo Editor (string deck, string inventario, int gold = 0, string pedras = null) {
		// The account's own stones are kept when pedras is not given.
		Jogo j = Jogo.Comecar(Jogo.Nome("Carta"), c => { c.deck = deck; c.inventory = inventario; c.gold = gold; c.pedras = pedras ?? c.pedras; });
		j.Cmd("click Menu DeckNovo");
		j.Cmd("wait 1");
		return j;
	}

	static ContaServidor Conta (Jogo j) { return Jogo.servidor.Conta(PlayerPrefs.GetString("username")); }

	// The card names on screen, in the order shown; a card's index there is its Carta_UI_Visual#n
	static string[] Nomes (Jogo j) {
		// 13 is the length of the prefix "Visual/Nome: ".
		return Comandos.Ecra().Split('\n').Where(l => l.StartsWith("Visual/Nome: ")).Select(l => l.Substring(13)).ToArray();
	}

	static void Arrastar (Jogo j, string nome, int x, int y) {
		// The card is picked where its name first appears, so with two equal names the first one
		// is dragged.
		j.Cmd("drag Carta_UI_Visual#" + Array.IndexOf(Nomes(j), nome) + " " + x + " " + y);
		j.Cmd("wait 3");
	}

	[Fact]
	public void MoverCartasEntreDeckEInventarioEConfirmar () {
		using Jogo j = Editor("0-0-0-.1-0-0-.", "2-0-0-.19-0-0-.3-0-0-.");
		// Two of the four deck places are full.
		Assert.Equal("Deck: 2/4", j.Texto("txt_Deck"));
		Assert.Contains("txt_empty: lvl <color=#ACEDFFFF>5</color>", Comandos.Ecra());
		// Dropping at 0,0 moves an inventory card into the deck, and at 0,-300 moves a deck card
		// back to the inventory.
		Arrastar(j, "FLARY", 0, 0);
		Arrastar(j, "BITRIC", 0, 0);
		Arrastar(j, "FLAMY", 0, -300);
		Assert.Equal("Deck: 3/4", j.Texto("txt_Deck"));
		j.Cmd("click Deck_Menu2 Confirmar");
		j.Reiniciar();
		// Flamy left the deck and was saved after Pigloo at the inventory's end.
		Assert.Equal("1-0-0-.2-0-0-.19-0-0-.", Conta(j).deck);
		Assert.Equal("3-0-0-.0-0-0-.", Conta(j).inventory);
		j.Cmd("click Menu DeckNovo");
		j.Cmd("wait 1");
		Assert.Equal("Deck: 3/4", j.Texto("txt_Deck"));
		// "(5)" is every card owned, 3 in the deck plus 2 in the inventory, and "2/100" the
		// inventory against its capacity.
		Assert.Equal("Inventory: (5) 2/100", j.Texto("txt_Inventory"));
	}

	[Fact]
	public void RegrasDoDeck_UmaCartaFicaOMaximoNaoPassa () {
		using Jogo j = Editor("0-0-0-.", "2-0-0-.19-0-0-.3-0-0-.1-0-0-.19-0-0-.");
		// The deck's only card cannot leave it.
		Arrastar(j, "FLAMY", 0, -300);
		Assert.Equal("Deck: 1/4", j.Texto("txt_Deck"));
		foreach (string n in new[] { "FLARY", "BITRIC", "PIGLOO", "ASHDIN" })
			Arrastar(j, n, 0, 0);
		// Only three of the four drags fit beside Flamy, so the deck stops at 4/4 and one card
		// stays in the inventory.
		Assert.Equal("Deck: 4/4", j.Texto("txt_Deck"));
		Assert.Equal("Inventory: (6) 2/100", j.Texto("txt_Inventory"));
	}

	[Fact]
	public void FiltrarPorElementoEEstrelasEOrdenar () {
		using Jogo j = Editor("1-0-0-.", "19-0-1-.13-0-0-.0-500-0-.7-0-0-.");
		j.Cmd("click Deck_Menu2 AbrirPanelFilter");
		// Fire with 1 and 2 stars only, which hides Flamirak (3 stars) and Bitric (Water).
		foreach (string t in new[] { "elemento (0)", "estrela (0)", "estrela (1)" })
			j.Cmd("toggle toggle_" + t);
		j.Cmd("click Deck_Menu2 EscolherTipoFiltro nome");
		j.Cmd("click Deck_Menu2 EscolherAscendente true");
		j.Cmd("click Deck_Menu2 ConfirmarFilter");
		Assert.Equal(new[] { "ASHDIN", "FLAMIREON", "FLAMY" }, Nomes(j));
		// The inventory count follows the filter: 2 of its 4 cards are shown.
		Assert.Equal("Inventory: (5) 2/100", j.Texto("txt_Inventory"));
		j.Cmd("click Deck_Menu2 AbrirPanelFilter");
		j.Cmd("click Deck_Menu2 LimparFilter");
		j.Cmd("click Deck_Menu2 EscolherAscendente false");
		j.Cmd("click Deck_Menu2 ConfirmarFilter");
		// The deck's Ashdin comes first, then the inventory by name, descending.
		Assert.Equal(new[] { "ASHDIN", "FLAMY", "FLAMIREON", "FLAMIRAK", "BITRIC" }, Nomes(j));
		foreach (string tipo in new[] { "power", "vida", "dano", "estrelas", "nivel", "enchant", "nome" })
			foreach (bool asc in new[] { true, false }) {
				j.Cmd("click Deck_Menu2 EscolherTipoFiltro " + tipo);
				j.Cmd("click Deck_Menu2 EscolherAscendente " + asc);
				j.Cmd("click Deck_Menu2 ConfirmarFilter");
				string[] n = Nomes(j);
				// n[0] is the deck card, so a descending sort is checked at n[1] and an ascending
				// one at the end: Flamy wins level (500 XP) and name, Bitric enchant (the only
				// enchanted one), Flamirak the rest.
				Assert.Equal(tipo == "nivel" || tipo == "nome" ? "FLAMY" : tipo == "enchant" ? "BITRIC" : "FLAMIRAK", asc ? n.Last() : n[1]);
			}
	}

	[Fact]
	public void TreinarComCartaDoDeckDepoisDaConfirmacao () {
		using Jogo j = Editor("0-0-0-.1-0-0-.", "13-0-0-.19-0-0-.", 1000);
		j.Cmd("click Btn_Train Clique");
		// Flamirak goes to the slot being trained at -200,100, and the deck card Ashdin is fed to
		// it at 200,100.
		Arrastar(j, "FLAMIRAK", -200, 100);
		Arrastar(j, "ASHDIN", 200, 100);
		string xp = j.Texto("txt_Xp_Extra");
		int custo = int.Parse(j.Texto("txt_custo_upgrade"));
		// The text reads "<base> XP" then a coloured "(+<bonus>)" for the same-element food.
		Assert.Contains(" XP<color=#00ff00ff> (+", xp);
		j.Cmd("click Deck_Menu2 Train");
		Assert.Equal("1000", j.Texto("txt_gold"));
		// Gold only moves after the confirmation panel's Yes.
		j.Cmd("click Panel_CartasDeckTrain Yes");
		Assert.Equal(1000 - custo + "", j.Texto("txt_gold"));
		j.Reiniciar();
		// The saved XP is the number before the first space plus the one after the second '+' of
		// that text.
		int total = int.Parse(xp.Split(' ')[0]) + int.Parse(xp.Split('+')[2].Split(')')[0]);
		// Ashdin was used up from the deck and Flamirak's second field holds the total XP.
		Assert.Equal("0-0-0-.", Conta(j).deck);
		Assert.Equal("13-" + total + "-0-.19-0-0-.", Conta(j).inventory);
		Assert.Equal(1000 - custo, Conta(j).gold);
	}

	[Fact]
	public void Treino_SemOuroMostraOPainelEElementoDiferenteNaoDaBonus () {
		using Jogo j = Editor("0-0-0-.", "13-0-0-.19-0-0-.", 10);
		j.Cmd("click Btn_Train Clique");
		Arrastar(j, "FLAMIRAK", -200, 100);
		// Flamy, the deck's only card, is not taken as food, so the count stays; Bitric is, and
		// the count drops to 1.
		Arrastar(j, "FLAMY", 200, 100);
		Assert.Equal("Inventory: (3) 2/100", j.Texto("txt_Inventory"));
		Arrastar(j, "BITRIC", 200, 100);
		Assert.Equal("Inventory: (3) 1/100", j.Texto("txt_Inventory"));
		// Water food for a Fire card gives no bonus.
		Assert.DoesNotContain("(+", j.Texto("txt_Xp_Extra"));
		j.Cmd("click Deck_Menu2 Train");
		Assert.Equal("Not enough Gold!", j.Texto("txt_info"));
		Assert.Equal("10", j.Texto("txt_gold"));
		// A failed training saves nothing.
		Assert.Equal("13-0-0-.19-0-0-.", Conta(j).inventory);
	}

	[Fact]
	public void EncantarComOuroEPedrasAteAsEstrelas () {
		using Jogo j = Editor("1-0-0-.", "13-0-0-.0-0-1-.", 1000, "20-0-0-0-0-0-0-.");
		j.Cmd("click Btn_Enhance Clique");
		Arrastar(j, "FLAMY", -100, 100);
		// Flamy, a 1-star card with one enchant already, shows a cost of 0.
		Assert.Equal("0", j.Texto("txt_custo_enchant"));
		Arrastar(j, "FLAMIRAK", -100, 100);
		j.Cmd("click Deck_Menu2 SairEnchant");
		Comandos.Executar("click Deck_Menu2 EnchantCard");	// the emptied slot fails and takes nothing
		Arrastar(j, "FLAMIRAK", -100, 100);
		// Flamirak's first enchant costs 600 gold and 8 of the 20 stones held.
		Assert.Equal("600", j.Texto("txt_custo_enchant"));
		Assert.Equal("<color=#ffffffff>20/8</color>", j.Texto("txt_custo_pedras"));
		j.Cmd("click Deck_Menu2 EnchantCard");
		Assert.Equal("400", j.Texto("txt_gold"));
		// The second enchant needs 600 again with only 400 left, so it fails.
		j.Cmd("click Deck_Menu2 EnchantCard");
		Assert.Equal("Not enough Gold!", j.Texto("txt_info"));
		j.Reiniciar();
		// Flamirak's third field is now 1, and 8 stones came off the first entry: 20 to 12.
		Assert.Equal("13-0-1-.0-0-1-.", Conta(j).inventory);
		Assert.Equal(400, Conta(j).gold);
		Assert.Equal("12-0-0-0-0-0-0-.", Conta(j).pedras);
	}

	[Fact]
	public void FundirDuasCartasEAColecaoMostraOResultado () {
		using Jogo j = Editor("1-0-0-.", "0-0-0-.0-0-0-.3-0-0-.", 1000);
		j.Cmd("click Btn_Fuse Clique");
		Arrastar(j, "FLAMY", -200, 100);
		// With one Flamy in the first slot only two Flamy names remain on screen.
		Assert.Equal(new[] { "FLAMY", "FLAMY" }, Nomes(j));
		Arrastar(j, "FLAMY", 0, 100);
		Arrastar(j, "FLAMY", 0, -300);	// the pair taken out: Fuse does nothing and takes no gold
		j.Cmd("click Deck_Menu2 Fuse");
		Arrastar(j, "FLAMY", -200, 100);
		Arrastar(j, "FLAMY", 0, 100);
		// The result preview shows Flamireon.
		Assert.Equal("FLAMIREON", Nomes(j).Last());
		int custo = int.Parse(j.Texto("txt_custo_fusion"));
		j.Cmd("click Deck_Menu2 Fuse");
		Assert.Equal(1000 - custo + "", j.Texto("txt_gold"));
		j.Cmd("click Btn_Collection Clique");
		// Past the first three names the collection lists the cards found, Flamireon now among
		// them.
		Assert.Equal(new[] { "FLAMY", "ASHDIN", "PIGLOO", "FLAMIREON" }, Nomes(j).Skip(3).ToArray());
		j.Reiniciar();
		Assert.Equal("3-0-0-.7-0-0-.", Conta(j).inventory);
		Assert.Equal(1000 - custo, Conta(j).gold);
		// The collection flags cards 0, 1, 3 and 7: Flamy, Ashdin, Pigloo and Flamireon.
		Assert.StartsWith("1-1-0-1-0-0-0-1-", Conta(j).colection);
	}

	[Fact]
	public void DetalhesDaCartaEVender () {
		using Jogo j = Editor("1-0-0-.", "0-0-0-.3-0-0-.");
		j.Cmd("click Carta_UI_Visual#" + Array.IndexOf(Nomes(j), "FLAMY") + " Clicar");
		Assert.Equal("Scorch", j.Texto("txt_Nome"));
		// The sell value shown here is the gold the sale adds below.
		Assert.Equal("131", j.Texto("txt_Sell"));
		j.Cmd("click Panel_Carta_UI Source");
		Assert.StartsWith("Found in eggs", j.Texto("txt_source"));
		j.Cmd("click Panel_Carta_UI Fusions");
		Assert.Equal(new[] { "FLAMY", "FLAMY", "FLAMIREON", "FLAMY", "SPIDITA", "HYENITE" }, Nomes(j).Skip(4).ToArray());
		j.Cmd("click Panel_Carta_UI VenderCarta");
		Assert.Equal("131", j.Texto("txt_valor"));
		j.Cmd("click Panel_ConfirmSell Yes");
		Assert.Equal("131", j.Texto("txt_gold"));
		// Once sold, the detail panel closes and Flamy leaves the list.
		Assert.Null(j.Texto("txt_Sell"));
		Assert.Equal(new[] { "ASHDIN", "PIGLOO" }, Nomes(j));
		j.Reiniciar();
		Assert.Equal("3-0-0-.", Conta(j).inventory);
		Assert.Equal(131, Conta(j).gold);
		j.Cmd("click Menu DeckNovo");
		j.Cmd("wait 1");
		j.Cmd("click Carta_UI_Visual#0 Clicar");
		// The first card, the deck's only one, offers no sale.
		Assert.DoesNotContain("txt_Sell", Comandos.Ecra());
		j.Cmd("click Panel_Carta_UI Fechar");
	}

	[Fact]
	public void InventarioCheioLevaAoEditor () {
		using Jogo j = Editor("0-0-0-.1-0-0-.", string.Concat(Enumerable.Repeat("19-0-0-.", 100)));
		j.Cmd("click Panel_Conta_UI Back");
		j.Cmd("click UI_Manager SetPainelInventoryFull");
		Assert.StartsWith("Your inventory is full", j.Texto("txt_info"));
		j.Cmd("click Panel_InventoryFull GoDeck");
		j.Cmd("wait 1");
		// "(102)" counts the two deck cards with the hundred.
		Assert.Equal("Inventory: (102) 100/100", j.Texto("txt_Inventory"));
		// With the inventory at 100/100 Flamy cannot move back to it, so the deck stays at 2/4.
		Arrastar(j, "FLAMY", 0, -300);
		Assert.Equal("Deck: 2/4", j.Texto("txt_Deck"));
	}
}
