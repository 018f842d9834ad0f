using UnityEngine;

public class LikeFacebook : MonoBehaviour {

	public static LikeFacebook like;

	public GameObject btn_like;

	void Start () {
		like = this;
		// If the account does not exist yet, the button keeps its scene state until TestarFacebook
		// is called again.
		if (Conta.conta != null)
			TestarFacebook ();
	}

	public void TestarFacebook () {
		// The button stays only while facebookLike is 0. Any other value hides it.
		btn_like.SetActive (Conta.conta.facebookLike == 0);
	}

	public void Like () {
		Conta.conta.facebookLike = 1;
		Conta.conta.SetContaServer ();
		TestarFacebook ();
	}
}
