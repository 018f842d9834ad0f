/*
 * Holds achievement data and shows one achievement as a row with progress and a collect button.
 * Achievement.rank is 1-based and picks the current tier in req and rewards.
 * PanelAchievement.SetPainel renders that tier. Collect hands out the tier's reward, advances the
 * rank, refreshes the lists and passes Gravar to the new-item panel as its callback. Gravar saves
 * the account and inventory and redraws the achievements.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

public class Achievement
{
    public int id;
    public int order;
    public string nome;
    public string desc;
    public int collected, rank, valor, niveis;
    public string sprite;
    public Sprite icone;
    /// <summary>
    /// Holds the requirement for each tier, read at index rank - 1.
    /// </summary>
    public int[] req;
    public List<ItemQuantidade> rewards;

    public bool completo;
    public bool ready_colect;

    public Tipo_Achieve tipo;

    public Achievement(int id, int order, Tipo_Achieve tipo, string nome, string desc, string sprite, int niveis, int[] req, List<ItemQuantidade> rewards)
    {
        this.id = id;
        this.order = order;
        this.tipo = tipo;
        this.nome = nome;
        this.desc = desc;
        this.sprite = sprite;
        this.req = req;
        this.rewards = rewards;
        this.niveis = niveis;
        // Every achievement starts at tier 1 with nothing collected.
        rank = 1;
        collected = 0;
    }

    public Sprite LoadSprite()
    {
        return Resources.Load<Sprite>("Achievements/" + sprite);
    }
}

public class PanelAchievement : MonoBehaviour
{
    public Achievement achieve;
    public Item_UI item_reward;
    public Text txt_nome, txt_desc, txt_req;
    public Button btn_collect;
    public Image img_icone, img_barra;
    public GameObject txt_completo;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    public void SetPainel(Achievement achieve)
    {
        this.achieve = achieve;

        // The localization key is the name with spaces removed, e.g. "Win Games" gives
        // "achieve_WinGames_Title". The title ends with collected over niveis.
        txt_nome.text = "<color=#FFEF99FF>" + Lingua.lingua.GetString("achieve_" + achieve.nome.Replace(" ", string.Empty) + "_Title", achieve.nome) + "</color> <color=#ACEDFFFF>" + achieve.collected + "/" + achieve.niveis + "</color>";
        // The localized text overwrites achieve.desc, so later reads get the translated string.
        achieve.desc = Lingua.lingua.GetString("achieve_" + achieve.nome.Replace(" ", string.Empty) + "_Desc", achieve.desc);

        // Outside the twelve zone types, "€" in the description becomes the tier's requirement.
        // For zone types it becomes a difficulty name for ranks 1 to 3.
        if (achieve.tipo != Tipo_Achieve.Zona1 && achieve.tipo != Tipo_Achieve.Zona2 && achieve.tipo != Tipo_Achieve.Zona3 && achieve.tipo != Tipo_Achieve.Zona4 &&
            achieve.tipo != Tipo_Achieve.Zona5 && achieve.tipo != Tipo_Achieve.Zona6 && achieve.tipo != Tipo_Achieve.Zona7 && achieve.tipo != Tipo_Achieve.Zona8 &&
            achieve.tipo != Tipo_Achieve.Zona9 && achieve.tipo != Tipo_Achieve.Zona10 && achieve.tipo != Tipo_Achieve.Zona11 && achieve.tipo != Tipo_Achieve.Zona12)
        {
            txt_desc.text = achieve.desc.Replace("€", achieve.req[achieve.rank - 1].ToString());
        }
        else
        {
            if (achieve.rank == 1)
            {
                txt_desc.text = achieve.desc.Replace("€", Lingua.lingua.GetString("normal", "Normal"));
            }
            if (achieve.rank == 2)
            {
                txt_desc.text = achieve.desc.Replace("€", Lingua.lingua.GetString("hard", "Hard"));
            }
            if (achieve.rank == 3)
            {
                txt_desc.text = achieve.desc.Replace("€", Lingua.lingua.GetString("extreme", "Extreme"));
            }
        }
            
        txt_req.text = achieve.valor + "/" + achieve.req[achieve.rank - 1];
        // Example: valor 3 with a requirement of 10 fills the bar to 0.3.
        img_barra.fillAmount = (float)achieve.valor / (float)achieve.req[achieve.rank - 1];
        img_icone.sprite = achieve.LoadSprite();

        if (!achieve.ready_colect)
            btn_collect.image.sprite = UI_Manager.ui_manager.btn_cinza;
        else
            btn_collect.image.sprite = UI_Manager.ui_manager.btn_amarelo;

        // A completed achievement swaps the collect button for the completed label.
        if (achieve.completo)
        {
            btn_collect.gameObject.SetActive(false);
            txt_completo.SetActive(true);
        }

        item_reward.SetItem(achieve.rewards[achieve.rank - 1], true);
    }

    public void Collect()
    {
        if (achieve.ready_colect)
        {
            // Collecting needs a free inventory slot. With a full inventory the full-inventory
            // panel opens and no achievement state changes.
            if (Conta.conta.Inventory.Count < Conta.conta.InventoryMax)
            {
                achieve.collected++;
                achieve.ready_colect = false;
                Conta.conta.achieves_colect[achieve.id]++;

                ItemQuantidade[] itemQ = new ItemQuantidade[1];
                // The reward is read before rank++, so the player gets the tier just finished, not
                // the next one.
                itemQ[0] = achieve.rewards[achieve.rank - 1];

                UI_Manager.ui_manager.SetPainelNewItem(itemQ, true, false, 0, Gravar);

                achieve.rank++;
                // The lists are refreshed after the rank moves, so readiness and text reflect the
                // new tier.
                Lista_Achievements.lista_achieves.AtualizarAchieves();
                Achievements.achieves.AtualizarTexto();
            }

            else
            {
                UI_Manager.ui_manager.SetPainelInventoryFull();
            }
        }
    }

    public void Gravar()
    {
        Conta.conta.SetContaServer();
        Conta.conta.SetDeckInventoryServer();
        Achievements.achieves.SetPainel();
    }
}
