/*
 * Shows every achievement as a row in a scrolling list, with a collected/total count. Start stores
 * the instance in the static field, asks Lista_Achievements to refresh its data, then builds the
 * panel. SetPainel destroys the old rows, adds one prefab row per achievement in ascending order,
 * sizes the content to fit and finally rewrites the count.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Linq;

public class Achievements : MonoBehaviour {

	public static Achievements achieves;

	public RectTransform content;
	public GameObject prefab_achievement;
	public Text txt_achieves;

	void Start () {
		achieves = this;
		Lista_Achievements.lista_achieves.AtualizarAchieves ();
		SetPainel ();
	}

	public void AtualizarTexto () {
		int collected = 0;
		foreach (Achievement a in Lista_Achievements.achieves) {
			collected += a.collected;
		}
		txt_achieves.text = collected + "/" + Lista_Achievements.lista_achieves.GetNachieves ();
	}

	public void SetPainel () {
		foreach (Transform child in content.transform) {
			Destroy (child.gameObject);
		}

		int i = 0;
		foreach (Achievement a in Lista_Achievements.achieves.OrderBy (a => a.order)) {
			GameObject obj = Instantiate (prefab_achievement);
			obj.transform.SetParent (content.transform, false);
			// Each row is placed 150 units lower than the one before, counting from the prefab's
			// own anchored position, so four rows make the content 600 units tall.
			obj.GetComponent<RectTransform> ().anchoredPosition += new Vector2 (0, -i * 150);
			obj.GetComponent<PanelAchievement> ().SetPainel (a);
			i++;
		}
		content.sizeDelta = new Vector2 (content.sizeDelta.x, i * 150);

		AtualizarTexto ();
	}
}
