/*
 * Runs the shop screen: it switches between egg, gold, gem, energy and deals tabs and slides a
 * selection marker under the chosen tab button. Start publishes the instance in the static `shop`,
 * makes the Shop scene active, layers the canvas just below the account panel and records the
 * content width, then draws the first panel. Tab methods and SetAberto only write `aberto`,
 * `aberto_egg` and `x_btn_selec`, then call AtualizarPaineis, which rebuilds every panel's
 * visibility, the content size and the button animations from those fields and starts LerpSelec.
 * Egg currency methods instead open `shop_eggs` for a Currency without refreshing the tabs, and
 * Fechar closes that panel before it leaves the shop.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Shop_Script : MonoBehaviour
{
    public Animator btn_eggs;
    public Animator btn_gold;
    public Animator btn_gems;
    public Animator btn_energy;
    public Animator btn_deals;

    public Image img_selec;
    public Button btn_back;
    public Canvas canvas;

    public GameObject Egg;
    public GameObject Egg_Sub;
    public GameObject Gold_Eggs;
    public GameObject Pvp_Eggs;
    public GameObject Gem_Eggs;
    public GameObject Gold_panel;
    public GameObject Gems_panel;
    public GameObject Energy_panel;
    public GameObject Deals_panel;

    public Animator panel_anim;


    /// <summary>
    /// Currently selected tab; AtualizarPaineis reads it to decide which panel is active.
    /// </summary>
    public Shop_Script.Aberto aberto;
    /// <summary>
    /// Egg subcategory within the Eggs tab; Nenhum means the top-level egg list with the back
    /// button hidden.
    /// </summary>
    public Shop_Script.Tipo_Eggs aberto_egg;
    public RectTransform content;
    /// <summary>
    /// Content width as laid out in the scene, captured in Start and restored at each refresh
    /// before a tab applies its own width.
    /// </summary>
    public float content_largura;

    public GameObject gem_sales;

    public Shop_Eggs_Panel shop_eggs;

    /// <summary>
    /// Static handle to the running shop, assigned in Start.
    /// </summary>
    public static Shop_Script shop;

    /// <summary>
    /// World-space x the selection image moves toward in LerpSelec.
    /// </summary>
    public float x_btn_selec;

    private void Start()
    {
        shop = this;


        // Makes Shop the active scene, so objects created from here on are placed in it.
        SceneManager.SetActiveScene(SceneManager.GetSceneByName("Shop"));

        Conta.conta.TestarLevel();

        Conta.conta.panel_conta_ui.TestarScene();

        // Uses the main camera and sorting order 500 so the account panel, set to 501 below, draws
        // on top of the shop.
        canvas.worldCamera = Camera.main;
        canvas.sortingOrder = 500;

        // Must be read before AtualizarPaineis, which overwrites content.sizeDelta for some tabs.
        content_largura = content.sizeDelta.x;

        Conta.conta.panel_conta_ui.gameObject.SetActive(true);
        Conta.conta.panel_conta_ui.canvas.sortingOrder = 501;

        // Initial marker target; AtualizarPaineis replaces it with the button of whatever tab
        // `aberto` selects.
        x_btn_selec = btn_deals.transform.position.x;

        AtualizarPaineis();

        Server_Script.server.Loading(false);

        // Gem sales show only above 100: a value of 150 shows them, exactly 100 hides them.
        if (UI_Manager.ui_manager.multi_gems > 100)
        {
            gem_sales.gameObject.SetActive(true);

        } else
        {
            gem_sales.gameObject.SetActive(false);
        }

    }

    // Update is called once per frame
    private void Update()
    {

    }
    /// <summary>
    /// Maps a tab name to `aberto` and redraws; "ovo" and any unrecognised string both open the
    /// top-level egg list.
    /// </summary>
    public void SetAberto(string tipo)
    {
        if (tipo == "ovo")
        {
            aberto = Shop_Script.Aberto.Eggs;
            aberto_egg = Shop_Script.Tipo_Eggs.Nenhum;
        }
        else if (tipo == "gold")
        {
            aberto = Shop_Script.Aberto.Gold;
        }
        else if (tipo == "gems")
        {
            aberto = Shop_Script.Aberto.Gems;
        }
        else if (tipo == "energy")
        {
            aberto = Shop_Script.Aberto.Energy;
        }
        else if (tipo == "deals")
        {
            aberto = Shop_Script.Aberto.Deals;
        }
        else
        {
            aberto = Shop_Script.Aberto.Eggs;
            aberto_egg = Shop_Script.Tipo_Eggs.Nenhum;
        }

        AtualizarPaineis();
    }

    public void AtualizarPaineis()
    {

        // Every refresh plays the popup sound and restarts the "entrar" animation from time 0.
        Som.som.popup.Play();

        panel_anim.Play("entrar");

        panel_anim.SetTime(0);

        // Hidden by default; only an egg subcategory turns it back on.
        btn_back.gameObject.SetActive(false);

        // Gold and Energy keep this original width; Eggs widens to 1700 and Gems and Deals narrow
        // to 1120 and reset scrolling to the origin.
        content.sizeDelta = new Vector2(content_largura, content.sizeDelta.y);

        // Each tab block both enables its own panel and disables it otherwise, so after the
        // refresh only the selected tab's panel is active.
        if (this.aberto == Shop_Script.Aberto.Eggs)

        {
            content.anchoredPosition = new Vector2(0, 0);
            content.sizeDelta = new Vector2(1700, content.sizeDelta.y);

            x_btn_selec = btn_eggs.transform.position.x;

            btn_eggs.Play("selec", 0, 0);

            if (this.aberto_egg == Shop_Script.Tipo_Eggs.Nenhum)
            {

                Egg.SetActive(true);


                btn_back.gameObject.SetActive(false);

            }
            else
            {

                Egg.SetActive(false);

                Egg_Sub.SetActive(true);

                btn_back.gameObject.SetActive(true);

                if (aberto_egg == Shop_Script.Tipo_Eggs.Gold)
                {
                    Gold_Eggs.SetActive(true);
                }
                if (aberto_egg == Shop_Script.Tipo_Eggs.Pvp)
                {
                    Pvp_Eggs.SetActive(true);
                }
                if (aberto_egg == Shop_Script.Tipo_Eggs.Gems)
                {
                    Gem_Eggs.SetActive(true);
                }
            }
        }
        else
        {
            // Unselected buttons blend back to "idle" over 0.3 seconds instead of snapping.
            btn_eggs.CrossFade("idle", 0.3f, 0, 0);
            Egg.SetActive(false);

        }

        if (this.aberto == Shop_Script.Aberto.Gold)
        {

            btn_gold.Play("selec", 0, 0);

            this.Gold_panel.SetActive(true);

            x_btn_selec = btn_gold.transform.position.x;
        }
        else
        {
            btn_gold.CrossFade("idle", 0.3f, 0, 0);

            this.Gold_panel.SetActive(false);
        }
        if (this.aberto == Shop_Script.Aberto.Gems)
        {

            btn_gems.Play("selec", 0, 0);

            this.Gems_panel.SetActive(true);
            content.anchoredPosition = new Vector2(0, 0);
            content.sizeDelta = new Vector2(1120, content.sizeDelta.y);

            x_btn_selec = btn_gems.transform.position.x;
        }
        else
        {
            btn_gems.CrossFade("idle", 0.3f, 0, 0);

            this.Gems_panel.SetActive(false);
        }
        if (this.aberto == Shop_Script.Aberto.Energy)
        {
            btn_energy.Play("selec", 0, 0);

            this.Energy_panel.SetActive(true);

            x_btn_selec = btn_energy.transform.position.x;
        }
        else
        {
            btn_energy.CrossFade("idle", 0.3f, 0, 0);

            this.Energy_panel.SetActive(false);
        }
        if (this.aberto == Shop_Script.Aberto.Deals)
        {

            btn_deals.Play("selec", 0, 0);

            this.Deals_panel.SetActive(true);
            content.anchoredPosition = new Vector2(0, 0);
            content.sizeDelta = new Vector2(1120, content.sizeDelta.y);

            x_btn_selec = btn_deals.transform.position.x;
        }
        else
        {
            btn_deals.CrossFade("idle", 0.3f, 0, 0);

            this.Deals_panel.SetActive(false);
        }

        // Started by name; a run already in progress is not stopped, and every run moves toward
        // the same current `x_btn_selec`.
        StartCoroutine("LerpSelec");

    }

    public void Eggs()
    {
        aberto = Shop_Script.Aberto.Eggs;

        aberto_egg = Shop_Script.Tipo_Eggs.Nenhum;

        x_btn_selec = btn_eggs.transform.position.x;
        AtualizarPaineis();
    }
    /// <summary>
    /// Records the Gold egg subcategory and opens the egg purchase panel for gold, without calling
    /// AtualizarPaineis.
    /// </summary>
    public void GoldEggs()
    {

        aberto = Shop_Script.Aberto.Eggs;
        aberto_egg = Shop_Script.Tipo_Eggs.Gold;

        // The panel is activated before SetPainel so it is live when filled.
        shop_eggs.gameObject.SetActive(true);

        shop_eggs.SetPainel(Currency.Gold);
    }
    public void PvpEggs()
    {

        aberto = Shop_Script.Aberto.Eggs;
        aberto_egg = Shop_Script.Tipo_Eggs.Pvp;
        shop_eggs.gameObject.SetActive(true);

        shop_eggs.SetPainel(Currency.Pvp);
    }
    public void GemEggs()
    {
        aberto = Shop_Script.Aberto.Eggs;
        aberto_egg = Shop_Script.Tipo_Eggs.Gems;

        shop_eggs.gameObject.SetActive(true);

        shop_eggs.SetPainel(Currency.Gems);
    }

    /// <summary>
    /// Records the Gems egg subcategory while passing Currency.Fire to the panel; Water, Nature and
    /// Dark below follow the same pattern.
    /// </summary>
    public void FireEggs()
    {

        aberto = Shop_Script.Aberto.Eggs;
        aberto_egg = Shop_Script.Tipo_Eggs.Gems;

        shop_eggs.gameObject.SetActive(true);

        shop_eggs.SetPainel(Currency.Fire);
    }
    public void WaterEggs()
    {

        aberto = Shop_Script.Aberto.Eggs;
        aberto_egg = Shop_Script.Tipo_Eggs.Gems;
        shop_eggs.gameObject.SetActive(true);

        shop_eggs.SetPainel(Currency.Water);
    }
    public void NatureEggs()
    {

        aberto = Shop_Script.Aberto.Eggs;
        aberto_egg = Shop_Script.Tipo_Eggs.Gems;
        shop_eggs.gameObject.SetActive(true);

        shop_eggs.SetPainel(Currency.Nature);
    }
    public void DarkEggs()
    {

        aberto = Shop_Script.Aberto.Eggs;
        aberto_egg = Shop_Script.Tipo_Eggs.Gems;
        shop_eggs.gameObject.SetActive(true);

        shop_eggs.SetPainel(Currency.Dark);
    }
    /// <summary>
    /// Opens the egg panel for any currency and leaves `aberto` and `aberto_egg` untouched.
    /// </summary>
    public void Eggs(Currency curr)
    {
        shop_eggs.gameObject.SetActive(true);
        shop_eggs.SetPainel(curr);
    }
    /// <summary>
    /// Returns to the top-level egg list, which also hides the back button in the refresh.
    /// </summary>
    public void Back()
    {
        aberto = Shop_Script.Aberto.Eggs;

        aberto_egg = Shop_Script.Tipo_Eggs.Nenhum;

        AtualizarPaineis();
    }
    public void FecharEggs()
    {

        shop_eggs.gameObject.SetActive(false);
    }
    public void Gold()
    {

        aberto = Shop_Script.Aberto.Gold;

        x_btn_selec = btn_gold.transform.position.x;

        AtualizarPaineis();
    }
    public void Gems()
    {

        aberto = Shop_Script.Aberto.Gems;

        x_btn_selec = btn_gems.transform.position.x;
        AtualizarPaineis();
    }
    public void Energy()
    {

        aberto = Shop_Script.Aberto.Energy;

        x_btn_selec = btn_energy.transform.position.x;
        AtualizarPaineis();
    }
    public void Deals()
    {

        aberto = Shop_Script.Aberto.Deals;

        x_btn_selec = btn_deals.transform.position.x;
        AtualizarPaineis();
    }

    /// <summary>
    /// Each frame moves the marker 15% of the remaining horizontal gap: a gap of 10 becomes 8.5,
    /// then 7.225; once under 0.1 the loop ends and the marker snaps exactly onto the target x,
    /// keeping its y and z.
    /// </summary>
    public IEnumerator LerpSelec()
    {
        while (Mathf.Abs(img_selec.transform.position.x - x_btn_selec) > 0.1f)
        {
            img_selec.transform.position = Vector3.Lerp(img_selec.transform.position, new Vector3(x_btn_selec, img_selec.transform.position.y, img_selec.transform.position.z), 0.15f);
            yield return new WaitForEndOfFrame();
        }

        img_selec.transform.position = new Vector3(x_btn_selec, img_selec.transform.position.y, img_selec.transform.position.z);
    }


    /// <summary>
    /// Acts as a two-level close: it first dismisses the egg panel if it is open, and otherwise
    /// leaves the shop through the account panel.
    /// </summary>
    public void Fechar()
    {
        if (shop_eggs.gameObject.activeSelf)
        {

            Som.som.popup.Play();

            // Plays the exit animation, then calls shop_eggs.Fechar after 0.2 seconds and
            // deactivates the panel after 0.5 seconds, once the animation has had time to run.
            shop_eggs.anim.Play("saida_panel_eggs");
            Invoke("FecharEggs", 0.5f);
            Invoke("FecharEggs2", 0.2f);


        }
        else
        {

            Conta.conta.panel_conta_ui.Back();

        }

    }

    public void FecharEggs2()
    {

        shop_eggs.Fechar();
    }

    /// <summary>
    /// Shop tabs, one per top button and panel.
    /// </summary>
    public enum Aberto
    {
        Eggs,
        Gold,
        Gems,
        Energy,
        Deals
    }

    /// <summary>
    /// Egg subcategories; Nenhum is the root egg list.
    /// </summary>
    public enum Tipo_Eggs
    {
        Nenhum,
        Gold,
        Pvp,
        Gems
    }
}
