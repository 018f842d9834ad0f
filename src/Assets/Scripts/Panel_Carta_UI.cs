/*
 * Shows one card's details in a popup with three tabs (spells, fusions and source), and
 * panel_ativo records the open one. SetPanelCarta fills the view: element colour, a lazily built
 * card visual, XP bar, power, spell and sell permission. It then opens the spells tab and prepares
 * the fusion panels. Fusion panels are pooled in fusions_Panel and reused across cards, and unused
 * ones are hidden. Selling goes through a confirm dialog and then VenderConfirm.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Panel_Carta_UI : Panel_Script
{
    public Spell_UI_Panel[] spells_UI_Panel;
    public List<Panel_Fusao_UI> fusions_Panel;

    public Carta_UI_Visual carta_UI;
    public Carta_UI_Visual carta_UI_original;
    public Transform carta_UI_pos;
    public Transform fusion_pos;
    public Text txt_nivel;
    public Text txt_xp;

    public Carta carta;

    public Text txt_NoSpells;
    public Text txt_NoFusions;
    public Text txt_source;
    public Text txt_power;
    public Text txt_titulo;

    public bool vender = true;
    public GameObject panel_botoes;
    public Text txt_Sell;

    public List<Fusion> fusions;

    public Image barra_xp;
    public Image img_gradiente;

    public GameObject panel_spells;
    public GameObject panel_fusions;
    public GameObject panel_source;
    public GameObject panel_ativo;

    public GameObject fusion_panel_prefab;

    public Button btn_spells;
    public Button btn_fusions;
    public Button btn_source;

    public RectTransform scroll_fusion_content;
    /// <summary>
    /// Content size before any fusion growth, cached the first time it is needed while its width is
    /// still zero.
    /// </summary>
    Vector2 scroll_fusion_content_tamanho_original;

    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
    }

    public void Spells()
    {
        txt_titulo.text = "Cardpedia";

        Som.som.popup.Play();
        FecharPainelAtivo();
        panel_spells.SetActive(true);
        // Each tab switch first closes the tab that panel_ativo names and re-enables its button.
        // The open tab's button is disabled so it can't be picked again.
        panel_ativo = panel_spells;
        btn_spells.interactable = false;
    }

    public void Fusions()
    {
        txt_titulo.text = Lingua.lingua.GetString("fusions", "Fusions");

        Som.som.popup.Play();
        FecharPainelAtivo();

        panel_fusions.SetActive(true);
        panel_ativo = panel_fusions;

        btn_fusions.interactable = false;
        MostrarFusions();
    }

    public void MostrarFusions()
    {

    }

    public void Source()
    {
        FecharPainelAtivo();
        panel_source.SetActive(true);
        panel_ativo = panel_source;

        btn_source.interactable = false;
    }

    public string tipo;

    public void Fechar()
    {
        // Closing from the fusions tab returns to spells instead of closing the popup.
        if (panel_ativo == panel_fusions)
        {
            Spells();
        }
        else
        {
            carta_UI.anim.CrossFade("idle", 0.3f);
            base.Fechar();

            // If the profile panel is still open underneath, time is paused again after closing.
            if (UI_Manager.ui_manager.panel_perfil.isActiveAndEnabled)
                Time.timeScale = 0;
        }
    }

    public void FecharPainelAtivo()
    {
        if (panel_ativo != null)
            print(panel_ativo.name);
        if (panel_ativo == panel_spells)
        {
            btn_spells.interactable = true;
            panel_spells.SetActive(false);
        }

        if (panel_ativo == panel_fusions)
        {
            btn_fusions.interactable = true;
            panel_fusions.SetActive(false);
        }

        if (panel_ativo == panel_source)
        {
            btn_source.interactable = true;
            panel_source.SetActive(false);
        }
    }

    public void SetPanelCarta(Carta carta, string origem)
    {
        this.carta = carta;

        img_gradiente.color = Elementos.elem.cor_elementos[(int)carta.Elemento];

        // The visual is built once and reused, and its Carta_UI component is destroyed so only the
        // display part remains.
        if (carta_UI == null)
        {
            GameObject carta_Visual = Instantiate(UI_Manager.ui_manager.carta_prefab);
            carta_Visual.transform.SetParent(carta_UI_pos, false);

            Carta_UI ui = carta_Visual.GetComponent<Carta_UI>();

            if (ui != null)
            {
                Destroy(ui);
            }

            carta_UI = carta_Visual.GetComponentInChildren<Carta_UI_Visual>();
        }

        carta_UI.SetCartaVisual(carta, true, false, tipo, origem, true);

        barra_xp.fillAmount = (float)carta.Xp / Carta.CalcularXpMax(carta);
        txt_xp.text = carta.Xp + "/" + Carta.CalcularXpMax(carta);

        // At the card's maximum level the bar is full and the text reads MAX, whatever the XP.
        if (carta.Nivel >= Carta.CalcularNivelMax(carta.Estrelas))
        {
            barra_xp.fillAmount = 1;
            txt_xp.text = "MAX";
        }

        // A positive boost is shown in green after the base power, e.g. "120 (+15)".
        if (carta.CalcularForcaBoost(carta) > 0)
        {
            txt_power.text = carta.CalcularForcaCarta(carta) + " <color=#00ff00>(+" + carta.CalcularForcaBoost(carta) + ")</color>";
        }
        else
        {
            txt_power.text = carta.CalcularForcaCarta(carta) + "";
        }

        if (carta.Spell != null)
        {
            spells_UI_Panel[0].transform.gameObject.SetActive(true);
            spells_UI_Panel[0].SetSpell(carta.Spell, carta);

            txt_NoSpells.gameObject.SetActive(false);
        }
        else
        {
            spells_UI_Panel[0].transform.gameObject.SetActive(false);
            txt_NoSpells.gameObject.SetActive(true);
        }

        // Selling is offered only for deck or inventory cards while the "Deck_Novo" scene is
        // loaded, and not when TestarUltimaCartaDeck reports the deck's last card. Without the
        // sell buttons, centrado is set.
        if (origem == "deck" || origem == "inventory")
        {
            if (Application.loadedLevelName == "Deck_Novo")
            {
                if (carta_UI.TestarUltimaCartaDeck())
                    vender = false;
                else
                    vender = true;
            }
            else
                vender = false;
        }
        else
        {
            vender = false;
        }

        if (!vender)
        {
            centrado = true;
            panel_botoes.SetActive(false);
        }
        else
        {
            centrado = false;
            panel_botoes.SetActive(true);
            txt_Sell.text = carta.CalcularGoldCarta(carta) + "";
        }

        // Every new card opens on the spells tab.
        Spells();

        if (Lista_Cartas.TestarCartaFusao(carta))
        {
            scroll_fusion_content.gameObject.SetActive(true);
            SetPaineisFusion();
            txt_NoFusions.gameObject.SetActive(false);
        }
        else
        {
            txt_NoFusions.gameObject.SetActive(true);
            txt_NoFusions.text = Lingua.lingua.GetString("noFusions", "This card doesn't have Fusions.");
            scroll_fusion_content.gameObject.SetActive(false);
        }
    }

    public void SetPaineisFusion()
    {
        fusions = Lista_Cartas.GetFusoes(carta);

        if (fusions_Panel == null)
            fusions_Panel = new List<Panel_Fusao_UI>();

        if (scroll_fusion_content_tamanho_original.x == 0)
            scroll_fusion_content_tamanho_original = scroll_fusion_content.sizeDelta;

        scroll_fusion_content.anchoredPosition = new Vector3(0, 0, 0);

        int posY = 0;

        // Extra content height: one fusion adds 0 and two add 90. From three on, each fusion past
        // the first adds 163, minus 90 overall, so three add 236 and four add 399.
        if (fusions.Count == 2)
            posY = 90;
        if (fusions.Count > 2)
            posY = ((163 * (fusions.Count - 1)) - 90);

        scroll_fusion_content.sizeDelta = new Vector2(scroll_fusion_content_tamanho_original.x, scroll_fusion_content_tamanho_original.y + posY);

        for (int i = 0; i < fusions.Count; i++)
        {
            // A panel is created only when the pool is shorter than the fusion list, each one 160
            // units below the last. So three fusions with one pooled panel create two.
            if (fusions_Panel.Count < (i + 1))
            {
                GameObject fusion_panel = Instantiate(fusion_panel_prefab);

                fusion_panel.transform.SetParent(fusion_pos, false);
                fusion_panel.GetComponent<RectTransform>().anchoredPosition = new Vector3(0, -10 + (i * -160), 0);

                Panel_Fusao_UI p = fusion_panel.GetComponent<Panel_Fusao_UI>();

                fusions_Panel.Add(p);
            }
        }

        TestarPaineisFusion();
    }

    public void TestarPaineisFusion()
    {
        for (int i = 0; i < fusions_Panel.Count; i++)
        {
            // Panels past the current fusion count are hidden: with 4 pooled and 2 fusions, the
            // last two are hidden.
            if (fusions.Count < (i + 1))
            {
                fusions_Panel[i].gameObject.SetActive(false);
            }
            else
            {
                fusions_Panel[i].gameObject.SetActive(true);
                fusions_Panel[i].SetFusion(fusions[i]);
            }
        }
    }

    public void VenderCarta()
    {
        UI_Manager.ui_manager.SetPainelConfirmSell(carta.CalcularGoldCarta(carta));
    }

    public void VenderConfirm()
    {
        // The sale uses carta_UI_original, not the popup's own visual. Spells runs first so that
        // Fechar closes the popup instead of going back from the fusions tab.
        Conta.conta.VenderCarta(carta_UI_original);

        Spells();
        Fechar();
    }
}
