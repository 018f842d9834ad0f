/*
 * Edits a name and picture taken from two input fields. The toggle chooses between the player's
 * account and, during combat, the enemy display. SetPanel applies the name at once and starts
 * MudarFoto, which downloads the image at the typed URL and then hides the panel.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PanelChange : MonoBehaviour
{
    public InputField nome, foto;
    public Toggle jogador;

    // Use this for initialization
    void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void SetPanel()
    {
        if (jogador.isOn)
        {
            Conta.conta.Nome = nome.text;
            if (Combate.combate != null)
            {
                Combate.combate.jogador.txt_Nome.text = nome.text;
            }
        }
        else if (Combate.combate != null)
        {
            Combate.combate.inimigo.txt_Nome.text = nome.text;
        }
        StartCoroutine("MudarFoto");
        // Texts refresh here, before the download finishes; the new picture arrives later through
        // the direct sprite updates in MudarFoto.
        Conta.conta.panel_conta_ui.AtualizarTextos();
    }

    public System.Collections.IEnumerator MudarFoto()
    {
        WWW url = new WWW(foto.text);
        yield return url;
        // The 256x256 size is only a starting size; LoadImageIntoTexture resizes the texture to
        // the downloaded image.
        Texture2D tex = new Texture2D(256, 256);
        url.LoadImageIntoTexture(tex);

        if (url.error == null && jogador.isOn)
        {
            Conta.conta.Avatar = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            Conta.conta.panel_conta_ui.img_Avatar.sprite = Conta.conta.Avatar;

            if (Conta.conta.Jogador != null)
            {
                Conta.conta.Jogador.Sprite = Conta.conta.Avatar;
                Conta.conta.Jogador.Foto = Conta.conta.Avatar;
            }

            if (Combate.combate != null)
            {
                Combate.combate.jogador.img_Sprite.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            }
        }

        else if (url.error == null && Combate.combate != null)
        {
            Combate.combate.inimigo.img_Sprite.sprite = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        }
        url.Dispose();

        // The panel is hidden only at the end, because deactivating it earlier would stop the
        // coroutine.
        gameObject.SetActive(false);
    }
}
