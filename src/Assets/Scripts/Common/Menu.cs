/*
 * Drives the main menu scene. Start resets the time scale, stores the instance in the static menu
 * field, and sets the Facebook flag and tutorial hints from Conta.conta. It then unloads the
 * Splash scene, gates the arena and shows how many achievements can be collected. The button
 * handlers mostly play a sound, set Time.timeScale to 1 and switch scene; some show the server
 * loading panel first and load asynchronously. Level gates are 3 for Arena, 5 for Clicker and 8
 * for Trials.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Facebook.Unity;
using UnityEngine.Advertisements;
using UnityEngine.Purchasing;

public class Menu : MonoBehaviour
{
    /// <summary>
    /// True when the account has a non-empty Facebook_id; it is set only in Start.
    /// </summary>
    public bool facebook;

    public static Menu menu;
    public Sprite spr_arena_locked, spr_arena_unlocked;
    public Button btn_arena;
    public Text txt_titulo_arena, txt_desc_arena, txt_achieves;
    public GameObject obj_achieves;
    public GameObject tut_campaign, tut_explore;
    public PanelExploreMenu panelExplore;

    // Use this for initialization
    void Start ()
    {
        Time.timeScale = 1;
        menu = this;

        if (Conta.conta != null)
        {
            if (Conta.conta.Facebook_id != string.Empty)
            {
                facebook = true;
            }
            else
            {
                facebook = false;
            }

            // Tutorial hints show only for an account with tutorial 0 whose primeira flag is
            // false.
            if (Conta.conta.tutorial == 0 && Conta.conta.primeira == false)
            {
                AtivarTut(true);
            }
            else
            {
                AtivarTut(false);
            }
        }

        // Splash is unloaded even when there is no account; everything after the return reads
        // Conta.conta and needs it.
        SceneManager.UnloadScene("Splash");
        if (Conta.conta == null)
            return;

        TestarArena();

        if (Conta.conta.Jogador != null)
        {
            // Achievement progress is refreshed only when a player exists, before TestarAchieves
            // counts what can be collected.
            Lista_Achievements.lista_achieves.AtualizarAchieves();
        }
        TestarAchieves();
    }

    public void AtivarTut(bool ativar)
    {
        tut_campaign.SetActive(ativar);
        tut_explore.SetActive(ativar);
    }

    // Update is called once per frame
    void Update ()
    {

    }

    /// <summary>
    /// Shows a badge with the number of collectable achievements, e.g. 2 ready gives the text "2";
    /// a count of zero, or no player, hides it.
    /// </summary>
    public void TestarAchieves()
    {
        if (Conta.conta.Jogador != null)
        {
            if (Lista_Achievements.lista_achieves.TestarPodeColect() > 0)
            {
                obj_achieves.SetActive(true);
                txt_achieves.text = Lista_Achievements.lista_achieves.TestarPodeColect() + string.Empty;
            }
            else
                obj_achieves.SetActive(false);
        }
        else
            obj_achieves.SetActive(false);
    }

    public void TestarArena()
    {
        // Below level 3 the button component is disabled and shows the locked art; from level 3 up
        // it is enabled.
        if (Conta.conta.Nivel < 3)
            BloquearArena();
        else
            DesbloquearArena();
    }

    public void BloquearArena()
    {
        btn_arena.enabled = false;
        btn_arena.image.sprite = spr_arena_locked;
        txt_titulo_arena.text = Lingua.lingua.GetString("locked", "Locked");
        // The shown text reads "Unlocks lvl 3" with the 3 colored, and each word is localized.
        txt_desc_arena.text = Lingua.lingua.GetString("unlocks", "Unlocks") + " " + Lingua.lingua.GetString("lvl", "lvl") + " <color=#ACEDFFFF>3</color>";
    }

    public void DesbloquearArena()
    {
        btn_arena.enabled = true;
        btn_arena.image.sprite = spr_arena_unlocked;
        txt_titulo_arena.text = Lingua.lingua.GetString("arena", "Arena");
        txt_desc_arena.text = Lingua.lingua.GetString("arenaInfo", "Duel players and get to the top!");
    }

    public void Player()
    {
        Som.som.popup.Play();
        Time.timeScale = 1;
        SceneManager.LoadScene("Player");
    }

    public void Deck()
    {
        Som.som.popup.Play();
        Time.timeScale = 1;
        SceneManager.LoadScene("Deck");
    }

    public void DeckNovo()
    {
        Server_Script.server.Loading(true);
        Som.som.popup.Play();
        Time.timeScale = 1;
        SceneManager.LoadSceneAsync("Deck_Novo");
    }

    public void Explore()
    {
        Som.som.popup.Play();
        Time.timeScale = 1;
        Server_Script.server.Loading(true);
        SceneManager.LoadSceneAsync("Explore");
    }

    public void Combate()
    {
        Som.som.popup.Play();
        Time.timeScale = 1;
        SceneManager.LoadScene("Combate");
    }

    public void Shop()
    {
        Time.timeScale = 1;
        Server_Script.server.Loading(true);
        // Shop is loaded additively, so the menu scene stays loaded under it.
        SceneManager.LoadSceneAsync("Shop", LoadSceneMode.Additive);
    }

    public void Arena()
    {
        Som.som.popup.Play();
        Time.timeScale = 1;
        SceneManager.LoadScene("Arena");
    }

    public void Trials()
    {
        // Below level 8 the call does nothing, with no sound or message; Clicker behaves the same
        // below level 5.
        if (Conta.conta.Nivel >= 8)
        {
            Som.som.popup.Play();
            Time.timeScale = 1;
            SceneManager.LoadScene("Trials");
        }
    }

    public void Clicker()
    {
        if (Conta.conta.Nivel >= 5)
        {
            Som.som.popup.Play();
            Time.timeScale = 1;
            SceneManager.LoadScene("Clicker");
        }
    }

    public void Settings()
    {
        Som.som.popup.Play();
        UI_Manager.ui_manager.AbrirPainelSettings();
    }

    public void Achievements()
    {
        Som.som.popup.Play();
        Time.timeScale = 1;
        SceneManager.LoadScene("Achievements");
    }

    public void FacebookLogin()
    {
        Facebook_Script.facebook.SyncAccount();
    }

    public void MudarConta()
    {
        // Both flags are set before the scene load, so they are already in place when IntroLogin
        // runs.
        Facebook_Script.facebook.mudarConta = true;
        Conta.conta.primeira = true;

        SceneManager.LoadScene("IntroLogin");
    }

    public void AbrirPanelExplore()
    {
        panelExplore.gameObject.SetActive(true);
        // Abrir runs before SetPainel, which fills the star, stage and kill values and the lock
        // states.
        panelExplore.Abrir();
        panelExplore.SetPainel();
    }

    public void AbrirSocial()
    {
        UI_Manager.ui_manager.AbrirPainelSocial();
    }
}
