/*
 * Shows the versus screen before a PvP fight. SetPainel fills names, levels, trophies, portraits
 * and photos for both players and plays the intro. After 3 seconds, Combate stores jogador2 as the
 * opponent, turns on pvp and starts a fade. The fade's callback, Combate2, loads the Combate scene
 * and hides the profile and VS panels.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelVS_Script : MonoBehaviour
{
    public Jogador jogador1, jogador2;
    public Text txt_nome1, txt_nome2, txt_nivel1, txt_nivel2, txt_trofeus1, txt_trofeus2;
    public Image img_foto1, img_foto2, img_portrait1, img_portrait2;
    public Animator anim;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void SetPainel(Jogador jogador1, Jogador jogador2)
    {
        this.jogador1 = jogador1;
        this.jogador2 = jogador2;

        txt_nome1.text = jogador1.Nome;
        txt_nome2.text = jogador2.Nome;
        txt_nivel1.text = jogador1.Nivel + string.Empty;
        txt_nivel2.text = jogador2.Nivel + string.Empty;
        txt_trofeus1.text = jogador1.TrofeusPvp + string.Empty;
        txt_trofeus2.text = jogador2.TrofeusPvp + string.Empty;
        img_portrait1.sprite = jogador1.LoadPortrait();
        img_portrait2.sprite = jogador2.LoadPortrait();
        // A player without a Foto gets the account's default avatar.
        if(jogador1.Foto != null)
        {
            img_foto1.sprite = jogador1.Foto;
        }
        else
        {
            img_foto1.sprite = Conta.conta.AvatarDefault;
        }
        if(jogador2.Foto != null)
        {
            img_foto2.sprite = jogador2.Foto;
        }
        else
        {
            img_foto2.sprite = Conta.conta.AvatarDefault;
        }

        anim.Play("VS_Entrada");
        anim.SetTime(0);

        Invoke("Combate", 3f);
    }

    public void Combate()
    {
        Lista_Stages.adversario = jogador2;
        Lista_Stages.lista_stages.pvp = true;
        UI_Manager.ui_manager.Fade(true, Combate2);
    }

    public void Combate2()
    {
        Application.LoadLevel("Combate");
        // Combate2 runs as the fade's callback, after Combate has already set the opponent and the
        // pvp flag.
        UI_Manager.ui_manager.panel_perfil.gameObject.SetActive(false);
        gameObject.SetActive(false);
    }
}
