/*
 * Shows one zone's lock state and star progress from Conta.conta.Stages[id_zona]. A value of zero
 * means locked; otherwise the value minus one counts the stars earned, out of three per entry in
 * Lista_Stages.stages[id_zona,0]. Clicks open the explore panel only when the zone is unlocked.
 */
using UnityEngine;
using UnityEngine.UI;

public class Zona_UI : MonoBehaviour {

	public Text	txt_titulo;
	public Text	txt_desc;

	public Text	txt_estrelas;
	public Text	txt_estrelas_percent;

	public GameObject	barra;
	public Image	barra_estrelas;

	public int	id_zona;

	public Image	img_lock;

	public bool bloqueado = true;

	void Start () {
		SetZona ();
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetZona()
	{
		if (Conta.conta.Stages [id_zona] > 0) {

			img_lock.gameObject.SetActive (false);
			barra.SetActive (true);
			barra_estrelas.gameObject.SetActive (true);

			// When Lingua is inactive, the title keeps its existing text.
			if (Lingua.lingua.ativo)
				txt_titulo.text = Lingua.lingua.GetString ("zone" + (id_zona + 1), "Zone");

			// Example: a Stages value of 10 with 8 entries shows 9/24 and 37% (the int cast
			// truncates 37.5), and the bar fill is 0.375.
			txt_estrelas.text = (Conta.conta.Stages [id_zona] - 1) + "/" + (Lista_Stages.stages[id_zona,0].Count*3);
			txt_estrelas_percent.text = (int)((Conta.conta.Stages [id_zona]-1f) / (((float)(Lista_Stages.stages[id_zona,0].Count*3))) * 100) + "%";
			barra_estrelas.fillAmount = (float)(Conta.conta.Stages [id_zona]-1) / (float)(Lista_Stages.stages [id_zona, 0].Count * 3);
			bloqueado = false;
		} else {
			img_lock.gameObject.SetActive (true);
			txt_titulo.text = Lingua.lingua.GetString ("locked", "Locked");
			barra.SetActive (false);
			barra_estrelas.gameObject.SetActive (false);
			bloqueado = true;
		}
	}

	public void Clicar()
	{
		if (!bloqueado)
		    Explore.explore.AbrirPanelExplore (id_zona);
	}
}
