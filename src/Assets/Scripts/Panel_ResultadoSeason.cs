using UnityEngine;
using UnityEngine.UI;

public class Panel_ResultadoSeason : MonoBehaviour {

	public Text txt_rank;
	public Text txt_gems;
	public Text txt_trofeus;

	public ResultadoSeason season;
	/// <summary>
	/// Reset by SetPainel. It lets Coletar send only one request per shown result.
	/// </summary>
	bool coletado;

	public void SetPainel (ResultadoSeason season) {
		this.season = season;
		coletado = false;
		txt_rank.text = "#" + season.rank;
		txt_gems.text = season.gems + string.Empty;
		txt_trofeus.text = season.trofeus + string.Empty;
	}

	public void Coletar () {
		if (!coletado) {
			coletado = true;
			WWWForm form = new WWWForm ();
			form.AddField ("username", Conta.conta.Nome);
			// The reply handler is named by string, and gems are credited only in that reply.
			Server_Script.server.SetDados (new Pedido (Server_Script.CollectRewardPvpURL, form, this, "ReceberColeta", "Error Collecting Rewards", false));
		}
	}

	public void ReceberColeta (bool falhou) {
		if (!falhou) {
			Som.som.coin.Play ();
			Conta.conta.Gems += season.gems;
			Conta.conta.panel_conta_ui.AtualizarTextos ();
		}
		// The panel closes on failure too, so a failed collection cannot be retried from here.
		gameObject.SetActive (false);
	}
}
