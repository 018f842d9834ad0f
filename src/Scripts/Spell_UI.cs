/*
 * Displays a spell icon with a cooldown overlay: SetSpell stores the icon and totals, and
 * AtualizarSpell computes a target fill that LerpFill animates toward.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Spell_UI : MonoBehaviour
{
    public Image Icone;
    public Image Icone_Fill;
    public Text txt_cooldown;
    public float Cooldown;
    public float CooldownTotal;
    public bool Buff;

    public float fill_temp;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void SetSpell(Sprite Icone, int Cooldown, int CooldownTotal, bool Buff)
    {
        this.Icone.sprite = Icone;
        this.Icone_Fill.sprite = Icone;
        this.CooldownTotal = CooldownTotal;
        this.Cooldown = Cooldown;
        this.Buff = Buff;

        AtualizarSpell(Cooldown);
    }

    public void AtualizarSpell(int Cooldown)
    {

        this.Cooldown = Cooldown;

        // Without a cooldown text nothing further is updated, the fill included.
        if (txt_cooldown != null)
        {

            // A zero total skips the division and clears both fill and text.
            if (CooldownTotal > 0)
            {

                if (Cooldown > 0)
                {
                    txt_cooldown.text = Cooldown + "";
                }
                else
                {
                    txt_cooldown.text = "";
                }

                if (!Buff)
                {
                    // Normal spells show the fraction still cooling down and buffs show the
                    // elapsed part: 1 of 4 gives 0.25 normally and 0.75 for a buff.
                    fill_temp = (float)Cooldown / CooldownTotal;
                }
                else
                {

                    fill_temp = 1 - (float)Cooldown / CooldownTotal;
                }

                // Stops the previous animation so only one lerp drives the fill.
                StopCoroutine("LerpFill");
                StartCoroutine("LerpFill");



            }
            else
            {
                Icone_Fill.fillAmount = 0;
                txt_cooldown.text = "";
            }

        }
    }
    IEnumerator LerpFill()
    {

        // Moves 10% toward the target each frame, waits while UI_Manager.pause is set, and snaps
        // to the target once within 0.05.
        while (Mathf.Abs(Icone_Fill.fillAmount - fill_temp) > 0.05f)
        {
            Icone_Fill.fillAmount = Mathf.Lerp(Icone_Fill.fillAmount, fill_temp, 0.1f);
            while (UI_Manager.pause)
            {

                yield return null;
            }
            yield return new WaitForEndOfFrame();
        }

        Icone_Fill.fillAmount = fill_temp;

    }
}
