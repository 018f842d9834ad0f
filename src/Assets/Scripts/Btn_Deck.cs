/*
 * Sets up a deck-menu button from the account level. At Start it compares Conta.conta.Nivel with
 * the button's required nivel; when the account is short, it greys the button, shows a lock icon
 * and the unlock level. A Shards button is then locked with a coming-soon text whatever the level.
 * Clique forwards an unlocked click to the Panel_DeckMain action that matches tipo, and a locked
 * button ignores clicks.
 */
using UnityEngine;
using UnityEngine.UI;

public class Btn_Deck : MonoBehaviour {

	public Sprite sprite_lock;
    public Sprite sprite_cinza;
    public Image img_icone, img_btn;
    public Text txt_nome, txt_lock;
    public enum TipoBtn
	{
		Train,
		Enhance,
		Fuse,
        Shards,
        Collection
    }
	public int nivel;
	public bool locked;
	public TipoBtn tipo;
	void Start()
	{
		// Equal levels unlock: with nivel 5, an account at level 5 gets the button.
		if(Conta.conta.Nivel >= nivel)
		{
			txt_lock.gameObject.SetActive(false);
			locked = false;
		}else{
			locked = true;
			txt_lock.gameObject.SetActive(true);
			txt_lock.text = Lingua.lingua.GetString("unlocks","Unlocks")+"\n"+Lingua.lingua.GetString("lvl","lvl")+" <color=#ACEDFFFF>"+nivel+"</color>";
            img_btn.sprite = sprite_cinza;
            img_icone.sprite = sprite_lock;
        }

        // Runs after the level check, so it overrides an unlock.
        if(tipo == TipoBtn.Shards)
        {
            locked = true;
            txt_lock.gameObject.SetActive(true);
            txt_lock.text = "Coming Soon...";
            img_btn.sprite = sprite_cinza;
            img_icone.sprite = sprite_lock;
        }
        
	}
	void Update()
	{
		
	}

	public void Clique()
	{
		if(!locked)
		{
            if (tipo == TipoBtn.Train)
            {
                Panel_DeckMain.deckMain.Train();
            }
            else if (tipo == TipoBtn.Enhance)
            {
                Panel_DeckMain.deckMain.Enhance();
            }
            else if (tipo == TipoBtn.Fuse)
            {
                Panel_DeckMain.deckMain.Fusion();
            }
            else if(tipo == TipoBtn.Shards)
            {
                Panel_DeckMain.deckMain.Shards();
            }
            else if(tipo == TipoBtn.Collection)
            {
                Panel_DeckMain.deckMain.Collection();
            }   
        }
	}
}
