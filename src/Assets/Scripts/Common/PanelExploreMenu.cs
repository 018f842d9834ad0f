/*
 * Fills the explore menu panel. It shows star completion over all stages, the next trials stage
 * and the next clicker kill count. It also applies locked visuals to Clicker below level 5 and to
 * Trials below level 8.
 */
using UnityEngine;
using UnityEngine.UI;

public class PanelExploreMenu : Panel_Script
{
    public Text txt_estrelasPercent, txt_stage, txt_kills;
    public Image barra_estrelas;
    public Image btn_trials, btn_clicker;
    public Sprite trials_locked, clicker_locked;
    public GameObject trialsObjTextos, trialsObjLocked, clickerObjTextos, clickerObjLocked;

	// Use this for initialization
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    public void SetPainel()
    {
        // Example: 45 stars over 60 stages gives 0.75, shown as "75%"; the int cast truncates.
        txt_estrelasPercent.text = (int)((float)Conta.conta.GetEstrelas() / (float)Lista_Stages.lista_stages.n_stages * 100) + "%";
        barra_estrelas.fillAmount = ((float)Conta.conta.GetEstrelas() / (float)Lista_Stages.lista_stages.n_stages);
        txt_stage.text = (Conta.conta.trials + 1) + string.Empty;
        txt_kills.text = (Conta.conta.clicker_kills + 1) + string.Empty;

        // Only the locked state is set here; nothing in this method switches the panel back to
        // unlocked.
        if (Conta.conta.Nivel < 5)
        {
            btn_clicker.sprite = clicker_locked;
            clickerObjTextos.SetActive(false);
            clickerObjLocked.SetActive(true);
        }

        if (Conta.conta.Nivel < 8)
        {
            btn_trials.sprite = trials_locked;
            trialsObjTextos.SetActive(false);
            trialsObjLocked.SetActive(true);
        }
    }
}
