using UnityEngine;
using UnityEngine.UI;

public class CanvasPopUp_Script : MonoBehaviour {

    public static CanvasPopUp_Script canvas_pop;

    // Use this for initialization
    void Start () {
        // The first instance survives scene loads, and any later copy destroys itself, so only one
        // popup canvas exists.
        if(canvas_pop == null)
        {
            canvas_pop = this;
            DontDestroyOnLoad(gameObject);
        }else
        {
            Destroy(gameObject);
        }
    }
	
	// Update is called once per frame
	void Update () {
		
	}
}
