/*
 * Drives the card-management screen, with a deck panel, an inventory panel and upgrade, fusion and
 * enchant panels, each backed by a Scroll_Cartas holding Carta_UI_Visual objects. Cards move
 * between scrolls through MudarCarta, MudarCartaParaDeck and MudarCartaParaInventory, which adjust
 * the local deck and inventory lists and the running XP and costs, then call Atualizar to sort,
 * filter, reposition and redraw every panel. Panel switches go through SairMenu, which first
 * returns cards held in the old panel's slots to the inventory scroll. While upgrade, fusion or
 * enchant is open, deck cards sit inside the inventory scroll. Train, Fuse and EnchantCard spend
 * gold or stones on Conta.conta, then Confirmar writes deck and inventory back to the account and
 * sends them to the server.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
using System.Linq;

public class Deck_Menu2 : MonoBehaviour
{
    //Textos
    public Text txt_Deck;
    public Text txt_Forca;
    public Text txt_Vida;
    public Text txt_Dano;
    public Scroll_Cartas scroll_deck;

    public Text txt_Inventory;
    public Scroll_Cartas scroll_inventory;

    public Text txt_Nivel_Carta;
    public Text txt_Xp;
    public Text txt_Xp_Extra;
    public Text txt_Vida_Carta;
    public Text txt_Dano_Carta;
    public Text txt_Vida_Carta_Nova;
    public Text txt_Dano_Carta_Nova;
    public Text txt_custo_upgrade;
    public Scroll_Cartas scroll_upgrade_carta;
    public Scroll_Cartas scroll_upgrade_monte;
    public Slider barra_xp;
    /// <summary>
    /// Sum of the base XP of every card in the upgrade pile: MudarCarta adds a card's XP when it
    /// enters the pile and subtracts it when it leaves, and Train sets it back to 0.
    /// </summary>
    public int xp_temp;
    /// <summary>
    /// Gold that Train charges, accumulated per pile card in the same way as xp_temp;
    /// AtualizarTextosUpgrade zeroes it when no card is selected for upgrade.
    /// </summary>
    public int custo_upgrade;
    /// <summary>
    /// Extra XP from pile cards sharing the upgraded card's element, a quarter of each one's XP
    /// with integer division, so a card worth 100 XP adds 25 and one worth 7 adds 1.
    /// </summary>
    public int xp_bonus_temp;

    public Scroll_Cartas scroll_fusion1;
    public Scroll_Cartas scroll_fusion2;
    public Scroll_Cartas scroll_fusion3;
    public Text txt_custo_fusion;
    /// <summary>
    /// Set by SetFusion3 and zeroed by LimparFusion3; Fuse does nothing while it is 0, which is the
    /// case whenever the two chosen cards have no fusion result.
    /// </summary>
    public int custo_fusion;

    public Scroll_Cartas scroll_enchant;
    public Text txt_custo_pedras;
    public Text txt_custo_enchant;
    public Text txt_Vida_Enchant;
    public Text txt_Dano_Enchant;
    public Text txt_Valor_Enchant;
    public Text txt_Vida_Enchant_Novo;
    public Text txt_Dano_Enchant_Novo;
    public Text txt_Valor_Enchant_Novo;
    public Image img_Pedra;
    /// <summary>
    /// The enchant costs and the element index are recomputed by AtualizarTextosEnchant on every
    /// Atualizar, and EnchantCard spends these stored values; the index selects an entry of
    /// Conta.conta.Pedras.
    /// </summary>
    public int custo_pedras;
    public int custo_enchant;
    public int i_elemento_enchant;
    

    //Variaveis
    public Deck deck;
    /// <summary>
    /// Working inventory list, built in Iniciar from Deck.DuplicarDeck and written back to the
    /// account only by GuardarInvTemp or Confirmar.
    /// </summary>
    public List<Carta> inventory;
    /// <summary>
    /// Card currently in the upgrade slot, or null; the XP bonus and the upgrade preview are
    /// measured against it.
    /// </summary>
    public Carta_UI_Visual carta_upgrade;
    /// <summary>
    /// Static access point for other scripts, assigned in Start.
    /// </summary>
    public static Deck_Menu2 deck_menu;
    /// <summary>
    /// Result of the latest upgrade preview from AtualizarTextosUpgrade, with the pending XP
    /// already applied.
    /// </summary>
    public Carta carta_temp;
    /// <summary>
    /// Cards queued for the inventory scroll; Update turns them into UI objects once the Shop scene
    /// is no longer loaded.
    /// </summary>
    public List<Carta> inv_temp = new List<Carta>();
    
    //Tipos já ordenados para a ordenação
    public string Filtro_tipo = "power";
    public bool Filtro_ascendente = false;

    //Filtros
    public bool[] Filtro_elementos;
    /// <summary>
    /// Index i stands for cards with i + 1 stars, so the five flags cover one to five stars.
    /// </summary>
    public bool[] Filtro_estrelas;

    //Óbjetos
    public GameObject panel_deck;
    public GameObject panel_inventory;
    public GameObject panel_upgrade;
    public GameObject panel_fusion;
    public GameObject panel_enchant;
    public GameObject panel_filters;
    /// <summary>
    /// Panel that is showing now; SairMenu compares against it to decide which slots to empty.
    /// </summary>
    public GameObject panel_ativo;
    public Button btn_deck;
    public Button btn_upgrade;
    public Button btn_fusion;
    public Button btn_enchant;
    public Toggle[] toggle_elementos;
    public Toggle[] toggle_estrelas;

    //Fusão
    public List<Fusion> fusoes;

    //Quando spells
    public bool spells;

    //Inicialização
    private void Start()
    {
        // Set before Iniciar so anything that runs during initialization can already reach this
        // instance through deck_menu.
        deck_menu = this;
        Iniciar();
    }

    public void Iniciar()
    {
        // The filter arrays are recreated here, so re-running Iniciar drops any active filter.
        Filtro_elementos = new bool[Elementos.n_elementos];
        Filtro_estrelas = new bool[5];

        // With primeira set to true, DeckMenu skips SairMenu, the sound and the deck restore,
        // since no scroll is filled yet.
        tipo = "deck";
        panel_ativo = panel_deck;
        DeckMenu(true);
        // The menu works on lists returned by Deck.DuplicarDeck, and changes reach the account
        // only through GuardarInvTemp or Confirmar.
        deck = new Deck(Conta.conta.Jogador.deck.Nome, Deck.DuplicarDeck(Conta.conta.Jogador.deck.deck));
        inventory = Deck.DuplicarDeck(Conta.conta.Inventory);

        // The string passed with each list is the scroll type that each card gets as its tipo.
        scroll_deck.SetCartas(deck.deck, "deck");
        scroll_inventory.SetCartas(inventory, "inventory");
        scroll_upgrade_carta.SetCartas(new List<Carta>(), "upgrade");
        scroll_upgrade_monte.SetCartas(new List<Carta>(), "upgradeMonte");
        scroll_fusion1.SetCartas(new List<Carta>(), "fusion1");
        scroll_fusion2.SetCartas(new List<Carta>(), "fusion2");
        scroll_fusion3.SetCartas(new List<Carta>(), "fusion3");
        scroll_enchant.SetCartas(new List<Carta>(), "enchant");

        // Passing true makes the first layout appear at once rather than animating.
        Atualizar(true);//Atualiza tanto os textos como os scrolls

    }

    private void Update()
    {
        // Waits until the Shop scene has unloaded before building UI for the queued cards, then
        // clears the queue so each card is added only once.
        if (inv_temp.Count > 0 && !UnityEngine.SceneManagement.SceneManager.GetSceneByName("Shop").isLoaded)
        {
            foreach (Carta c in inv_temp)
            {
                // Only the UI object is created here; the cards go into the inventory scroll and
                // not into the inventory list.
                Carta_UI_Visual carta = Instantiate(scroll_inventory.carta_prefab).GetComponentInChildren<Carta_UI_Visual>();
                carta.SetCartaVisual(c, false, true, "inventory", "inventory", true);
                scroll_inventory.cartas_ui.Add(carta);
                CartaSetParent(carta, scroll_inventory, "inventory");
            }
            inv_temp.Clear();
            Atualizar(true);
        }
    }

    public void GuardarInvTemp()
    {
        // Writes the working lists back to the account without saving to the server.
        Conta.conta.Jogador.deck.deck = deck.deck;
        Conta.conta.Inventory = inventory;
    }

    public void Back()
    {
        SairMenu(panel_ativo);
    }

    //Abrir os menus
    public string tipo = "deck";

    public void DeckMenu(bool primeira)
    {
        // The button for the open panel is disabled, and SairMenu re-enables it when the panel is
        // left.
        btn_deck.interactable = false;//Desabilitar o Botão
        if (!primeira)
        {
            // At this point panel_ativo is still the old panel, so SairMenu empties that panel's
            // slots.
            SairMenu(panel_deck);
            Som.som.popup.Play();
        }
        panel_ativo.SetActive(false);
        panel_deck.SetActive(true);
        panel_ativo = panel_deck;
        tipo = "deck";

        if (!primeira)
        {
            // Moves deck cards that were shown inside the inventory scroll back into the deck
            // scroll.
            MostrarDeckDoInventory();
        }
    }

    public void Upgrade()
    {
        Som.som.popup.Play();
        btn_upgrade.interactable = false;
        // SairMenu runs before panel_ativo changes, so it still knows which panel is being left.
        SairMenu(panel_upgrade);
        panel_ativo.SetActive(false);
        panel_upgrade.SetActive(true);
        panel_ativo = panel_upgrade;
        tipo = "upgrade";
        Atualizar(true);
    }

    public void Fusion()
    {
        Som.som.popup.Play();
        btn_fusion.interactable = false;
        SairMenu(panel_fusion);
        // When coming from the deck panel, SairMenu has already moved the deck cards, so this call
        // finds the deck scroll empty and does nothing.
        MostrarDeckNoInventory();// Desativa o deck e renderiza todas as cartas que estão no deck no scroll de inventory 
        panel_ativo.SetActive(false);
        panel_fusion.SetActive(true);
        panel_ativo = panel_fusion;
        tipo = "fusion";
        Atualizar(true);
    }

    public void Enchant()
    {
        Som.som.popup.Play();
        btn_enchant.interactable = false;
        SairMenu(panel_enchant);
        MostrarDeckNoInventory();// Desativa o deck e renderiza todas as cartas que estão no deck no scroll de inventory 
        panel_ativo.SetActive(false);
        panel_enchant.SetActive(true);
        panel_ativo = panel_enchant;
        tipo = "enchant";
        Atualizar(true);
    }

    //Funções Especiais para guardar cartas nos scrolls que estão sendo usadas
    public void SairMenu(GameObject panel)
    {
        // Picking the panel that is already open leaves its slots untouched.
        if (panel != panel_ativo)
        {
            // Leaving the deck panel puts deck cards into the inventory scroll with temp set, so
            // they stay in the deck list and remain selectable in the other panels.
            if (panel_ativo == panel_deck)
            {
                MostrarDeckNoInventory();
                btn_deck.interactable = true;
            }
            if (panel_ativo == panel_upgrade)
            {
                SairUpgrade();
                btn_upgrade.interactable = true;
            }
            if (panel_ativo == panel_fusion)
            {
                SairFusion();
                btn_fusion.interactable = true;
            }
            if (panel_ativo == panel_enchant)
            {
                SairEnchant();
                btn_enchant.interactable = true;
            }
        }
    }

    public void SairUpgrade()
    {
        // Returning the upgrade card also empties the upgrade pile, because MudarCarta sees
        // scroll_upgrade_carta as the origin.
        if (carta_upgrade != null)
        {
            MudarCarta(scroll_upgrade_carta, scroll_inventory, "inventory", carta_upgrade, true);
        }
    }

    public void SairFusion()
    {
        // Returning the first fusion card also returns the second and clears the result, through
        // the fusion branches in MudarCarta.
        if (scroll_fusion1.cartas_ui.Count > 0)
        {
            MudarCarta(scroll_fusion1, scroll_inventory, "inventory", scroll_fusion1.cartas_ui[0], true);
        }
    }

    public void SairEnchant()
    {
        if (scroll_enchant.cartas_ui.Count > 0)
        {
            MudarCarta(scroll_enchant, scroll_inventory, "inventory", scroll_enchant.cartas_ui[0], true);
        }
    }

    //Controlar Filtros.
    public void AbrirPanelFilter()
    {
        panel_filters.SetActive(true);
    }

    public void LimparFilter()
    {
        // Only the toggles are reset here. The filter arrays change through
        // AdicionarFilterElemento and AdicionarFilterEstrela, which flip a flag instead of setting
        // it, so the toggle arrays must be at least as long as the filter arrays.
        for (int i = 0; i < Filtro_elementos.Length; i++)
        {
            toggle_elementos[i].isOn = false;
        }
        for (int i = 0; i < Filtro_estrelas.Length; i++)
        {
            toggle_estrelas[i].isOn = false;
        }
    }

    public void ConfirmarFilter()
    {
        panel_filters.SetActive(false);
        Atualizar(false);
    }

    public void AdicionarFilterElemento(int i)
    {
        // Flips the flag instead of setting it, so each toggle change must lead to exactly one
        // call, or the flag falls out of step with the toggle.
        Filtro_elementos[i] = !Filtro_elementos[i];
    }

    public void AdicionarFilterEstrela(int i)
    {
        Filtro_estrelas[i] = !Filtro_estrelas[i];
    }

    public void EscolherTipoFiltro(string tipo)
    {
        Filtro_tipo = tipo;
    }

    public void EscolherAscendente(bool asc)
    {
        Filtro_ascendente = asc;
    }

    //Alterar todos os textos do menu
    public void AtualizarTextos()
    {

        if (panel_deck.activeSelf)
        {
            txt_Deck.text = "Deck: " + deck.deck.Count + "/" + Conta.conta.CartasDeckMax;
            // The deck's stored totals are recomputed here, but only while the deck panel is
            // visible.
            deck.Forca = deck.CalcularForcaDeck();
            deck.Vida = deck.CalcularVidaDeck(deck.deck);
            deck.Dano = deck.CalcularDanoDeck(deck.deck);

            if (deck.CalcularForcaBoostDeck() > 0)
            {
                // A positive boost is appended in green after the base value, as in 120 (+15).
                txt_Forca.text = deck.Forca + "<color=#00ff00>" + " (+" + deck.CalcularForcaBoostDeck() + ")" + "</color>";
            }
            else
            {
                txt_Forca.text = deck.Forca + "";
            }

            if (deck.CalcularVidaBoostDeck(deck.deck) > 0)
            {
                txt_Vida.text = deck.Vida + "<color=#00ff00>" + " (+" + deck.CalcularVidaBoostDeck(deck.deck) + ")" + "</color>";
            }
            else
            {
                txt_Vida.text = deck.Vida + "";
            }

            if (deck.CalcularDanoBoostDeck(deck.deck) > 0)
            {
                txt_Dano.text = deck.Dano + "<color=#00ff00>" + " (+" + deck.CalcularDanoBoostDeck(deck.deck) + ")" + "</color>";
            }
            else
            {
                txt_Dano.text = deck.Dano + "";
            }

        }



        string d = string.Empty;
        // The total in parentheses appears when some cards are hidden, or when the scroll does not
        // hold all cards. For example, 20 inventory and 10 deck cards with the deck in its own
        // scroll and 3 hidden cards show (30) 17/max.
        if (scroll_inventory.n_filtradas > 0 || inventory.Count + deck.deck.Count != scroll_inventory.cartas_ui.Count)
        {
            d = "(" + (inventory.Count + deck.deck.Count) + ") ";
        }
        // The visible count is the scroll's card count minus n_filtradas.
        txt_Inventory.text = Lingua.lingua.GetString("inventory", "Inventory") + ": " + d + (scroll_inventory.cartas_ui.Count - scroll_inventory.n_filtradas) + "/" + Conta.conta.InventoryMax;
    }

    public void AtualizarTextosUpgrade()
    {
        if (panel_upgrade.activeSelf)
        {
            if (carta_upgrade != null)
            {
                txt_Vida_Carta.text = carta_upgrade.carta.Vida + "";
                txt_Dano_Carta.text = carta_upgrade.carta.Dano + "";

                // The preview is computed on a new Carta, so the real card keeps its level and XP
                // until Train applies them.
                Carta carta_up = new Carta(carta_upgrade.carta);
                // Base and bonus XP are applied together, matching the amount Train adds.
                carta_up = Carta.CalcularNivelXpCartaTemp(carta_up, xp_temp + xp_bonus_temp);
                carta_temp = carta_up;
                txt_Nivel_Carta.text = "LVL " + carta_up.Nivel;
                txt_Xp.text = carta_up.Xp + "/" + Carta.CalcularXpMax(carta_up);
                barra_xp.maxValue = Carta.CalcularXpMax(carta_up);
                barra_xp.value = carta_up.Xp;

                // The extra XP line shows the base XP, with the same-element bonus in green after
                // it, as in +100 XP (+25).
                if (xp_temp > 0)
                {
                    txt_Xp_Extra.text = "+" + xp_temp + " XP";
                    if (xp_bonus_temp > 0)
                    {
                        txt_Xp_Extra.text += "<color=#00ff00ff> (+" + xp_bonus_temp + ")</color>";
                    }
                }
                else
                {
                    txt_Xp_Extra.text = "";
                }
                txt_custo_upgrade.text = custo_upgrade + "";

                carta_up = Carta.CalcularStatsCarta(carta_up);
                txt_Vida_Carta_Nova.text = carta_up.Vida + "";
                txt_Dano_Carta_Nova.text = carta_up.Dano + "";

                // New values are green only when they rise, and white when they stay the same.
                if (carta_up.Vida > carta_upgrade.carta.Vida)
                {
                    txt_Vida_Carta_Nova.color = Color.green;
                }
                else
                {
                    txt_Vida_Carta_Nova.color = Color.white;
                }
                if (carta_up.Dano > carta_upgrade.carta.Dano)
                {
                    txt_Dano_Carta_Nova.color = Color.green;
                }
                else
                {
                    txt_Dano_Carta_Nova.color = Color.white;
                }
            }
            else
            {
                // With no card selected, the panel shows level-1 defaults and the upgrade cost is
                // reset.
                txt_Vida_Carta.text = "0";
                txt_Dano_Carta.text = "0";
                txt_Nivel_Carta.text = "LVL 1";
                txt_Xp.text = "0/100";
                barra_xp.maxValue = 100;
                barra_xp.value = 0;
                txt_Xp_Extra.text = string.Empty;
                custo_upgrade = 0;
                txt_custo_upgrade.text = "0";
                txt_Vida_Carta_Nova.text = "0";
                txt_Dano_Carta_Nova.text = "0";
                txt_Vida_Carta_Nova.color = Color.white;
                txt_Dano_Carta_Nova.color = Color.white;
            }
        }
    }

    public void AtualizarTextosEnchant()
    {
        if (panel_enchant.activeSelf)
        {
            if (scroll_enchant.cartas_ui.Count > 0)
            {
                Carta carta_atual = scroll_enchant.cartas_ui[0].carta;
                txt_Vida_Enchant.text = carta_atual.Vida + "";
                txt_Dano_Enchant.text = carta_atual.Dano + "";

                // The next enchant is previewed on a new Carta with Upgrades raised by one, so the
                // real card does not change.
                Carta carta_update = new Carta(carta_atual);
                carta_update.Upgrades++;
                carta_update = Carta.CalcularStatsCarta(carta_update);

                // Both costs come from the card's current state, before the enchant.
                custo_enchant = Carta.CalcularCustoEnchant(carta_atual);
                custo_pedras = Carta.CalcularCustoPedras(carta_atual);
                i_elemento_enchant = (int)carta_atual.Elemento;

                // The owned stone count turns red when it is below the cost, and the whole text is
                // white when there are enough stones.
                if (Conta.conta.Pedras[i_elemento_enchant] >= custo_pedras)
                {
                    txt_custo_pedras.text = "<color=#ffffffff>" + Conta.conta.Pedras[i_elemento_enchant] + "/" + custo_pedras + "</color>";
                }
                else
                {
                    txt_custo_pedras.text = "<color=#ff0000ff>" + Conta.conta.Pedras[i_elemento_enchant] + "</color>" + "/" + custo_pedras;
                }
                txt_custo_enchant.text = custo_enchant + "";

                img_Pedra.enabled = true;
                // The stone icon is looked up by the key pedra_ followed by the card's element
                // name.
                img_Pedra.sprite = Lista_Itens_Script.itens["pedra_" + carta_atual.Elemento].LoadIcone();

                txt_Vida_Enchant_Novo.text = carta_update.Vida + "";
                txt_Dano_Enchant_Novo.text = carta_update.Dano + "";
                txt_Valor_Enchant.text = carta_atual.Upgrades + "";
                txt_Valor_Enchant_Novo.text = carta_update.Upgrades + "";

                if (carta_update.Vida > carta_atual.Vida)
                {
                    txt_Vida_Enchant_Novo.color = Color.green;
                }
                else
                {
                    txt_Vida_Enchant_Novo.color = Color.white;
                }
                if (carta_update.Dano > carta_atual.Dano)
                {
                    txt_Dano_Enchant_Novo.color = Color.green;
                }
                else
                {
                    txt_Dano_Enchant_Novo.color = Color.white;
                }
            }
            else
            {
                txt_Vida_Enchant.text = "0";
                txt_Dano_Enchant.text = "0";
                txt_Valor_Enchant.text = "0";
                custo_enchant = custo_pedras = 0;
                txt_custo_enchant.text = "0";
                txt_custo_pedras.text = string.Empty;
                txt_Vida_Enchant_Novo.text = "0";
                txt_Dano_Enchant_Novo.text = "0";
                txt_Valor_Enchant_Novo.text = "0";
                txt_Vida_Enchant_Novo.color = Color.white;
                txt_Dano_Enchant_Novo.color = Color.white;
                img_Pedra.enabled = false;
            }
        }
    }

    //Clear Deck
    public void Clear()
    {
        Som.som.cancel.Play();
        // The i--, i++ pair leaves i at 0, so each pass moves the first deck card, and the loop
        // ends when MudarCartaParaInventory has removed every card from scroll_deck.
        for (int i = 0; i < scroll_deck.cartas_ui.Count; i--, i++)
        {
            MudarCartaParaInventory(scroll_deck.cartas_ui[i], false, false);
        }
    }

    public void ClearUpgradeMonte(bool instant)
    {
        // The loop keeps taking index 0, because each MudarCarta call removes that card from the
        // pile scroll, which also subtracts its XP and cost.
        for (int i = 0; i < scroll_upgrade_monte.cartas_ui.Count; i--, i++)
        {
            MudarCarta(scroll_upgrade_monte, scroll_inventory, "inventory", scroll_upgrade_monte.cartas_ui[i], instant);
        }
    }

    public void MostrarDeckNoInventory()
    {
        // Same index-0 pattern as in Clear, but temp is true, so the cards only change scroll and
        // stay in the deck list.
        for (int i = 0; i < scroll_deck.cartas_ui.Count; i--, i++)
        {
            MudarCartaParaInventory(scroll_deck.cartas_ui[i], true, true);
        }
    }

    public void MostrarDeckDoInventory()
    {
        // Only cards whose origem is deck return, so inventory cards stay where they are.
        for (int i = 0; i < scroll_inventory.cartas_ui.Count; i++)
        {
            if (scroll_inventory.cartas_ui[i].origem == "deck")
            {
                MudarCartaParaDeck(scroll_inventory.cartas_ui[i], true, true);
                // The moved card has left the list, so i steps back to read the card that shifted
                // into its place. Atualizar re-sorts with a stable OrderBy on a list already
                // sorted by the same key, so the order of the remaining cards is kept.
                i--;
            }
        }
    }

    //Organiza a lista da melhor forma para ser mostrada
    public List<Carta_UI_Visual> OrdenarListaCartas(List<Carta_UI_Visual> lista)
    {
        // The default order is descending, because Filtro_ascendente starts as false.
        if (Filtro_ascendente == false)
        {
            if (Filtro_tipo == "power")
            {
                return lista.OrderByDescending(c => c.carta.CalcularForcaCarta(c.carta)).ToList();
            }
            else if (Filtro_tipo == "vida")
            {
                return lista.OrderByDescending(c => c.carta.Vida).ToList();
            }
            else if (Filtro_tipo == "dano")
            {
                return lista.OrderByDescending(c => c.carta.Dano).ToList();
            }
            else if (Filtro_tipo == "estrelas")
            {
                return lista.OrderByDescending(c => c.carta.Estrelas).ToList();
            }
            else if (Filtro_tipo == "nivel")
            {
                return lista.OrderByDescending(c => c.carta.Nivel).ToList();
            }
            //Upgrades/Enchantments
            else if (Filtro_tipo == "enchant")
            {
                return lista.OrderByDescending(c => c.carta.Upgrades).ToList();
            }
            else if (Filtro_tipo == "nome")
            {
                return lista.OrderByDescending(c => c.carta.Nome).ToList();
            }

        }
        else
        {
            if (Filtro_tipo == "power")
            {
                return lista.OrderBy(c => c.carta.CalcularForcaCarta(c.carta)).ToList();
            }
            else if (Filtro_tipo == "vida")
            {
                return lista.OrderBy(c => c.carta.Vida).ToList();
            }
            else if (Filtro_tipo == "dano")
            {
                return lista.OrderBy(c => c.carta.Dano).ToList();
            }
            else if (Filtro_tipo == "estrelas")
            {
                return lista.OrderBy(c => c.carta.Estrelas).ToList();
            }
            else if (Filtro_tipo == "nivel")
            {
                return lista.OrderBy(c => c.carta.Nivel).ToList();
            }
            //Upgrades/Enchantments
            else if (Filtro_tipo == "enchant")
            {
                return lista.OrderBy(c => c.carta.Upgrades).ToList();
            }
            else if (Filtro_tipo == "nome")
            {
                return lista.OrderBy(c => c.carta.Nome).ToList();
            }
        }

        // Reached only for an unrecognised Filtro_tipo, which keeps the current order.
        return lista;
    }

    //Organiza a lista da melhor forma para ser mostrada
    public List<Carta_UI_Visual> FiltrarCartas(List<Carta_UI_Visual> lista)
    {
        foreach (Carta_UI_Visual c in lista)
        {
            // The element test runs first and sets filtrada for every card, so flags left over
            // from earlier filters are overwritten on each Atualizar.
            if (Filtro_elementos.Contains(true))
            {
                for (int i = 0; i < Filtro_elementos.Length; i++)
                {
                    // A card is hidden when its own element's flag is off. For example, with flags
                    // {true, false, false} a card of element 1 is hidden at i = 1, while an
                    // element-0 card goes through every index and stays shown.
                    if (Filtro_elementos[i] == false && (int)c.carta.Elemento == i)
                    {
                        c.filtrada = true;
                        break;
                    }
                    else
                    {
                        c.filtrada = false;
                    }
                }
            }
            else
            {
                c.filtrada = false;
            }

            // The star filter is checked only for cards that passed the element filter, so both
            // filters must allow a card.
            if (c.filtrada == false)
            {
                if (Filtro_estrelas.Contains(true))
                {
                    for (int i = 0; i < Filtro_estrelas.Length; i++)
                    {
                        // Index i matches cards with i + 1 stars, so a card whose star count falls
                        // outside one to five is never hidden by this test.
                        if (Filtro_estrelas[i] == false && c.carta.Estrelas == i + 1)
                        {
                            c.filtrada = true;
                            break;
                        }
                        else
                        {
                            c.filtrada = false;
                        }
                    }
                }
                else
                {
                    c.filtrada = false;
                }
            }
        }
        return lista;
    }

    public List<Carta_UI_Visual> FiltrarCartasEssence(List<Carta_UI_Visual> lista, bool filtrar)
    {

        foreach (Carta_UI_Visual carta in lista)
        {
            // This filter only hides essence cards when filtrar is true; any other card keeps the
            // flag it already has.
            if (carta.carta.Tipo == TipoCarta.Essence)
            {
                carta.filtrada = filtrar;
            }
        }
        return lista;
    }

    public List<Carta_UI_Visual> FiltrarCartasFusao(List<Carta_UI_Visual> lista, bool filtrar)
    {
        foreach (Carta_UI_Visual carta in lista)
        {
            // Hides cards for which Lista_Cartas.GetFusoes returns an empty list, so only cards
            // that can start a fusion stay visible.
            if (Lista_Cartas.GetFusoes(carta.carta).Count <= 0)
            {
                carta.filtrada = filtrar;
            }
        }
        return lista;
    }

    //muda as cartas entre os scrolls de inventory, deck e upgrades
    public void MudarCartaParaInventory(Carta_UI_Visual carta, bool instant, bool temp)
    {
        // With temp set, only the UI moves and the card stays in the deck list. With temp clear,
        // the deck, the inventory, the origem and the card's deck flag all change together.
        if (!temp)
        {
            deck.RemoverCarta(carta.carta);
            inventory.Add(carta.carta);
            carta.SetOrigem("inventory");

            carta.carta.deck = false;
            carta.AtualizarTextos();
        }
        // The card leaves scroll_deck here, which is what ends the index-0 loops in Clear and
        // MudarCartaParaDeck callers.
        scroll_deck.cartas_ui.Remove(carta);
        scroll_inventory.cartas_ui.Add(carta);
        CartaSetParent(carta, scroll_inventory, "inventory");

        Atualizar(instant);
    }

    public void MudarCartaParaDeck(Carta_UI_Visual carta, bool instant, bool temp)
    {
        if (!temp)
        {
            inventory.Remove(carta.carta);
            deck.AdicionarCarta(carta.carta);
            carta.SetOrigem("deck");

            carta.carta.deck = true;
            carta.AtualizarTextos();
        }
        // Deck cards are never drawn as hidden, so any filter flag is cleared when the card joins
        // the deck.
        carta.filtrada = false;
        scroll_inventory.cartas_ui.Remove(carta);
        scroll_deck.cartas_ui.Add(carta);
        CartaSetParent(carta, scroll_deck, "deck");

        Atualizar(instant);
    }

    public void MudarCarta(Scroll_Cartas scroll_origem, Scroll_Cartas scroll_destino, string tipo, Carta_UI_Visual carta, bool instant)
    {
        //Upgrades
        if (tipo == "upgradeMonte")
        {
            // Entering the pile adds the card's XP and cost. The quarter bonus applies only if an
            // upgrade card already exists with the same element.
            xp_temp += Carta.CalcularUpgradeXP(carta.carta);
            if (carta_upgrade != null && carta_upgrade.carta.Elemento == carta.carta.Elemento)
            {
                xp_bonus_temp += Carta.CalcularUpgradeXP(carta.carta) / 4;
            }
            custo_upgrade += Carta.CalcularCustoUpgrade(carta.carta);
        }
        // Leaving the pile reverses the same amounts, so adding and then removing a card brings
        // the totals back to where they were.
        if (scroll_origem == scroll_upgrade_monte)
        {
            xp_temp -= Carta.CalcularUpgradeXP(carta.carta);
            if (carta_upgrade != null && carta_upgrade.carta.Elemento == carta.carta.Elemento)
            {
                xp_bonus_temp -= Carta.CalcularUpgradeXP(carta.carta) / 4;
            }
            custo_upgrade -= Carta.CalcularCustoUpgrade(carta.carta);
        }
        // A new upgrade card first sends the old one back. That recursive call clears
        // carta_upgrade and empties the pile, and only then is the new card stored.
        if (tipo == "upgrade")
        {
            if (carta_upgrade != null)
            {
                MudarCarta(scroll_upgrade_carta, scroll_inventory, "inventory", carta_upgrade, false);
            }
            carta_upgrade = carta;
            // The bonus is reset because the pile has just been emptied through the old card's
            // return, and any remaining bonus was figured against the old element.
            xp_bonus_temp = 0;
        }
        // When the upgrade card leaves its slot, the pile is returned as well, since its XP has no
        // target any more.
        if (scroll_origem == scroll_upgrade_carta)
        {
            carta_upgrade = null;
            if (scroll_upgrade_monte.cartas_ui.Count > 0)
            {
                ClearUpgradeMonte(instant);
            }
        }

        //Fusions
        if (tipo == "fusion1")
        {
            // Placing a first fusion card sends back the current first and second cards, clears
            // the result, and removes the old fusion filter before a new one is loaded.
            if (scroll_fusion1.cartas_ui.Count > 0)
            {
                MudarCarta(scroll_fusion1, scroll_inventory, "inventory", scroll_fusion1.cartas_ui[0], instant);
            }
            // In the recursive call for the second card, the origin is scroll_fusion2, so
            // LimparFusion3 runs there too; the explicit call here also covers the case where the
            // first slot was empty.
            if (scroll_fusion2.cartas_ui.Count > 0)
            {
                MudarCarta(scroll_fusion2, scroll_inventory, "inventory", scroll_fusion2.cartas_ui[0], instant);
                LimparFusion3();
            }
            LimparFiltroFusao();

        }
        if (tipo == "fusion2")
        {
            if (scroll_fusion2.cartas_ui.Count > 0)
            {
                MudarCarta(scroll_fusion2, scroll_inventory, "inventory", scroll_fusion2.cartas_ui[0], instant);
            }
        }

        if (scroll_origem == scroll_fusion1 || scroll_origem == scroll_fusion2)
        {
            // Taking the first card back to the inventory also returns the second card, because a
            // second card is only valid as a partner of the first.
            if (scroll_origem == scroll_fusion1 && tipo == "inventory")
            {
                if (scroll_fusion2.cartas_ui.Count > 0)
                {
                    MudarCarta(scroll_fusion2, scroll_inventory, "inventory", scroll_fusion2.cartas_ui[0], instant);
                }
                LimparFiltroFusao();
            }
            // Any change to either fusion slot invalidates the shown result and its cost.
            LimparFusion3();
        }

        //Enchant
        if (tipo == "enchant")
        {
            // The enchant slot holds one card, so the current card is sent back before the new one
            // takes its place.
            if (scroll_enchant.cartas_ui.Count > 0)
            {
                MudarCarta(scroll_enchant, scroll_inventory, "inventory", scroll_enchant.cartas_ui[0], instant);
            }
        }

        //Mover a Carta
        scroll_destino.cartas_ui.Add(carta);
        // Adding before removing keeps the card in at least one list while it moves, and
        // CartaSetParent then reparents it under the destination scroll.
        scroll_origem.cartas_ui.Remove(carta);
        CartaSetParent(carta, scroll_destino, tipo);

        //Set Fusion3 depois de atualizar a posição da nova carta.
        if (tipo == "fusion1" || tipo == "fusion2")
        {

            // The result is computed only after the new card sits in its slot, since SetFusion3
            // reads index 0 of both fusion scrolls.
            if (scroll_fusion1.cartas_ui.Count > 0 && scroll_fusion2.cartas_ui.Count > 0)
            {
                SetFusion3();
            }
            else if (scroll_fusion1.cartas_ui.Count > 0)
            {
                // With only the first slot filled, the available fusions are loaded so that
                // Atualizar can hide inventory cards that do not fit.
                fusoes = Lista_Cartas.GetFusoes(scroll_fusion1.cartas_ui[0].carta);
            }
        }

        Atualizar(instant);
    }

    public void SetFusion3()
    {
        LimparFusion3();

        List<Carta> cartasf3 = new List<Carta>();
        // An empty or null result leaves scroll_fusion3 empty and custo_fusion at 0 from
        // LimparFusion3, so Fuse refuses to run.
        string resultado_fusao = Lista_Cartas.GetResultadoFusao(scroll_fusion1.cartas_ui[0].carta, scroll_fusion2.cartas_ui[0].carta);
        if (!string.IsNullOrEmpty(resultado_fusao))
        {
            Carta carta_resultado = new Carta(Lista_Cartas.GetCartaPorNome(resultado_fusao));
            cartasf3.Add(carta_resultado);
            // The cost is the sum of both cards' power, multiplied by the result's stars. For
            // example, powers 40 and 60 with a 3-star result cost (40 + 60) * 3 = 300 gold.
            custo_fusion = (scroll_fusion1.cartas_ui[0].carta.CalcularForcaCarta(scroll_fusion1.cartas_ui[0].carta) + scroll_fusion2.cartas_ui[0].carta.CalcularForcaCarta(scroll_fusion2.cartas_ui[0].carta)) * carta_resultado.Estrelas;
            txt_custo_fusion.text = custo_fusion + "";
            scroll_fusion3.SetCartas(cartasf3, "fusion3");
        }
    }

    public List<Carta_UI_Visual> FiltrarFusao(List<Carta_UI_Visual> cartas)
    {
        // fusoes is rebuilt on every call from the first slot, and set to null when that slot is
        // empty.
        if (scroll_fusion1.cartas_ui.Count > 0)
        {
            if (scroll_fusion1.cartas_ui[0] != null)
            {
                fusoes = Lista_Cartas.GetFusoes(scroll_fusion1.cartas_ui[0].carta);
            }
            else
            {
                fusoes = null;
            }
        }
        else
        {
            fusoes = null;
        }
        if (fusoes != null && fusoes.Count > 0)
        {
            foreach (Carta_UI_Visual carta in cartas)
            {
                // A matching card keeps the filter state it had from earlier filters, and a card
                // matching none of the fusions is hidden.
                bool preFiltrada = carta.filtrada;
                bool filtrar = false;

                foreach (Fusion f in fusoes)
                {
                    // The test compares the card's Descricao with the fusion's Nome2. Once a match
                    // sets filtrar, later mismatches no longer hide the card, and a match found
                    // after mismatches restores the earlier state.
                    if (carta.carta.Descricao == f.Nome2)
                    {
                        filtrar = true;
                        carta.filtrada = preFiltrada;
                    }
                    else if (!filtrar)
                    {
                        // Without this, a card that fits none of the fusions would stay visible as
                        // a possible second card.
                        carta.filtrada = true;
                    }
                }
            }
        }

        return cartas;
    }

    public void LimparFiltroFusao()
    {
        // Unhides every inventory card that the current fusions matched, then clears the list so
        // FiltrarFusao has nothing to apply.
        if (fusoes != null && fusoes.Count > 0)
        {
            foreach (var fusion in fusoes)
            {
                foreach (Carta_UI_Visual card in scroll_inventory.cartas_ui.FindAll(card => card.carta.Descricao == fusion.Nome2))
                {
                    card.filtrada = false;
                }
            }
            fusoes.Clear();
        }
    }

    public void Fuse()
    {
        // A zero cost means no valid result is shown, so there is nothing to fuse.
        if (custo_fusion > 0)
        {
            if (Conta.conta.Gold >= custo_fusion)
            {
                Som.som.confirm.Play();
                Conta.conta.Gold -= custo_fusion;
                // Each slot's card reference is read before that slot is cleared.
                Carta_UI_Visual carta1 = scroll_fusion1.cartas_ui[0];
                scroll_fusion1.LimparCartas();
                Carta_UI_Visual carta2 = scroll_fusion2.cartas_ui[0];
                scroll_fusion2.LimparCartas();
                Carta_UI_Visual carta3 = scroll_fusion3.cartas_ui[0];
                // The result goes into the inventory list and the collection before its UI moves
                // to the inventory scroll.
                inventory.Add(carta3.carta);
                Conta.conta.TesteAdicionarColection(carta3.carta.ID);
                MudarCarta(scroll_fusion3, scroll_inventory, "inventory", carta3, false);

                // Both source cards are removed from the local lists and from the account, and
                // their UI objects are destroyed.
                RemoverCarta(carta1);
                RemoverCarta(carta2);

                custo_fusion = 0;
                txt_custo_fusion.text = custo_fusion + "";

                AtualizarTextos();
                Conta.conta.panel_conta_ui.AtualizarTextos();
                // The gold change is saved to the server, then Confirmar sends the new deck and
                // inventory.
                Conta.conta.SetContaServer();
                Confirmar();
            }
            else
            {
                UI_Manager.ui_manager.SetPainelNotEnough("gold");
            }
        }
    }

    public void RemoverCarta(Carta_UI_Visual carta)
    {
        // Moving the card to the inventory scroll first runs the side effects tied to its old
        // slot, such as subtracting pile XP or clearing fusion state.
        MudarCarta(carta.scroll, scroll_inventory, "inventory", carta, true);
        // origem tells which lists hold the card, the inventory lists or the deck lists, and it is
        // removed from both the local copy and the account.
        if (carta.origem == "inventory")
        {
            inventory.Remove(carta.carta);
            Conta.conta.Inventory.Remove(carta.carta);
        }
        else
        {
            deck.RemoverCarta(carta.carta);
            Conta.conta.Jogador.deck.RemoverCarta(carta.carta);
        }
        carta.scroll.cartas_ui.Remove(carta);
        // The whole card object under rect is destroyed after it leaves its scroll list, so no
        // scroll keeps a reference to it.
        Destroy(carta.rect.gameObject);

        Atualizar(false); //Atualizar deck, custo de fusion e o XP do bonus
    }

    public void LimparFusion3()
    {
        // Clears both the result card and its cost, so Fuse stays blocked until SetFusion3 finds a
        // new result.
        scroll_fusion3.LimparCartas();
        custo_fusion = 0;
        txt_custo_fusion.text = custo_fusion + "";
    }

    //Faz a organização dos conteiners das cartas
    public void CartaSetParent(Carta_UI_Visual carta, Scroll_Cartas scroll, string tipo)
    {
        // The comment says parent_temp holds the target for transitions; the card's type and
        // scroll are updated to match the new scroll.
        carta.parent_temp = scroll.pos_cartas.transform;//Guarda onde o objeto está temporariamente para transições;

        carta.SetTipo(tipo);
        carta.scroll = scroll;

        // Passing true keeps the card's world position while reparenting, so its new position is
        // left to the scroll's AtualizarPosicoes.
        carta.rect.transform.SetParent(carta.parent_temp, true);
    }

    public void Atualizar(bool instant)
    {
        // Sorting comes first. FiltrarCartas then resets the flag of every card, and each filter
        // after it can only hide more cards.
        scroll_inventory.cartas_ui = OrdenarListaCartas(scroll_inventory.cartas_ui);
        scroll_inventory.cartas_ui = FiltrarCartas(scroll_inventory.cartas_ui);
        // FiltrarFusao reads the first fusion slot on every call, so the partner filter follows
        // that slot in any panel.
        scroll_inventory.cartas_ui = FiltrarFusao(scroll_inventory.cartas_ui);
        if (tipo == "deck")
        {
            scroll_deck.cartas_ui = OrdenarListaCartas(scroll_deck.cartas_ui);
        }

        // Essence cards are shown only in the upgrade panel, presumably as pile material.
        if (tipo != "upgrade")
        {
            scroll_inventory.cartas_ui = FiltrarCartasEssence(scroll_inventory.cartas_ui, true);
        }

        // In the fusion panel, cards that have no fusion are hidden as well.
        if (tipo == "fusion")
        {
            scroll_inventory.cartas_ui = FiltrarCartasFusao(scroll_inventory.cartas_ui, true);
        }

        // Every scroll is repositioned, because a single move can change several of them at once,
        // as a fusion card returning also returns its partner.
        scroll_inventory.AtualizarPosicoes(instant);
        scroll_deck.AtualizarPosicoes(instant);
        scroll_upgrade_carta.AtualizarPosicoes(instant);
        scroll_upgrade_monte.AtualizarPosicoes(instant);
        scroll_fusion1.AtualizarPosicoes(instant);
        scroll_fusion2.AtualizarPosicoes(instant);
        scroll_fusion3.AtualizarPosicoes(instant);
        scroll_enchant.AtualizarPosicoes(instant);
        // The text methods run last so that the counts and costs reflect the final filter flags;
        // each one checks whether its own panel is active.
        AtualizarTextos();//Atualiza os textos do menu
        AtualizarTextosUpgrade();//Atualiza os textos da tela de Upgrade
        AtualizarTextosEnchant();
    }


    public void MudarCartaParaDeck()
    {

    }

    public void Train()
    {
        Train(false);
    }

    public void Train(bool confirmado)
    {
        // Deck cards in the pile open a confirmation panel first, and calling Train(true) skips
        // this check.
        if (!confirmado && scroll_upgrade_monte.cartas_ui.Exists(c => c.origem == "deck"))
        {
            UI_Manager.ui_manager.AbrirPainelCartasDeckTrain();
            return;
        }
        // An empty pile means xp_temp is 0, and then nothing is spent.
        if (xp_temp > 0)
        {
            if (Conta.conta.Gold >= custo_upgrade)
            {
                Som.som.confirm.Play();
                Conta.conta.Gold -= custo_upgrade;
                // The real card receives the same base and bonus XP that the preview showed, and
                // its stats are then recomputed.
                carta_upgrade.carta = Carta.CalcularNivelXpCartaTemp(carta_upgrade.carta, xp_temp + xp_bonus_temp);
                carta_upgrade.carta = Carta.CalcularStatsCarta(carta_upgrade.carta);
                carta_upgrade.AtualizarTextos();
                // Each pass takes index 0 of the pile, because the card is removed from the pile
                // before RemoverCarta destroys it.
                for (int i = 0; i < scroll_upgrade_monte.cartas_ui.Count; i--, i++)
                {
                    Carta_UI_Visual carta_ui = scroll_upgrade_monte.cartas_ui[i];
                    scroll_upgrade_monte.cartas_ui.Remove(carta_ui);
                    RemoverCarta(carta_ui);
                    // RemoverCarta subtracts each card's XP and cost again through MudarCarta, so
                    // the totals are zeroed on every pass to keep them from going negative.
                    xp_temp = 0;
                    custo_upgrade = 0;
                    xp_bonus_temp = 0;
                }
                Conta.conta.panel_conta_ui.AtualizarTextos();
                Conta.conta.SetContaServer();
                Confirmar();
                Atualizar(false);
            }
            else
            {
                UI_Manager.ui_manager.SetPainelNotEnough("gold");
            }

        }
    }

    public void EnchantCard()
    {
        // With no card in the slot, both costs are 0 and there is nothing to enchant, so the
        // method returns right away.
        if (scroll_enchant.cartas_ui.Count == 0)
            return;
        // Gold is checked before stones, so a player short of both is told about gold.
        if (Conta.conta.Gold >= custo_enchant)
        {
            if (Conta.conta.Pedras[i_elemento_enchant] >= custo_pedras)
            {
                Som.som.confirm.Play();
                Conta.conta.Gold -= custo_enchant;
                Conta.conta.Pedras[i_elemento_enchant] -= custo_pedras;
                // The real card gets the extra upgrade, and its stats are recomputed from it.
                scroll_enchant.cartas_ui[0].carta.Upgrades++;
                scroll_enchant.cartas_ui[0].carta = Carta.CalcularStatsCarta(scroll_enchant.cartas_ui[0].carta);
                scroll_enchant.cartas_ui[0].AtualizarTextos();
                // Atualizar recomputes the enchant costs from the upgraded card, so the next
                // enchant shows its own price.
                Atualizar(true);
                Conta.conta.panel_conta_ui.AtualizarTextos();
                Conta.conta.SetContaServer();
                Confirmar();
            }
            else
            {
                UI_Manager.ui_manager.SetPainelNotEnough("pedra" + i_elemento_enchant);
            }
        }
        else
        {
            UI_Manager.ui_manager.SetPainelNotEnough("gold");
        }
    }

    public void Confirmar()
    {
        // The account takes the working lists as its own, and then both are sent to the server.
        Conta.conta.Jogador.deck.deck = deck.deck;
        Conta.conta.Inventory = inventory;
        Conta.conta.SetDeckInventoryServer();
        Som.som.confirm.Play();
    }
}
