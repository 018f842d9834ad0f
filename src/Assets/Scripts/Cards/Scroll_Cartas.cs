/*
 * Lays out a scrollable grid of card views built from one prefab, and turns a mostly vertical
 * press-and-move on a selected card into a card drag. SetCartas rebuilds the views,
 * AtualizarPosicoes places the unfiltered ones in rows of colunas and sizes the content to them,
 * and LimparCartas destroys them. Empty placeholders fill the first n_vazias cells behind the
 * cards.
 */
using UnityEngine;
using System.Collections.Generic;

public class Scroll_Cartas : MonoBehaviour {

	public GameObject carta_prefab;
	public GameObject pos_cartas;
	public Behaviour scroll;

	public List<Carta_UI_Visual> cartas_ui = new List<Carta_UI_Visual>();
	public int n_filtradas;

	public bool drag;
	public Carta_UI_Visual selec;

	public int colunas = 5;
	public Vector2 espacamento = new Vector2(120f, 170f);
	public float distancia_drag = 30f;

	public int n_vazias;
	public List<CartaVazia> vazias = new List<CartaVazia>();

	Vector3 rato_inicial;

	void Update () {
		if (Input.GetMouseButtonDown(0)) {
			rato_inicial = Input.mousePosition;
		}
		if (Input.GetMouseButton(0) && !drag && selec != null) {
			float dx = Mathf.Abs(Input.mousePosition.x - rato_inicial.x);
			float dy = Mathf.Abs(Input.mousePosition.y - rato_inicial.y);
			// The drag starts only when the vertical move passes distancia_drag and beats the
			// horizontal one. For example, dx 10 and dy 40 start it, while sideways moves stay
			// with the scroll, which is disabled once the drag begins.
			if (dy > distancia_drag && dy > dx) {
				drag = true;
				scroll.enabled = false;
				selec.Drag();
			}
		}
		if (Input.GetMouseButtonUp(0)) {
			drag = false;
		}
	}

	public void SetCartas (List<Carta> cartas, string tipo) {
		LimparCartas();
		foreach (Carta carta in cartas) {
			GameObject obj = Instantiate(carta_prefab);
			obj.transform.SetParent(pos_cartas.transform, false);
			Carta_UI_Visual carta_ui = obj.GetComponentInChildren<Carta_UI_Visual>();
			carta_ui.scroll = this;
			// A "fusion3" list passes "fusion" as the fifth argument, while every other type
			// passes itself.
			carta_ui.SetCartaVisual(carta, false, true, tipo, tipo == "fusion3" ? "fusion" : tipo, true);
			cartas_ui.Add(carta_ui);
		}
	}

	public void AtualizarPosicoes (bool instant) {
		n_filtradas = 0;
		int n = 0;
		foreach (Carta_UI_Visual carta in cartas_ui) {
			carta.rect.gameObject.SetActive(!carta.filtrada);
			carta.rect.SetAsLastSibling();
			if (carta.filtrada) {
				n_filtradas++;
				continue;
			}
			// n counts only visible cards, so filtered ones leave no gap. With 5 columns, the 8th
			// visible card (n = 7) goes to (240, -170).
			Vector3 pos = new Vector3((n % colunas) * espacamento.x, -(n / colunas) * espacamento.y, 0f);
			if (instant) {
				carta.pos_temp = pos;
				carta.rect.anchoredPosition = pos;
				carta.ready = true;
			} else {
				carta.Mover(pos, false);
			}
			n++;
		}
		for (int i = 0; i < n_vazias; i++) {
			if (vazias.Count <= i) {
				vazias.Add(Instantiate(UI_Manager.ui_manager.carta_vazia_prefab).GetComponent<CartaVazia>());
				vazias[i].transform.SetParent(pos_cartas.transform, false);
			}
			// Placeholder i shows only when no visible card occupies cell i.
			vazias[i].gameObject.SetActive(i >= n);
			vazias[i].SetCarta(i, true);
			vazias[i].GetComponent<RectTransform>().anchoredPosition = new Vector3((i % colunas) * espacamento.x, -(i / colunas) * espacamento.y, 0f);
		}
		// The content width is min(n, colunas) × 120 and the height is the number of rows × 170; n
		// = 7 gives 600 × 340. Placeholders do not add to this size.
		pos_cartas.GetComponent<RectTransform>().sizeDelta = new Vector2(Mathf.Min(n, colunas) * espacamento.x, (n + colunas - 1) / colunas * espacamento.y);
	}

	public void LimparCartas () {
		foreach (Carta_UI_Visual carta in cartas_ui) {
			// Only card views are destroyed; placeholders in vazias are kept for the next layout.
			Destroy(carta.rect.gameObject);
		}
		cartas_ui.Clear();
		n_filtradas = 0;
	}
}
