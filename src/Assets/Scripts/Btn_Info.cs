/*
 * Forwards each click, with this button's id, to UI_Manager.SetPainelInfo.
 */
using UnityEngine;
using UnityEngine.UI;

public class Btn_Info : MonoBehaviour {
	public int id;
	void Start () {
		
	}
	
	
	void Update () {
		
	}

	public void Clique()
	{
		UI_Manager.ui_manager.SetPainelInfo(id);
	}
}
