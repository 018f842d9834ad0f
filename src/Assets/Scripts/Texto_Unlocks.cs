using UnityEngine;
using UnityEngine.UI;

public class Texto_Unlocks : MonoBehaviour {

	public Text txt;
	public int lvl;

	// Use this for initialization
	void Start () {
	
		// Built once in Start; later changes to lvl don't refresh the label.
		txt.text = Lingua.lingua.GetString("unlocks","Unlocks") + " " + Lingua.lingua.GetString("lvl","lvl" )  + " <color=#ACEDFFFF>" + lvl + "</color>";
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
