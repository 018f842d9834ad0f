/*
 * Drives the egg shop popup for one currency at a time. SetPainel picks the title, colour, egg
 * sprites and three button prices for the chosen currency, and switches the account header to show
 * that balance. A purchase goes through Comprar, where VerificarCurrency deducts the cost or shows
 * a not-enough panel. On success the eggs are rolled and shown, with AtualizarConta as the
 * callback that saves the account to the server. Fechar marks the panel closed and returns the
 * header to the Pvp balance.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Shop_Eggs_Panel : MonoBehaviour
{
    public Text txt_titulo;

    public Btn_Currency[] btns;

    public Sprite[] currency;

    public Sprite[] ovos;

    public Color[] cores;

    public Animator anim;

    public eggsRandomAnim[] eggs;

    public bool fechado;

    public Currency curr;

    /// <summary>
    /// Set in Awake, so the last instance to wake replaces any earlier one.
    /// </summary>
    public static Shop_Eggs_Panel shop_eggs;

    private void Awake()
    {
        Shop_Eggs_Panel.shop_eggs = this;
    }

    private void Update()
    {
    }

    public void Fechar()
    {
        this.fechado = true;
        Conta.conta.panel_conta_ui.currency = Currency.Pvp;
        Conta.conta.panel_conta_ui.AtualizarTextos();
        Conta.conta.panel_conta_ui.TestarScene();
        Conta.conta.panel_conta_ui.anim.Play("intro_contaTop", 0, 0f);
    }

    /// <summary>
    /// cores, ovos and currency are indexed by the currency's enum value, so each needs an entry
    /// for every value passed in here.
    /// </summary>
    public void SetPainel(Currency cur)
    {
        this.fechado = false;
        this.anim.Play("entrada_panel_eggs");
        this.curr = cur;
        Som.som.popup.Play();
        this.txt_titulo.color = this.cores[(int)this.curr];
        Conta.conta.panel_conta_ui.currency = this.curr;
        Conta.conta.panel_conta_ui.AtualizarTextos();
        Conta.conta.panel_conta_ui.TestarScene();
        Conta.conta.panel_conta_ui.anim.Play("intro_contaTop", 0, 0f);
        foreach (eggsRandomAnim egg in this.eggs)
        {
            egg.img.sprite = this.ovos[(int)this.curr];
            // Each egg starts its animation after a random 0–1 second delay, so the animations are
            // staggered.
            egg.Invoke("Anim", UnityEngine.Random.Range(0f, 1f));
        }
        // Gold replaces the title colour from cores with a fixed RGB (128, 202, 254), but the
        // buttons are still tinted with cores[Gold].
        if (cur == Currency.Gold)
        {
            this.txt_titulo.color = new Color32(0x80, 0xCA, 0xFE, 255);
        }
        // A currency outside these seven cases keeps the previous title text and button prices.
        switch (cur)
        {
            case Currency.Gold:
                this.txt_titulo.text = Lingua.lingua.GetString("holoEggs", "Holo Eggs");
                // The three prices go to btns[0], btns[1] and btns[2]. Comprar gives 1, 5 and 10
                // eggs for indices 0, 1 and 2.
                this.SetBtns(new int[]
                {
                    800,
                    3800,
                    7000
                }, this.cores[(int)this.curr], this.currency[(int)this.curr]);
                break;
            case Currency.Pvp:
                this.txt_titulo.text = Lingua.lingua.GetString("valorEggs", "Valor Eggs");
                this.SetBtns(new int[]
                {
                    30,
                    140,
                    250
                }, this.cores[(int)this.curr], this.currency[(int)this.curr]);
                break;
            case Currency.Gems:
                this.txt_titulo.text = Lingua.lingua.GetString("gemEggs", "Gem Eggs");
                this.SetBtns(new int[]
                {
                    30,
                    140,
                    250
                }, this.cores[(int)this.curr], this.currency[(int)this.curr]);
                break;
            case Currency.Fire:
                this.txt_titulo.text = Lingua.lingua.GetString("fireEggs", "Fire Eggs");
                this.SetBtns(new int[]
                {
                    10,
                    45,
                    80
                }, this.cores[(int)this.curr], this.currency[(int)this.curr]);
                break;
            case Currency.Water:
                this.txt_titulo.text = Lingua.lingua.GetString("waterEggs", "Water Eggs");
                this.SetBtns(new int[]
                {
                    10,
                    45,
                    80
                }, this.cores[(int)this.curr], this.currency[(int)this.curr]);
                break;
            case Currency.Nature:
                this.txt_titulo.text = Lingua.lingua.GetString("natureEggs", "Nature Eggs");
                this.SetBtns(new int[]
                {
                    10,
                    45,
                    80
                }, this.cores[(int)this.curr], this.currency[(int)this.curr]);
                break;
            case Currency.Dark:
                this.txt_titulo.text = Lingua.lingua.GetString("darkEggs", "Dark Eggs");
                this.SetBtns(new int[]
                {
                    10,
                    45,
                    80
                }, this.cores[(int)this.curr], this.currency[(int)this.curr]);
                break;
        }
    }

    /// <summary>
    /// Needs at least three buttons and three prices; only the first three of each are used.
    /// </summary>
    public void SetBtns(int[] custo, Color cor, Sprite currency)
    {
        for (int i = 0; i < 3; i++)
        {
            this.btns[i].SetBtn(currency, custo[i], cor);
        }
    }

    /// <summary>
    /// i picks the pack: 1 gives 5 eggs, 2 gives 10, and any other value gives 1. The amount
    /// deducted is the custo passed in, not a price looked up from SetBtns.
    /// </summary>
    public void Comprar(int i, int custo)
    {
        if (this.VerificarCurrency(custo))
        {
            Som.som.confirm.Play();
            List<ItemQuantidade> list = new List<ItemQuantidade>();
            int quantity = 1;
            if (i == 1)
            {
                quantity = 5;
            }
            else if (i == 2)
            {
                quantity = 10;
            }
            // The currency's enum value serves as the egg type both here and for the new item
            // panel.
            list.AddRange(Lista_Stages.lista_stages.GetItemsOvo((int)curr, quantity));
            UI_Manager.ui_manager.SetPainelNewItem(list.ToArray(), true, true, (int)curr, new UI_Manager.CallBack(AtualizarConta));
        }
    }

    /// <summary>
    /// Refreshes the header, then saves both the account balances and the deck/inventory to the
    /// server.
    /// </summary>
    public void AtualizarConta()
    {
        Conta.conta.panel_conta_ui.AtualizarTextos();
        Conta.conta.SetContaServer();
        Conta.conta.SetDeckInventoryServer();
    }

    /// <summary>
    /// Deducts as soon as the balance covers the cost, so a true result means the currency is
    /// already spent. Fire, Water and Nature use Pedras slots 0, 1 and 2, while Dark uses slot 5.
    /// The key passed to SetPainelNotEnough names the same slot. Any other currency returns false
    /// with no message.
    /// </summary>
    public bool VerificarCurrency(int custo)
    {
        switch (this.curr)
        {
            case Currency.Gold:
                if (Conta.conta.Gold >= custo)
                {
                    Conta.conta.Gold -= custo;
                    return true;
                }
                UI_Manager.ui_manager.SetPainelNotEnough("gold");
                return false;
            case Currency.Pvp:
                if (Conta.conta.PvpTokens >= custo)
                {
                    Conta.conta.PvpTokens -= custo;
                    return true;
                }
                UI_Manager.ui_manager.SetPainelNotEnough("pvpTokens");
                return false;
            case Currency.Gems:
                if (Conta.conta.Gems >= custo)
                {
                    Conta.conta.Gems -= custo;
                    return true;
                }
                UI_Manager.ui_manager.SetPainelNotEnough("gems");
                return false;
            case Currency.Fire:
                if (Conta.conta.Pedras[0] >= custo)
                {
                    Conta.conta.Pedras[0] -= custo;
                    return true;
                }
                UI_Manager.ui_manager.SetPainelNotEnough("pedra0");
                return false;
            case Currency.Water:
                if (Conta.conta.Pedras[1] >= custo)
                {
                    Conta.conta.Pedras[1] -= custo;
                    return true;
                }
                UI_Manager.ui_manager.SetPainelNotEnough("pedra1");
                return false;
            case Currency.Nature:
                if (Conta.conta.Pedras[2] >= custo)
                {
                    Conta.conta.Pedras[2] -= custo;
                    return true;
                }
                UI_Manager.ui_manager.SetPainelNotEnough("pedra2");
                return false;
            case Currency.Dark:
                if (Conta.conta.Pedras[5] >= custo)
                {
                    Conta.conta.Pedras[5] -= custo;
                    return true;
                }
                UI_Manager.ui_manager.SetPainelNotEnough("pedra5");
                return false;
        }
        return false;
    }
}
