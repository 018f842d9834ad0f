using UnityEngine;

public class SomEnhance : MonoBehaviour
{
    public AudioSource somEnhance;
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }
    /// <summary>
    /// Plays the enhance sound.
    /// </summary>
    public void PlaySomEnhance()
    {
        somEnhance.Play();
    }
}
