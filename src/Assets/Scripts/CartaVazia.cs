/*
 * Fills an empty card slot. In a deck, index i shows Empty while it is below
 * Conta.conta.CartasDeckMax; past that it shows a lock icon and the level from
 * CalcularReqLevelDeckMax(i+1). Outside a deck it hides the text and shows sprite_interrg.
 */
using UnityEngine;
using UnityEngine.UI;

public class CartaVazia : MonoBehaviour {

	public Text txt_empty;
	public Image img_icone;
	public Sprite sprite_lock;
    public Sprite sprite_interrg;
    // Use this for initialization
    void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void SetCarta(int i, bool deck)
	{
		if(deck)
		{
			if(Conta.conta.CartasDeckMax > i)
			{
				txt_empty.text = "<color=#ACEDFFFF>Empty</color>";
			}else
			{
				txt_empty.text = "lvl <color=#ACEDFFFF>"+Conta.conta.CalcularReqLevelDeckMax(i+1)+"</color>";
				img_icone.sprite = sprite_lock;
			}
		}else
		{
			txt_empty.gameObject.SetActive(false);
			img_icone.sprite = sprite_interrg;
		}
		
	}
}
