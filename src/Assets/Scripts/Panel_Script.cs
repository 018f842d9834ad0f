/*
 * Opening shows the panel above its siblings; closing hides it and unpauses through UI_Manager.
 */
using UnityEngine;

public class Panel_Script : MonoBehaviour {

	public bool centrado;

	public virtual void Abrir () {
		gameObject.SetActive(true);
		transform.SetAsLastSibling();
	}

	public virtual void Fechar () {
		gameObject.SetActive(false);
		UI_Manager.ui_manager.Pause(false);
	}
}
