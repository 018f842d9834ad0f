using UnityEngine;

public class ClickerCarta : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Unity fires this only when the object has a collider; each click calls Toque on the shared
	/// Clicker.
	/// </summary>
	void OnMouseDown ()
	{
		Clicker.clicker.Toque ();
	}
}
