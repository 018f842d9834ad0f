/*
 * One item tile with its icon, name and count. When built with info on, a click shows its
 * description and the amount owned, and records this tile as the UI manager's selected item until
 * DesativarInfo clears it.
 */
using UnityEngine;
using UnityEngine.UI;

public class Item_UI : MonoBehaviour {

	public Image img_icone;
	public Text txt_nome;
	public Text txt_quantidade;

	public GameObject obj_info;
	public Text txt_info;

	public ItemQuantidade item;
	public bool info;

	public void SetItem(ItemQuantidade item, bool info)
	{
		this.item = item;
		this.info = info;
		img_icone.sprite = item.item.LoadIcone();
		txt_nome.text = item.item.Nome;
		txt_quantidade.text = "x" + item.quantidade;
		obj_info.SetActive(false);
	}

	public void Clicar()
	{
		if (info)
		{
			Som.som.clique.Play();
			txt_info.text = item.item.Nome + "\n" + item.item.Descricao + "\n" + Lingua.lingua.GetString("owned", "Owned") + ": " + Lista_Itens_Script.GetOwned(item.item);
			obj_info.SetActive(true);
			// The UI manager keeps a reference to the tile whose info box is open. DesativarInfo
			// resets it to null.
			UI_Manager.ui_manager.item_selec = this;
		}
	}

	public void DesativarInfo()
	{
		obj_info.SetActive(false);
		UI_Manager.ui_manager.item_selec = null;
	}
}
