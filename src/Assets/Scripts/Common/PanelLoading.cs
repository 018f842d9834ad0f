/*
 * Shows a loading overlay with a spinning wheel and a retry button. Loading shows the wheel with
 * the server's text or a default. Error stops the wheel and shows the retry button. Retry hands
 * tipo_retry back to the server.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelLoading : MonoBehaviour
{
    public Text txt_loading;
    public Button btn_retry;
    public GameObject obj_roda;
    public Animator anim_roda;
    public Image img_loading;
    public float anim_time;
    public string tipo_retry = string.Empty;

	// Use this for initialization
	void Start ()
    {
        txt_loading.text = Lingua.lingua.GetString("loading", "Loading...");
	}

    void FixedUpdate()
    {
        // Recording the spinner's normalized time every physics step lets OnEnable resume the loop
        // from the same point when the panel is shown again.
        anim_time = anim_roda.GetCurrentAnimatorStateInfo(0).normalizedTime;
    }

    void OnEnable()
    {
        anim_roda.Play("Loop", -1, anim_time);
    }

    public void Loading()
    {
        if (Server_Script.server.loadingText != string.Empty)
        {
            txt_loading.text = Server_Script.server.loadingText;
        }
        else
        {
            txt_loading.text = Lingua.lingua.GetString("loading", "Loading...");
        }

        obj_roda.SetActive(true);
        btn_retry.gameObject.SetActive(false);
    }

    public void Error(string error)
    {
        if (error != string.Empty)
        {
            txt_loading.text = error;
        }
        else
        {
            txt_loading.text = Lingua.lingua.GetString("cannotConnect", "Cannot connect to Server");
        }

        anim_roda.CrossFade("Loop parado", 0.3f, 0, 0);

        btn_retry.gameObject.SetActive(true);
    }

    public void Retry()
    {
        Server_Script.server.Retry(tipo_retry);
        // tipo_retry is cleared after use, so a second Retry sends an empty type.
        tipo_retry = string.Empty;
    }
}
