/*
 * Builds a static, key-indexed catalogue of obtainable items when the component starts: five
 * currencies, stones for four elements, and one card item and one shard item for each entry in
 * Lista_Cartas.cartas at that moment. The object is kept alive across scene loads. Static helpers
 * use an Item's Tipo string to do two things: add a granted quantity to the matching Conta.conta
 * counter or collection, and report how many of an item the player owns. Card and stone items are
 * traced back to game data by stripping the " Card" or " Stone" suffix from their Nome.
 */
using UnityEngine;
using System.Collections.Generic;

public class Lista_Itens_Script : MonoBehaviour {

    /// <summary>
    /// Shared by every static helper and filled only in Start. Dictionary.Add throws on a repeated
    /// key, so card Descricao values and card Nome values must each be unique.
    /// </summary>
    public static Dictionary<string, Item> itens;
    public List<ItemQuantidade> itens_gravar_temp;

	// Use this for initialization
	void Start () {
        DontDestroyOnLoad(gameObject);
        // Each Start replaces the whole catalogue, so a second instance starting rebuilds it from
        // scratch.
        itens = new Dictionary<string, Item>();
        itens_gravar_temp = new List<ItemQuantidade>();
        //moeda
        itens.Add("gold", 
            new Item("Gold", "Simple Currency used to buy items, train, fuse and enchant cards.", "Itens/Currency/Item_Coin", new Color32(240, 200, 0, 255), "gold"));
        itens.Add("gems",
            new Item("Gem", "Advanced Currency used to buy special stuff in the shop.", "Itens/Currency/Item_Gems", new Color32(220, 50, 255, 255), "gems"));
        itens.Add("energia",
            new Item("Energy", "Used to play stages in Explore.", "Itens/Currency/Item_Energy", new Color32(255, 70, 0, 255), "energia"));
        itens.Add("ticket",
            new Item("Clear Ticket", "Used to clear a stage instantly in Explore.", "Itens/Currency/Item_TicketMission", new Color32(255, 70, 0, 255), "ticket"));
        itens.Add("pvpToken",
            new Item("PvP Token", "Used to buy pvp eggs.", "Itens/Currency/Item_PvP", new Color32(255, 70, 0, 255), "pvpToken"));

        //pedras
        AdicionarPedras();

        //cartas
        AdicionarCartas();

        //shards
        AdicionarShards();
	}

    private void AdicionarPedras() {
        // The key is "pedra_" plus the element name, and the Nome is the element name plus "
        // Stone". GetItemPedra relies on that Nome format to recover the element index.
        itens.Add("pedra_" + Elementos.nomes_elementos[0],
            new Item(Elementos.nomes_elementos[0] + " Stone", 
            "A special stone that can enchant your creatures.", "Itens/Pedras/Pedra_" + 
            Elementos.nomes_elementos[0] +"_Item", Elementos.elem.cor_elementos[0], "pedra"));

        itens.Add("pedra_" + Elementos.nomes_elementos[1],
            new Item(Elementos.nomes_elementos[1] + " Stone",
            "A special stone that can enchant your creatures.", "Itens/Pedras/Pedra_" +
            Elementos.nomes_elementos[1] + "_Item", Elementos.elem.cor_elementos[1], "pedra"));

        itens.Add("pedra_" + Elementos.nomes_elementos[2],
            new Item(Elementos.nomes_elementos[2] + " Stone",
            "A special stone that can enchant your creatures.", "Itens/Pedras/Pedra_" +
            Elementos.nomes_elementos[2] + "_Item", Elementos.elem.cor_elementos[2], "pedra"));

        // Stones are added only for element indices 0, 1, 2 and 5.
        itens.Add("pedra_" + Elementos.nomes_elementos[5],
            new Item(Elementos.nomes_elementos[5] + " Stone",
            "A special stone that can enchant your creatures.", "Itens/Pedras/Pedra_" +
            Elementos.nomes_elementos[5] + "_Item", Elementos.elem.cor_elementos[5], "pedra"));

        

    }
    private void AdicionarCartas() {
        for (int i = 0; i < Lista_Cartas.cartas.Count; i++)
        {
            // The key and the Nome are built from Descricao. GetItemCarta and GetOwned reverse
            // this by removing " Card" from the Nome.
            itens.Add("carta_" +Lista_Cartas.cartas[i].Descricao,
            new Item(Lista_Cartas.cartas[i].Descricao + " Card", "A monster card.", "Cartas/Items/Item_" + Lista_Cartas.cartas[i].Descricao,
            Elementos.elem.cor_elementos[(int)Lista_Cartas.cartas[i].Elemento], "carta"));
        }
    }

    private void AdicionarShards() {
        for (int i = 0; i < Lista_Cartas.cartas.Count; i++) {
            // Shards are keyed by Nome rather than Descricao. No helper below handles Tipo
            // "shard".
            itens.Add("shard_" + Lista_Cartas.cartas[i].Nome,
            new Item(Lista_Cartas.cartas[i].Nome + " Shard", "A monster shard.", "Cartas/" + Lista_Cartas.cartas[i].Nome + 
            "_Shard", Elementos.elem.cor_elementos[(int)Lista_Cartas.cartas[i].Elemento], "shard"));
        }
    }

	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Each Tipo check is independent. A Tipo that matches none of them, such as "shard", only
    /// reaches the final log line.
    /// </summary>
    public static void AdicionarItem(ItemQuantidade item) {
        if (item.item.Tipo == "gold") {
            Conta.conta.Gold += item.quantidade;
        }
        if (item.item.Tipo == "gems") {
            Conta.conta.Gems += item.quantidade;
        }
        if (item.item.Tipo == "energia") {
            Conta.conta.Energia += item.quantidade;
        }
        if (item.item.Tipo == "ticket")
        {
            Conta.conta.Tickets += item.quantidade;
        }
        if (item.item.Tipo == "pvpToken")
        {
            Conta.conta.PvpTokens += item.quantidade;
        }
        if (item.item.Tipo == "carta")
        {
            // Creates one new Carta per unit. A quantity of zero or less adds no cards.
            for (int i = 0; i < item.quantidade; i++) {
                Carta c = new Carta(GetItemCarta(item.item), false, Conta.conta.Jogador);
                c.deck = false;
                Conta.conta.TesteAdicionarColection(c.ID);
                Conta.conta.Inventory.Add(c);
                // The open deck menu's temporary inventory list also receives the card, so it
                // matches Conta.conta.Inventory without being rebuilt.
                if (Deck_Menu2.deck_menu != null) {
                    Deck_Menu2.deck_menu.inv_temp.Add(c);
                    Deck_Menu2.deck_menu.scroll_inventory.n_filtradas--;
                }
                    
                
            }
            Debug.Log("Adicionada carta");
        }
        if (item.item.Tipo == "pedra")
        {
            // The stone count is indexed by the element's position in nomes_elementos. For
            // example, a stone named nomes_elementos[2] + " Stone" adds to Pedras[2].
            Conta.conta.Pedras[GetItemPedra(item.item)] += item.quantidade;
            Debug.Log("Adicionada pedra");
        }
        Debug.Log("nome: " + item.item.Nome + " tipo: " + item.item.Tipo);
    }

    public static Carta GetItemCarta(Item item) {
        if (item.Tipo == "carta") {
            // For an Item named "X Card", the lookup uses "X".
            return Lista_Cartas.GetCartaPorNome(item.Nome.Replace(" Card", string.Empty));
        }
        return null;
    }

    /// <summary>
    /// Returns the index in nomes_elementos whose name equals the Nome minus " Stone". It returns
    /// -1 for a non-stone item or when no name matches.
    /// </summary>
    public static int GetItemPedra(Item item) {
        if (item.Tipo == "pedra")
        {
            string temp = item.Nome.Replace(" Stone", string.Empty);
            for (int i = 0; i < Elementos.nomes_elementos.Length; i++) {
                if (temp == Elementos.nomes_elementos[i]) {
                    return i;
                }
            }
            return -1;
        }
        return -1;
    }

    /// <summary>
    /// Returns the player's current amount for each supported Tipo. Shards and unknown types return
    /// 0.
    /// </summary>
    public static int GetOwned(Item item) {
        if (item.Tipo == "gold")
        {
            return Conta.conta.Gold;
        }
        if (item.Tipo == "gems")
        {
            return Conta.conta.Gems;
        }
        if (item.Tipo == "energia")
        {
            return Conta.conta.Energia;
        }
        if (item.Tipo == "ticket")
        {
            return Conta.conta.Tickets;
        }
        if (item.Tipo == "pvpToken")
        {
            return Conta.conta.PvpTokens;
        }
        if (item.Tipo == "carta")
        {
            int n = 0;
            string nomeCarta = item.Nome.Replace(" Card", string.Empty);
            // Cards are counted in both the inventory and the player's deck, matched by Descricao.
            // A card present in both collections is counted twice.
            foreach (Carta c in Conta.conta.Inventory) {
                if (c.Descricao == nomeCarta)
                {
                    n++;
                }
            }
            foreach (Carta c in Conta.conta.Jogador.deck.deck)
            {
                if (c.Descricao == nomeCarta)
                {
                    n++;
                }
            }
            return n;
        }
        if (item.Tipo == "pedra")
        {
            // Uses the same element index as AdicionarItem, so the value read here is the same
            // counter that granting a stone increases.
            return Conta.conta.Pedras[GetItemPedra(item)];
        }

        return 0;
    }
}
