/*
 * Pop-up that shows newly gained items. SetPanel adds them to the inventory at once, before
 * anything is drawn. With an egg, it plays the egg's entry animation and leaves the item tiles for
 * a later SetItemUI call. Without one, it draws the tiles straight away. Continuar hides the panel
 * and runs the stored callback once.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class Panel_New_Item : MonoBehaviour {

	public Animator anim;
	public Animator ovo_anim;
	public Ovo_Script ovo_script;

	public GameObject item_prefab;
	public Transform content;
	public List<Item_UI> itens_ui = new List<Item_UI>();

	public GameObject btn_continuar;
	public Text txt_tapContinue;

	public ItemQuantidade[] itens;
	public UI_Manager.CallBack callback;

	public void SetPanel(ItemQuantidade[] itens, bool fade, UI_Manager.CallBack callback, bool ovo, int tipoOvo)
	{
		this.itens = itens;
		this.callback = callback;

		foreach (ItemQuantidade item in itens)
		{
			Lista_Itens_Script.AdicionarItem(item);
		}

		// Tiles from the previous showing are destroyed, so only this call's items are listed.
		LimparItens();
		btn_continuar.SetActive(false);
		ovo_anim.gameObject.SetActive(ovo);

		if (ovo)
		{
			if (fade)
				anim.Play("entrada_fade", 0, 0);
			ovo_anim.Play("Ovo_Entrada", 0, 0);
			ovo_script.SetOvo(tipoOvo);
		}
		else
		{
			SetItemUI(fade);
		}
	}

	public void SetItemUI(bool fade)
	{
		if (fade)
			anim.Play("entrada_fade", 0, 0);
		else
			anim.Play("entrada", 0, 0);

		foreach (ItemQuantidade item in itens)
		{
			GameObject obj = Instantiate(item_prefab);
			obj.transform.SetParent(content, false);
			obj.SetActive(true);
			Item_UI item_ui = obj.GetComponent<Item_UI>();
			item_ui.SetItem(item, false);
			itens_ui.Add(item_ui);
		}

		Som.som.newItem.Play();
		txt_tapContinue.text = Lingua.lingua.GetString("tapToContinue", "Tap to continue...");
		btn_continuar.SetActive(true);
	}

	void LimparItens()
	{
		foreach (Item_UI item_ui in itens_ui)
		{
			Destroy(item_ui.gameObject);
		}
		itens_ui.Clear();
	}

	public void Continuar()
	{
		// The callback is cleared before it runs. If it reopens this panel with a new callback,
		// that new callback is not wiped.
		UI_Manager.CallBack c = callback;
		callback = null;
		Som.som.popup.Play();
		gameObject.SetActive(false);
		if (c != null)
			c();
	}
}
