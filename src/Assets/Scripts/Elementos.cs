using UnityEngine;

public class Elementos : MonoBehaviour {

	public static Elementos elem;
	public static string[] nomes_elementos = System.Enum.GetNames(typeof(Elemento));
	public static int n_elementos = nomes_elementos.Length;

	public Color[] cor_elementos;

	void Awake () {
		elem = this;
		cor_elementos = new Color[] {
			new Color32(255, 90, 40, 255),
			new Color32(60, 150, 255, 255),
			new Color32(90, 200, 60, 255),
			new Color32(255, 220, 40, 255),
			new Color32(255, 250, 200, 255),
			new Color32(160, 70, 220, 255),
			new Color32(190, 190, 190, 255)
		};
	}

	public static Elemento GetElementoPorNumero (int i) {
		return (Elemento)i;
	}

	// Fire beats Nature, Nature beats Water, Water beats Fire, Light and Dark beat each other: 1.5 when the attacker beats the defender, 0.75 when the defender beats the attacker, 1 otherwise.
	public static float CalcularCounter (Elemento atacante, Elemento defensor) {
		if (Vence(atacante, defensor))
			return 1.5f;
		if (Vence(defensor, atacante))
			return 0.75f;
		return 1f;
	}

	static bool Vence (Elemento a, Elemento b) {
		return (a == Elemento.Fire && b == Elemento.Nature) ||
			(a == Elemento.Nature && b == Elemento.Water) ||
			(a == Elemento.Water && b == Elemento.Fire) ||
			(a == Elemento.Light && b == Elemento.Dark) ||
			(a == Elemento.Dark && b == Elemento.Light);
	}
}
