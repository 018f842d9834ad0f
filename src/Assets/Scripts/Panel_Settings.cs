using UnityEngine;
using UnityEngine.UI;

public class Panel_Settings : Panel_Script {

	public Toggle toggle_musica;
	public Toggle toggle_sfx;

	public void SetPainel()
	{
		toggle_musica.isOn = UI_Manager.ui_manager.musica;
		toggle_sfx.isOn = UI_Manager.ui_manager.sfx;
	}

	public void AtivarMusica(bool ativo)
	{
		// Unity's Toggle fires onValueChanged only when the value changes, so a listener calling
		// back here stops after one pass.
		toggle_musica.isOn = ativo;
		Som.som.AtivarMusica(ativo);
		// Stored as 1 for on and 0 for off.
		PlayerPrefs.SetInt("musica", ativo ? 1 : 0);
		PlayerPrefs.Save();
	}

	public void AtivarSFX(bool ativo)
	{
		toggle_sfx.isOn = ativo;
		Som.som.AtivarSFX(ativo);
		PlayerPrefs.SetInt("sfx", ativo ? 1 : 0);
		PlayerPrefs.Save();
	}
}
