/*
 * Level-up popup. SetPanel fills in the rewards for the account's current level and plays the
 * entry animation. Five seconds later, Continue starts waiting for a tap. On the first press,
 * Update refills energy, counts the tap and resets the energy counter. It then sends the account
 * to the server and names Callback as the last request's function. Callback runs the stored
 * callback, clears levelingUp and hides the panel.
 */
using UnityEngine;
using UnityEngine.UI;


public class Panel_LevelUp : MonoBehaviour
{

    /// <summary>
    /// This is true only between Continue and the first press, and it gates the tap handling in
    /// Update.
    /// </summary>
    public bool esperarTap;
    public Image img_avatar;
    public Image img_portrait;
    public GameObject deck;
    public Text txt_nivel, txt_vida, txt_energia, txt_deck, txt_talents,txt_gold,txt_gems;
    public float valor_inicial, valor_final;
    public string prefixo = string.Empty;
    public Text texto;
    public UI_Manager.CallBack callback;
    public Animator anim;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {


        if (esperarTap)
        {
         // GetMouseButton reports a held button, so the flag is cleared at once to run this block
         // a single time.
         if(Input.GetMouseButton(0))
            {
                esperarTap = false;

                // Energy is only raised to the maximum, never lowered.
                if (Conta.conta.Energia < Conta.conta.EnergiaMax)
                {
                    Conta.conta.Energia = Conta.conta.EnergiaMax;
                }
               

                Conta.conta.clicker_toques++;

                Conta.conta.Contador_Energia = 0;

                Conta.conta.SetContaServer();

                Server_Script.server.ultimo_pedido.function = "Callback";
                Server_Script.server.ultimo_pedido.script = this;
            }
        }

    }
    public void TocarSom()
    {
        Som.som.coin.Play();
    }
    public void Callback()
    {
        if (callback != null)
            callback();

        Conta.conta.levelingUp = false;
        this.gameObject.SetActive(false);



    }
    public void SetPanel(UI_Manager.CallBack callback)
    {
        esperarTap = false;
        this.callback = callback;
        anim.Play("Panel_LevelUp_entrada");

        img_portrait.sprite = Conta.conta.Jogador.LoadPortrait();

        Conta.conta.levelingUp = true;

        img_avatar.sprite = Conta.conta.Avatar;

        txt_nivel.text =  Conta.conta.Nivel+string.Empty;
        // Rewards use Nivel - 1; at level 5, for example, they come from RecompensaGold(4) and
        // RecompensaGems(4).
        txt_gold.text = Conta.RecompensaGold(Conta.conta.Nivel-1) + string.Empty;
        txt_gems.text = Conta.RecompensaGems(Conta.conta.Nivel-1) + string.Empty;

        // At level 5 this is 50 + 3 * 15 = 95, shown as "+95"; at level 2 it is "+50".
        txt_vida.text = "+" + (50 + (Conta.conta.Nivel - 2) * 15);
        
        txt_energia.text = "+" + 1+" Max";

        txt_deck.text = "+" + 1 + " Deck Slot";

        // The deck-slot line is shown only when the new level grants more deck slots.
        if (Conta.conta.TestarRecebeMaisSlotsDeck(Conta.conta.Nivel))
        {
            deck.SetActive(true);
        }
        else
        {
            deck.gameObject.SetActive(false);
        }


     

        // Invoke finds Continue by its name string, so taps count only after five seconds.
        Invoke("Continue", 5f);
    }

    public void Continue()
    {
        esperarTap = true;
    }



}
