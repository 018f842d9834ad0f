/*
 * Runs login for the app. On first start, and on each later load of the IntroLogin scene, it asks
 * the server whether the version is current. It then shows the version panel, signs in with the
 * saved username, or opens the login panel to register a name. Signing in stores the name on
 * Server_Script and loads Menu. SyncAccount links Facebook: it initialises the SDK if needed, logs
 * in, sends the account name with the Facebook user id, and copies that id onto Conta only once
 * the server reports success. Each request names its callback method as a string in a Pedido, so
 * renaming a callback means changing that string too.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using Facebook.Unity;

public class Facebook_Script : MonoBehaviour {

	public static Facebook_Script facebook;

	public bool mudarConta;

	public GameObject panel_login;
	public InputField input_nome;
	public Text txt_erro;

	string facebook_id;

	void Start () {
		// The first instance becomes the shared one and lives across scene loads. A copy brought
		// by a later scene destroys itself, and only the shared one reruns the check in
		// OnLevelWasLoaded.
		if (facebook == null) {
			facebook = this;
			DontDestroyOnLoad (gameObject);
			TestarVersao ();
		} else {
			Destroy (gameObject);
		}
	}

	void OnLevelWasLoaded () {
		if (this == facebook && SceneManager.GetActiveScene ().name == "IntroLogin") {
			TestarVersao ();
		}
	}

	public void TestarVersao () {
		panel_login.SetActive (false);
		WWWForm form = new WWWForm ();
		form.AddField ("versao", Application.version);
		Server_Script.server.SetDados (new Pedido (Server_Script.CheckVersionURL, form, this, "ReceberVersao", "Error Checking Version", false));
	}

	public void ReceberVersao (bool antiga) {
		if (antiga) {
			UI_Manager.ui_manager.AbrirPainelVersao (false);
		} else if (PlayerPrefs.HasKey ("username") && !mudarConta) {
			// A saved username is used only while mudarConta is false; setting it lets the player
			// pick another account.
			Entrar (PlayerPrefs.GetString ("username"));
		} else {
			txt_erro.text = string.Empty;
			panel_login.SetActive (true);
		}
	}

	public void Registar () {
		WWWForm form = new WWWForm ();
		form.AddField ("username", input_nome.text);
		Server_Script.server.SetDados (new Pedido (Server_Script.RegisterNomeURL, form, this, "ReceberRegisto", "Error Registering", false));
	}

	public void ReceberRegisto (bool falhou) {
		if (falhou) {
			txt_erro.text = Lingua.lingua.GetString ("nameTaken", "This name is not available.");
		} else {
			Entrar (input_nome.text);
		}
	}

	void Entrar (string nome) {
		Server_Script.server.username = nome;
		if (mudarConta)
			Conta.conta.SetDefault ();
		mudarConta = false;
		panel_login.SetActive (false);
		SceneManager.LoadScene ("Menu");
	}

	public void SyncAccount () {
		Server_Script.server.Loading (true);
		if (FB.IsInitialized) {
			Login ();
		} else {
			FB.Init (Login);
		}
	}

	public void FazerLogOutLogin () {
		FB.LogOut ();
		SyncAccount ();
	}

	void Login () {
		FB.LogInWithReadPermissions (new List<string> { "public_profile" }, ReceberLogin);
	}

	void ReceberLogin (ILoginResult result) {
		if (result.Cancelled) {
			Server_Script.server.Loading (false);
		} else if (!string.IsNullOrEmpty (result.Error)) {
			if (Server_Script.server.Panel_Loading != null) {
				Server_Script.server.panel_loading_script.tipo_retry = "facebook";
				Server_Script.server.panel_loading_script.Error (result.Error);
			}
		} else {
			facebook_id = result.AccessToken.UserId;
			WWWForm form = new WWWForm ();
			form.AddField ("username", Conta.conta.Nome);
			form.AddField ("facebook_id", facebook_id);
			Server_Script.server.SetDados (new Pedido (Server_Script.SetFacebook, form, this, "FacebookGuardado", "Error Syncing Facebook", false));
		}
	}

	public void FacebookGuardado (bool falhou) {
		if (falhou)
			return;
		Conta.conta.Facebook_id = facebook_id;
		Conta.conta.StartCoroutine ("GetFBProfilePicture");
	}
}
