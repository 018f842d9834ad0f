using UnityEngine;

public class ralrivia : MonoBehaviour {

	// Use this for initialization
	void Start () {
		// Invoke looks up Mudar by name after three seconds, so renaming Mudar breaks it.
		Invoke ("Mudar", 3);
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Mudar()
	{
		Application.LoadLevel ("Splash");
	}
}
