using UnityEngine;
using UnityEngine.UI;

public class eggsRandomAnim : MonoBehaviour {
   
    public Animator anim;
    public Image img;

	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Anim()
	{
        // Blends into egg_idle over 0.2 normalized time on layer 0.
        anim.CrossFade("egg_idle", 0.2f, 0);
	}
}
