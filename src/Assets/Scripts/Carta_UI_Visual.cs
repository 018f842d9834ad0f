/*
 * Shows one card (Carta) as a UI element and lets the player drag it between the lists of the deck
 * menu. SetCartaVisual fills in the sprite, element, stars and spell icon, and AtualizarTextos
 * redraws name, level, life and damage. Drag lifts the card onto the Canvas and Update makes it
 * follow the mouse. EndDrag then reads the drop position, the menu mode
 * (Deck_Menu2.deck_menu.tipo) and this card's own tipo to decide which list gets the card. When
 * nothing moves, the card returns to its old parent and slides back through Mover and the
 * MoverPara coroutine.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using UnityEngine.SocialPlatforms;

public class Carta_UI_Visual : MonoBehaviour, IPointerEnterHandler, IPointerExitHandler
{

	/// <summary>
	/// Cleared while MoverPara runs; Update only follows the mouse while this is true, so a card
	/// still sliding back cannot be dragged.
	/// </summary>
	public bool ready = true;

	public Carta carta;
	public Text Nome;
	public Text Nivel;
	public Text Vida;
	public Text Dano;

	public Text Vida_Boost;
	public Text Dano_Boost;

	public Image Sprite;
	public Image Deck;
	public Image imgVida;
	public Image imgDano;
	public Image Elemento;
	public Image BarraFundo;
	public Image BarraFill;
	public Image IconeNivel;

	public Image[] Estrelas;

	public GameObject ParentEstrelas;

	public Vector3 pos_anterior;
	public Vector3 pos_temp;
	public bool drag = false;

	public RectTransform rect;
	public EventTrigger events;

	public bool danoVida = true;

	public Spell_UI Spell_UI;
	public Spell Spell;
	public bool spells = true;

	public Scroll_Cartas scroll;

	public bool painel = false;

	public float max_x = 50f;
	public float min_x = -50f;

	public Vector3 rato;
	public Vector3 pos_temp_drag;
	public Transform parent_temp;


	/// <summary>
	/// Name of the list the card sits in; EndDrag compares it with values such as "deck",
	/// "inventory", "upgrade", "fusion1" or "enchant", and AtualizarTextos hides boost labels for
	/// "combate".
	/// </summary>
	public string tipo;
	public string origem;
	public GameObject Spell_UI_prefab;
	public int transform_index;
	public bool filtrada = false;

	Vector3 scale;

	public bool ativarVerificacao = false;

	public bool desativado = false;
	public bool painelMostrar = false;

	public Animator anim;

	void Awake ()
	{
		anim = GetComponentInParent<Animator> ();
		this.scale = new Vector3 (0.35f, 0.35f, 1f);
		this.events = GetComponent<EventTrigger> ();
		if (Application.loadedLevelName == "Deck") {
			ativarVerificacao = true;
		}
	}

	void Update ()
	{
		if (drag && ready) {
			// Follows the mouse in world space, then zeroes the anchored z so the card stays on
			// the canvas plane; releasing the left button ends the drag here.
			this.rato = Camera.main.ScreenToWorldPoint (Input.mousePosition);
			this.rect.transform.position = this.rato;
			this.rect.anchoredPosition3D = new Vector3 (this.rect.anchoredPosition.x, this.rect.anchoredPosition.y, 0f);

			if (Input.GetMouseButtonUp (0)) {
				EndDrag ();
			}
		}
	}

	/// <summary>
	/// Hides the card's images and texts but leaves its GameObject and event trigger active; stars,
	/// boost labels and bars are not touched.
	/// </summary>
	public void Desativar (bool desativar)
	{
		this.desativado = desativar;

		this.Sprite.enabled = !desativar;
		this.imgDano.enabled = !desativar;
		this.IconeNivel.enabled = !desativar;
		this.imgVida.enabled = !desativar;
		this.Elemento.enabled = !desativar;
		this.Nome.enabled = !desativar;
		this.Deck.enabled = !desativar;
		this.Dano.enabled = !desativar;
		this.Vida.enabled = !desativar;
		this.Nivel.enabled = !desativar;
		this.Spell_UI.Icone.enabled = !desativar;
	}

	public void OnPointerEnter (PointerEventData eventData)
	{
		// The selection only changes while the scroll is not being dragged, so scrolling across
		// cards leaves scroll.selec alone.
		if (scroll != null) {
			if (!scroll.drag) {
				scroll.selec = this;
			}
		}
	}

	public void OnPointerExit (PointerEventData eventData)
	{
		if (scroll != null) {
			if (!scroll.drag) {
				scroll.selec = null;
			}
		}
	}

	public void Drag ()
	{
		this.drag = true;

		// Parent, sibling index and anchored position are saved before reparenting; EndDrag uses
		// all three to undo the lift.
		this.pos_temp_drag = this.rect.anchoredPosition3D;
		this.parent_temp = this.rect.transform.parent;
		this.transform_index = this.rect.transform.GetSiblingIndex ();


		// Moving under the object named "Canvas" as its last sibling draws the card above every
		// other card while it moves.
		this.rect.transform.SetParent (GameObject.Find ("Canvas").transform);
		this.rect.transform.SetAsLastSibling ();
	}

	public void EndDrag ()
	{
		bool moveu = false;

		// Does nothing outside a drag or while a combat exists; scroll must be set. The drop tests
		// read anchoredPosition under the Canvas, where Drag put the card.
		if (drag && Combate.combate == null) {
			scroll.selec = null;
			this.scroll.scroll.enabled = true;

			if (Application.loadedLevelName == "Deck" || Application.loadedLevelName == "Deck_Novo") {
				if (Deck_Menu2.deck_menu.tipo == "deck") {
					switch (tipo) {
						case "deck":
							// A deck card must fall below y -100 to leave and an inventory card
							// above y -50 to enter, so drops between them always go back. Example:
							// a deck card at y -120 goes to the inventory if there is room and the
							// deck keeps another card.
							if (this.rect.anchoredPosition.y < -100) {
								if (Deck_Menu2.deck_menu.inventory.Count < Conta.conta.InventoryMax) {
									if (Deck_Menu2.deck_menu.deck.deck.Count > 1) {
										Deck_Menu2.deck_menu.MudarCartaParaInventory (this, false, false);
										moveu = true;
									}
								}
							}
							break;
						case "inventory":
							if (this.rect.anchoredPosition.y > -50) {
								if (Deck_Menu2.deck_menu.deck.deck.Count < Conta.conta.CartasDeckMax) {
									Deck_Menu2.deck_menu.MudarCartaParaDeck (this, false, false);
									moveu = true;
								}
							}
							break;
					}
				}

				// Upgrade mode: above y 10, left of x -50 makes a below-max Monster the target;
				// right of x 50 adds the card to the material pile (up to 40) while a target
				// exists and is below max level. Between x -50 and 50 nothing moves.
				if (Deck_Menu2.deck_menu.tipo == "upgrade") {
					switch (tipo) {
						case "inventory":
							if (this.rect.anchoredPosition.y > 10) {
								if (this.rect.anchoredPosition.x < -50) {
									if (carta.Tipo == TipoCarta.Monster) {
										if (carta.Nivel < Carta.CalcularNivelMax (carta.Estrelas)) {
											Deck_Menu2.deck_menu.MudarCarta (Deck_Menu2.deck_menu.scroll_inventory, Deck_Menu2.deck_menu.scroll_upgrade_carta, "upgrade", this, false);
											moveu = true;
										}
									}
								} else if (Deck_Menu2.deck_menu.carta_upgrade != null) {
									if (Deck_Menu2.deck_menu.scroll_upgrade_monte.cartas_ui.Count < 40) {
										if (Deck_Menu2.deck_menu.carta_temp.Nivel < Carta.CalcularNivelMax (Deck_Menu2.deck_menu.carta_temp.Estrelas)) {
											if (this.rect.anchoredPosition.x > 50) {
												if (!TestarUltimaCartaDeck ()) {
													Deck_Menu2.deck_menu.MudarCarta (Deck_Menu2.deck_menu.scroll_inventory, Deck_Menu2.deck_menu.scroll_upgrade_monte, "upgradeMonte", this, false);
													moveu = true;
												}
											}
										}
									}
								}
							}
							break;
						case "upgrade":
							if (this.rect.anchoredPosition.y < 0) {
								Deck_Menu2.deck_menu.MudarCarta (Deck_Menu2.deck_menu.scroll_upgrade_carta, Deck_Menu2.deck_menu.scroll_inventory, "inventory", this, false);
								moveu = true;
							}
							break;
						case "upgradeMonte":
							if (this.rect.anchoredPosition.y < 0) {
								Deck_Menu2.deck_menu.MudarCarta (Deck_Menu2.deck_menu.scroll_upgrade_monte, Deck_Menu2.deck_menu.scroll_inventory, "inventory", this, false);
								moveu = true;
							}
							break;
					}
				}

				if (Deck_Menu2.deck_menu.tipo == "fusion") {
					switch (tipo) {
						case "inventory":

							// Fusion mode: left of x -100 fills the first slot if TestarCartaFusao
							// accepts the card; between -100 and 100 fills the second slot once
							// the first is filled. The break skips the second test after a
							// first-slot move.
							if (Lista_Cartas.TestarCartaFusao (carta) &&
							    !TestarUltimaCartaDeck ()) {
								if (this.rect.anchoredPosition.y > 10) {
									if (this.rect.anchoredPosition.x < -100) {
										Deck_Menu2.deck_menu.MudarCarta (Deck_Menu2.deck_menu.scroll_inventory, Deck_Menu2.deck_menu.scroll_fusion1, "fusion1", this, false);
										moveu = true;
										break;
									}
								}
							}
							if (Deck_Menu2.deck_menu.scroll_fusion1.cartas_ui.Count > 0 &&
							    !TestarUltimaCartaDeck ()) {
								if (this.rect.anchoredPosition.y > 10) {
									if (this.rect.anchoredPosition.x > -100) {
										if (this.rect.anchoredPosition.x < 100) {
											Deck_Menu2.deck_menu.MudarCarta (Deck_Menu2.deck_menu.scroll_inventory, Deck_Menu2.deck_menu.scroll_fusion2, "fusion2", this, false);
											moveu = true;
										}
									}
								}
							}
							break;
						case "fusion1":
							if (this.rect.anchoredPosition.y < 0) {
								Deck_Menu2.deck_menu.MudarCarta (Deck_Menu2.deck_menu.scroll_fusion1, Deck_Menu2.deck_menu.scroll_inventory, "inventory", this, false);
								moveu = true;
							}
							break;
						case "fusion2":
							if (this.rect.anchoredPosition.y < 0) {
								Deck_Menu2.deck_menu.MudarCarta (Deck_Menu2.deck_menu.scroll_fusion2, Deck_Menu2.deck_menu.scroll_inventory, "inventory", this, false);
								moveu = true;
							}
							break;
					}
				}

				if (Deck_Menu2.deck_menu.tipo == "enchant") {
					switch (tipo) {
						case "inventory":
							if (this.rect.anchoredPosition.y > 10) {
								if (this.rect.anchoredPosition.x < -30) {
									// A card can go to enchanting only while its Upgrades count is
									// below its star count.
									if (this.carta.Upgrades < this.carta.Estrelas) {
										Deck_Menu2.deck_menu.MudarCarta (Deck_Menu2.deck_menu.scroll_inventory, Deck_Menu2.deck_menu.scroll_enchant, "enchant", this, false);
										moveu = true;
									}
								}
							}
							break;
						case "enchant":
							if (this.rect.anchoredPosition.y < 0) {
								Deck_Menu2.deck_menu.MudarCarta (Deck_Menu2.deck_menu.scroll_enchant, Deck_Menu2.deck_menu.scroll_inventory, "inventory", this, false);
								moveu = true;
							}
							break;
					}
				}
				
			}
			// Failed drop: restore the old parent, keeping world position, and the old sibling
			// index, then slide back to the saved anchored position.
			if (!moveu) {
				rect.transform.SetParent (parent_temp, true);
				rect.transform.SetSiblingIndex (transform_index);

				this.Mover (pos_temp_drag, true);
			}

			drag = false;
		}
	}

	/// <summary>
	/// True only for a deck card when the deck holds one card or fewer; the move checks use it so
	/// the deck is never emptied.
	/// </summary>
	public bool TestarUltimaCartaDeck ()
	{
		if (this.carta.deck && !(Deck_Menu2.deck_menu.deck.deck.Count > 1)) {
			return true;
		} else {
			return false;
		}

	}

	public void SetCartaVisual (Carta carta, bool painel, bool spells, string tipo, string origem, bool danoVida)
	{
		// Level and XP are recomputed first; origem and tipo are set before AtualizarTextos
		// because it reads both.
		this.carta = Carta.CalcularNivelXpCarta (carta);
		this.carta.LoadSprite ();
		Sprite.sprite = carta.Sprite;
		this.painel = painel;
		this.danoVida = danoVida;

		if (painel) {
			// Panel cards animate on unscaled time, so their animations do not depend on
			// Time.timeScale.
			this.anim.updateMode = AnimatorUpdateMode.UnscaledTime;
		}
		
		this.Elemento.sprite = Resources.Load<Sprite> ("Elemento/Novos/" + Elementos.nomes_elementos [(int)carta.Elemento]);
		SetOrigem (origem);
		SetTipo (tipo);
		AtualizarTextos ();

		this.anim.Play ("idle");
		CriarEstrelas ();

		this.Spell = carta.Spell;
		this.IniciarSpellsUI ();
		
		BarraFill.gameObject.SetActive (false);
		BarraFundo.gameObject.SetActive (false);
	}

	/// <summary>
	/// Combat look: shows the bar that SetCartaVisual hides and hides name, level icon, stars, deck
	/// badge and element. Calling SetCartaVisual afterwards hides the bar again but restores
	/// nothing else.
	/// </summary>
	public void DesativarElementosCombate ()
	{
		BarraFill.gameObject.SetActive (true);
		BarraFundo.gameObject.SetActive (true);

		this.Nome.gameObject.SetActive (false);
		this.IconeNivel.gameObject.SetActive (false);
		this.ParentEstrelas.gameObject.SetActive (false);
		this.Deck.gameObject.SetActive (false);
		this.Elemento.gameObject.SetActive (false);

	}

	public void SetOrigem (string origem)
	{
		this.origem = origem;
	}

	public void CriarEstrelas ()
	{
		// Star 0 is never touched; star i (1 to 4) shows only when Estrelas exceeds i. Example:
		// Estrelas 3 shows stars 1 and 2 and hides 3 and 4. The array needs at least five entries.
		for (int i = 1; i < 5; i++) {
			if (this.carta.Estrelas <= i) {
				this.Estrelas [i].gameObject.SetActive (false);
			} else {
				this.Estrelas [i].gameObject.SetActive (true);
			}


		}
	}

	public void SetTipo (string tipo)
	{
		this.tipo = tipo;
	}

	public void AtualizarTextos ()
	{
		this.carta = Carta.CalcularStatsCarta (this.carta);
		this.Nome.text = this.carta.Nome.ToUpper ();

		// Every star is reset to yellow, then the first Upgrades stars turn red, so Upgrades may
		// not exceed the star count.
		for (int i = 0; i < Estrelas.Length; i++) {
			Estrelas [i].color = Color.yellow;
		}

		if (carta.Upgrades > 0) {
			for (int i = 0; i < carta.Upgrades; i++) {
				Estrelas [i].color = Color.red;
			}
		}

		this.Nivel.text = this.carta.Nivel.ToString ();

		if (danoVida) {
			imgDano.enabled = true;
			imgVida.enabled = true;
			Deck.gameObject.SetActive (false);

			// The deck badge needs a deck card, an open deck menu and an origem other than
			// "colection" or "fusion". Only deck cards show boosted totals: Vida 100 with
			// Vida_Boost 20 shows "120" and, outside combat, "(+20)".
			if (this.carta.deck) {
				if (Deck_Menu2.deck_menu != null) {
					if (origem != "colection" && origem != "fusion") {
						Deck.gameObject.SetActive (true);
					}
				}
				this.Vida.text = (this.carta.Vida + this.carta.Vida_Boost) + "";
				this.Dano.text = (this.carta.Dano + this.carta.Dano_Boost) + "";
			} else {
				if (Deck_Menu2.deck_menu != null) {
					this.Deck.gameObject.SetActive (false);
				}
				this.Vida.text = this.carta.Vida + "";
				this.Dano.text = this.carta.Dano + "";
			}

			if (tipo != "combate") {
				if (this.carta.Dano_Boost > 0 && this.carta.deck) {
					this.Dano_Boost.gameObject.SetActive (true);
					this.Dano_Boost.text = "(+" + this.carta.Dano_Boost + ")";
				} else {
					this.Dano_Boost.gameObject.SetActive (false);
				}

				if (this.carta.Vida_Boost > 0 && this.carta.deck) {
					this.Vida_Boost.gameObject.SetActive (true);
					this.Vida_Boost.text = "(+" + this.carta.Vida_Boost + ")";
				} else {
					this.Vida_Boost.gameObject.SetActive (false);
				}
			} else {
				this.Dano_Boost.gameObject.SetActive (false);
				this.Vida_Boost.gameObject.SetActive (false);
			}
		} else {
			imgDano.enabled = false;
			imgVida.enabled = false;
			Vida.enabled = false;
			Dano.enabled = false;
			this.Vida_Boost.gameObject.SetActive (false);
			this.Dano_Boost.gameObject.SetActive (false);
		}
	}

	public void Clicar ()
	{
		// Outside a panel a click opens the card panel unless a drag runs; inside one it toggles
		// between the full view and idle, except for origem "panelFusao".
		if (!painel) {
			if (!drag) {
				UI_Manager.ui_manager.AbrirPanelCarta (this.carta, this.origem);
				UI_Manager.ui_manager.Panel_Carta_UI.carta_UI_original = this;
			}
		} else {
			if (origem != "panelFusao") {
				if (!painelMostrar) {
					Som.som.popup.Play ();
					this.anim.Play ("mostrarFull");
					this.anim.speed = 1;
					painelMostrar = true;
				} else {
					Som.som.close.Play ();
					painelMostrar = false;
					this.anim.CrossFade ("idle", 0.3f);
					this.anim.speed = 1;
				}
			}
		}

	}

	public void IniciarSpellsUI ()
	{
		if (this.Spell != null) {
			this.Spell_UI.SetSpell (this.Spell.LoadIcone (), 0, 0, false);
		} else {
			this.Spell_UI.gameObject.SetActive (false);
		}
	}

	public void DesativarEventos (bool desativar)
	{
		this.events.enabled = !desativar;
	}

	public void Mover (Vector3 pos, bool ignorarAnterior)
	{
		this.pos_temp = pos;
		
		// Stopping first keeps a single MoverPara running; both calls use the method name, which
		// StopCoroutine by string needs to find it.
		StopCoroutine ("MoverPara");
		StartCoroutine ("MoverPara");
	}

	void OnDestroy ()
	{
		Sprite.sprite = null;
		this.carta.UnloadSprite ();
	}

	public void AjustarTamanho ()
	{
		this.rect.transform.localScale = scale;
	}

	IEnumerator MoverPara ()
	{
		this.ready = false;

		// Each frame closes a fixedDeltaTime * 8 share of the remaining distance and snaps once
		// within 1 unit; movement freezes while UI_Manager.pause is true.
		while (Vector3.Distance (rect.anchoredPosition, pos_temp) > 1f) {
			this.rect.anchoredPosition = Vector3.Lerp (rect.anchoredPosition, pos_temp, Time.fixedDeltaTime * 8);
			while (UI_Manager.pause) {
				yield return null;
			}
			yield return new WaitForEndOfFrame ();
		}

		rect.anchoredPosition = pos_temp;


		this.ready = true;
	}

}
