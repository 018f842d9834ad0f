using UnityEngine;
using UnityEngine.UI;

public class Panel_Versao : MonoBehaviour {

	public Text txt_titulo;
	public Text txt_info;

	/// <summary>
	/// true shows the maintenance notice. false shows the update notice with this build's
	/// Application.version appended.
	/// </summary>
	public void SetPainel(bool maintenance)
	{
		if (maintenance)
		{
			txt_titulo.text = Lingua.lingua.GetString("maintenance", "Maintenance");
			txt_info.text = Lingua.lingua.GetString("maintenanceInfo", "The game is under maintenance. Please come back later.");
		}
		else
		{
			txt_titulo.text = Lingua.lingua.GetString("newVersion", "New Version");
			txt_info.text = Lingua.lingua.GetString("newVersionInfo", "A new version is available. Please update the game.") + "\nv" + Application.version;
		}
	}
}
