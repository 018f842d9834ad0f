/*
 * Holds the game's sound sources in one persistent instance: the first Som keeps itself across
 * scene loads and later copies destroy themselves. TestarSom reads the "musica" and "sfx"
 * preferences and switches the two groups of sources on or off through AtivarMusica and AtivarSFX,
 * which also copy each flag to UI_Manager.
 */
using UnityEngine;

public class Som : MonoBehaviour
{
    public AudioSource cancel;
    public AudioSource confirm;
    public AudioSource close;
    public AudioSource popup;
    public AudioSource clique;
    public AudioSource barra_encher;
    public AudioSource levelUp;
    public AudioSource newItem;
    public AudioSource moeda_clique;
    public AudioSource coin;
    public AudioSource musicaMenu;
    public AudioSource musicaCombate;
    public AudioSource musicaWin;
    public AudioSource musicaDefeat;
    public AudioSource musicaVS;
    public static Som som;
    // Start is called before the first frame update
    void Start()
    {

        // A duplicate returns right after Destroy, so it never reapplies preferences or restarts
        // the music.
        if (som == null)
        {
            som = this;
            DontDestroyOnLoad(this.gameObject);
        }
        else
        {
            Destroy(this.gameObject);
            return;
        }

        TestarSom();
    }
    public void TestarSom()
    {

        // A stored 1 means on and any other stored value means off; a missing key counts as on.
        if (PlayerPrefs.HasKey("musica"))
        {
            if (PlayerPrefs.GetInt("musica") == 1)
            {
                AtivarMusica(true);

                // AtivarMusica(true) has already called Play on the menu music, and it is called
                // again here.
                musicaMenu.Play();
            }
            else
            {
                AtivarMusica(false);
            }
        }
        else
        {
            AtivarMusica(true);
        }
        if (PlayerPrefs.HasKey("sfx"))
        {
            if (PlayerPrefs.GetInt("sfx") == 1)
            {
                AtivarSFX(true);
            }
            else
            {
                AtivarSFX(false);
            }
        }
        else
        {
            AtivarSFX(true);
        }
    }
    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Toggles only the effect sources; the music sources are handled by AtivarMusica.
    /// </summary>
    public void AtivarSFX(bool ativo)
    {
        cancel.enabled = ativo;
        confirm.enabled = ativo;
        close.enabled = ativo;
        popup.enabled = ativo;
        clique.enabled = ativo;
        barra_encher.enabled = ativo;
        levelUp.enabled = ativo;
        newItem.enabled = ativo;
        moeda_clique.enabled = ativo;
        coin.enabled = ativo;
        UI_Manager.ui_manager.sfx = ativo;
    }
    public void AtivarMusica(bool ativo)
    {
        musicaMenu.enabled = ativo;
        musicaCombate.enabled = ativo;
        musicaWin.enabled = ativo;
        musicaDefeat.enabled = ativo;
        musicaVS.enabled = ativo;
        UI_Manager.ui_manager.musica = ativo;

        // Only the menu track starts on its own; the other music sources are just enabled.
        if (ativo)
            musicaMenu.Play();
    }
}
