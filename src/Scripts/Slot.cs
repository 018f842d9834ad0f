/*
 * Shows one board slot's placeholder images and an optional coloured glow; the images appear only
 * while the slot is empty, and the glow turns green or red for the caller.
 */
using UnityEngine;
using UnityEngine.UI;

public class Slot : MonoBehaviour
{
    public Image img_slot;
    public Image img_mais;
    public Image img_brilho;
    /// <summary>
    /// Starts empty; while false, Mostrar keeps the slot hidden.
    /// </summary>
    public bool vazio = true;
    public bool mostrar;
    public int id;
    // Start is called before the first frame update
    void Start()
    {
        if (img_brilho != null)
        {
            img_brilho.enabled = false;
        }
    }

    // Update is called once per frame
    void Update()
    {

    }

    /// <summary>
    /// An occupied slot is always hidden whatever is requested; the glow, if present, follows the
    /// same visibility.
    /// </summary>
    public void Mostrar(bool mostrar)
    {
        if (vazio)
        {
            this.mostrar = mostrar;
        }
        else
        {
            this.mostrar = false;
        }

        img_mais.enabled = this.mostrar;
        img_slot.enabled = this.mostrar;

        if (img_brilho != null)
        {
            img_brilho.enabled = this.mostrar;
        }
    }

    /// <summary>
    /// `effective` picks translucent green (alpha 80) or red; the colour is applied even when the
    /// glow is switched off.
    /// </summary>
    public void MostrarBrilho(bool mostrar, bool effective)
    {
        if (img_brilho != null)
        {
            if (mostrar)
            {
                img_brilho.enabled = true;
            }
            else
            {
                img_brilho.enabled = false;
            }
            if (effective)
            {
                img_brilho.color = new Color32(0, 255, 0, 80);
            }
            else
            {
                img_brilho.color = new Color32(255, 0, 0, 80);
            }

        }
    }
}
