/*
 * Writes "v" plus Application.version into the Text component on the same GameObject at start.
 */
using UnityEngine;
using UnityEngine.UI;

public class Versao_Script : MonoBehaviour {

	void Start () {
		this.GetComponent<Text> ().text = "v" + Application.version;
	}
		
	void Update () {
	
	}
}
