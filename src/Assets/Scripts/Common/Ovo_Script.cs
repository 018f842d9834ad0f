/*
 * Plays an egg-opening reveal. SetOvo picks the egg sprites and schedules the item reveal after
 * 1.6 s. From 0.2 s on, a mouse press reveals the item at once and jumps the animation to 75%.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ovo_Script : MonoBehaviour
{
    public Panel_New_Item panel_item;
    public Image ovo_cima, ovo_baixo;
    public Sprite[] ovos_cima, ovos_baixo;
    public bool ovo;

    // Use this for initialization
    void Start ()
    {
    
	}
	
	// Update is called once per frame
	void Update ()
    {
        if (Input.GetMouseButton(0) && ovo)
        {
            SetItem();
            // Cancelling the scheduled reveal keeps SetItemUI from running a second time.
            CancelInvoke("SetItem");
            panel_item.ovo_anim.Play("Ovo_Abrir", 0, 0.75f);
            ovo = false;
        }
    }

    public void SetItem()
    {
        ovo = false;
        panel_item.SetItemUI(false);
    }

    public void SetOvo(int i)
    {
        Invoke("Ativar", 0.2f);
        ovo_baixo.sprite = ovos_baixo[i];
        ovo_cima.sprite = ovos_cima[i];
        Invoke("SetItem", 1.6f);
    }

    public void Ativar()
    {
        ovo = true;
    }
}
