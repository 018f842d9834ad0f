using UnityEngine;
using UnityEngine.SceneManagement;

public class LoadInicio : MonoBehaviour 
{
    public bool primeira;

	// Use this for initialization
	void Start ()
    {
        // If primeira is already set, nothing loads. Otherwise IntroLogin is added one second
        // after start.
        if (!primeira)
        {
            Invoke("Load", 1f);
            primeira = true;
        }
	} 
	
	// Update is called once per frame
	void Update () 
	{
	
	}

    public void Load()
    {
        SceneManager.LoadSceneAsync("IntroLogin", LoadSceneMode.Additive);
    }
}
