/*
 * A face-down reward card. SetReward shows its back, Revelar turns it face up and shows the ad
 * button only on cards not yet picked, and Clicar lets the first pick be free. After that, a card
 * can only be claimed through an ad.
 */
using UnityEngine;
using UnityEngine.UI;

public class Item_Reward_Script : MonoBehaviour {

	public int id;
	public bool picked;

	public Image img_icone;
	public Text txt_quantidade;
	public GameObject obj_costas;
	public GameObject obj_anuncio;

	public void SetReward(int id, ItemQuantidade item)
	{
		this.id = id;
		picked = false;
		img_icone.sprite = item.item.LoadIcone();
		txt_quantidade.text = "x" + item.quantidade;
		img_icone.gameObject.SetActive(false);
		obj_costas.SetActive(true);
		obj_anuncio.SetActive(false);
	}

	public void Revelar()
	{
		obj_costas.SetActive(false);
		img_icone.gameObject.SetActive(true);
		obj_anuncio.SetActive(!picked);
	}

	public void Clicar()
	{
		if (picked)
			return;

		// escolheu on the shared panel turns true after the first free pick, so later taps go to
		// the video ad instead.
		if (!Panel_PickRewards.panel.escolheu)
		{
			picked = true;
			Panel_PickRewards.panel.ColetarReward(id);
		}
		else
		{
			Videos.videos.VerAnuncioPickReward(id, this);
		}
	}
}
