using UnityEngine;

public class Panel_Social : Panel_Script {

	public GameObject[] seguidos;

	public void SetPainel()
	{
		// Conta.conta.social needs at least seguidos.Length entries, one per button.
		for (int i = 0; i < seguidos.Length; i++)
		{
			seguidos[i].SetActive(Conta.conta.social[i] == 1);
		}
	}

	public void Seguir(int i)
	{
		Conta.conta.social[i] = 1;
		Conta.conta.SetContaServer();
		SetPainel();
	}
}
