/*
 * Drives one card on the combat board. SetCarta binds the card data, its visual and the
 * PersonagemCombate health, and SetCartaCombate sets side, hand state and attack. After Drag(true)
 * passes its turn checks, Update makes the card follow the mouse until release. Release sends the
 * card back to its remembered parent or plays it through Combate.TestarOverlap. Moves run in the
 * MoverPara coroutine, which clears ready while the card travels. Morrer frees the slot, removes
 * the card from its side and checks for a win or a loss.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;

public class Carta_UI : PersonagemCombate
{
	public Carta carta;
	public Combate combate;
	public bool ready, mao, aMostrar, spawn;
	public bool jogador = true;
	public Vector3 pos_anterior, pos_temp;
	
	public bool drag;
	public Vector3 pos_temp_drag;
	public Vector2 rato;
	public RectTransform rect;
	public EventTrigger events;
	public Transform parent_temp;

	public Carta_UI_Visual carta_visual;
	public Slot slot;

	private void Awake()
	{
		rect = GetComponent<RectTransform>();
		events = GetComponent<EventTrigger>();
	}

	void Update()
	{
		if(drag && ready)
		{
			rato = Camera.main.ScreenToWorldPoint(Input.mousePosition);
			transform.position = rato;
			// Resets z to 0 after ScreenToWorldPoint, which keeps the card on the canvas plane.
			rect.anchoredPosition3D = new Vector3(rect.anchoredPosition.x, rect.anchoredPosition.y, 0);
			if(Input.GetMouseButtonUp(0))
			{
				Drag(false);
			}
		}
	}

	public void SetCarta(Carta carta, Combate combate)
	{
		this.carta = carta;
		this.c = carta;
		carta_visual.SetCartaVisual(carta, false, true, "combate",string.Empty, true);

		if(combate != null)
		{
			this.combate = combate;
			carta_visual.tipo = "combate";
		}

		if(carta.Spell != null)
		{
			Spell = new Spell(carta.Spell);
		}

		// Health includes Vida_Boost; attack is set apart in SetCartaCombate from Dano plus
		// Dano_Boost.
		SetPersonagemCombate(carta.Vida + carta.Vida_Boost, true, carta.Dano, carta.Elemento);
	}

    public void SetCartaCombate(bool jogador, bool mao)
    {
        this.jogador = jogador;
        IsInimigo = !jogador;
        this.mao = mao;
        Ataque = carta.Dano + carta.Dano_Boost;
        AtaqueAtual = Ataque;
    }

	public void AtualizarValores()
	{
		carta_visual.Dano.text = carta.Dano.ToString();
		txt_Vida.text = carta.Vida.ToString();
	}

	public void DesativarEventos(bool desativar)
	{
		Destroy(events);
	}

	public void Drag(bool drag)
	{
		// Acts only on a hand card that has stopped moving, during the player's Main phase, while
		// meterCarta is true; otherwise the call does nothing.
		if(mao && Combate.combate.turno_jogador && ready && Combate.combate.faseTurno == FaseTurno.Main && Combate.combate.meterCarta)
		{
			if(drag)
			{
				pos_temp_drag = rect.anchoredPosition;
				MudarParentSlots();
				Combate.combate.dragged = this;
				Combate.combate.mao_anim.CrossFade("mao_idle",0.3f);
				Combate.combate.ResetAnimMao();
				anim.CrossFade("idle",0.2f);
				aMostrar = false;
				Combate.combate.slots_jogador.MostrarSlots(true);
			}else
			{
				carta_visual.drag = drag;
				// drag is cleared before JogarCarta runs, because JogarCarta refuses a card that
				// is still being dragged.
				this.drag = drag;
				// A drop at anchored y of -70 or lower inside the slots container sends the card
				// back to its remembered parent, gliding to anchored position zero.
				if(rect.anchoredPosition.y <= -70 && transform.parent == Combate.combate.slots_jogador.transform)
				{
					MudarParentTemp(true);
	            	Mover(new Vector2(0,0),true);
					anim.CrossFade("idle",0.2f);
					aMostrar = false;
					Combate.combate.mao_anim.Play("mao_cima");
				}else if(transform.parent == Combate.combate.slots_jogador.transform)
				{
					JogarCarta();
				}
				Combate.combate.dragged = null;
				Combate.combate.slots_jogador.MostrarSlots(false);
			}
			this.drag = drag;
			carta_visual.drag = drag;
		}
		
	}

	public void JogarCarta()
	{
		if(ready && jogador && mao && !drag && combate != null)
		{
			Combate.combate.TestarOverlap(this);

			drag = false;
			carta_visual.drag = false;
			anim.CrossFade("idle",0.2f);
			aMostrar = false;
		}
	}

	public void Mover(Vector3 pos, bool ignorarAnterior)
	{
		pos_temp = pos;
		pos_temp.z = 0;
		// Restarting by name stops a move still in progress, so only the latest target is
		// followed.
		StopCoroutine("MoverPara");
		StartCoroutine("MoverPara");
	}

	public void MoverSlot(Slot slot)
	{
		// SetParent keeps the world position, so the card glides from where it was to the slot's
		// origin; the slot is then marked occupied and its id becomes the attack index.
		gameObject.transform.SetParent(slot.transform, true);
		Mover(new Vector3(0,0,0), false);
		mao = false;
		this.slot = slot;
		this.slot.vazio = false;
		spawn = true;
		indexAtaque = this.slot.id;
	}

    public override void Morrer()
    {
        slot.vazio = true;
		if(!IsInimigo)
		{
            Combate.combate.jogador.campo.Remove(carta);
			Combate.combate.jogador.campo_ui.Remove(this);
		}else
		{
            Combate.combate.inimigo.campo.Remove(carta);
            Combate.combate.inimigo.campo_ui.Remove(this);
		}
        FadeSpells();
        FadeBuffs();
        StartCoroutine("AnimMorrer");
        // The 2-second delay leaves time for the 1 second of waits in AnimMorrer to finish.
        Destroy(gameObject, 2f);
    }

    IEnumerator AnimMorrer()
    {
        yield return new WaitForSeconds(0.6f);

        anim.Play("die");
        GameObject g = Instantiate(Combate.combate.prefab_destroy);
        g.transform.SetParent(carta_visual.transform, false);
        if (!UI_Manager.ui_manager.sfx)
        {
            g.GetComponent<AudioSource>().volume = 0;
        }

        transform.SetParent(Combate.canvas.transform, true);
        // As the canvas's first sibling, the dying card draws behind the rest.
        transform.SetAsFirstSibling();
        yield return new WaitForSeconds(0.4f);
        // A side with nothing left on the field, in the deck or in hand ends the combat: a loss
        // for the player, a win over the enemy.
        if (!IsInimigo)
        {
            if (Combate.combate.jogador.campo.Count == 0 && Combate.combate.jogador.deck_combate.Count == 0 && Combate.combate.jogador.mao.Count == 0)
            {
                Combate.combate.Perder();
            }
        }
        else
        {
            if (Combate.combate.inimigo.campo.Count == 0 && Combate.combate.inimigo.deck_combate.Count == 0 && Combate.combate.inimigo.mao.Count == 0)
            {
                Combate.combate.Ganhar();
            }
        }
        Combate.combate.esperarMorta = false;
    }

	IEnumerator MoverPara()
	{
		ready = false;
		rect.localScale = new Vector3(0.35f,0.35f,1f);
		rect.localRotation = Quaternion.identity;
		while(Vector3.Distance(rect.anchoredPosition, pos_temp) > 1f)
		{
			// Closes 15% of the remaining gap each frame, so a 100-unit gap falls under 1 after 29
			// frames, and the position then snaps exactly; movement freezes while UI_Manager.pause
			// is set.
			rect.anchoredPosition = Vector3.Lerp(rect.anchoredPosition, pos_temp, 0.15f);

            while (UI_Manager.pause)
            {
                yield return null;
            }

            yield return new WaitForEndOfFrame();
		}

		rect.anchoredPosition3D = pos_temp;
		ready = true;

		// MoverSlot sets spawn, so the spawn animation and effect play when the card lands in a
		// slot; the effect is muted when sfx is off.
		if(spawn)
		{
			anim.Play("spawn");
			carta_visual.DesativarElementosCombate();
			GameObject g = Instantiate(Combate.combate.prefab_spawn);
			g.transform.SetParent(carta_visual.transform, false);
			if(!UI_Manager.ui_manager.sfx)
			{
				g.GetComponent<AudioSource>().volume = 0;
			}
		}
	}

	public void Mostrar(bool mostrar)
	{
	}

	public void MudarParentSlots()
	{

		// The home parent is saved only while the card sits outside both the slots and the hand
		// containers, so moves between those two keep it.
		if(transform.parent != Combate.combate.slots_jogador.transform && transform.parent != Combate.combate.Cartas_Mao.transform)
		{
			parent_temp = transform.parent;
		}

		transform.SetParent(Combate.combate.slots_jogador.transform, true);
		rect.rotation = Quaternion.identity;
		rect.SetAsLastSibling();
	}

	public void MudarParentMao()
	{
		if(transform.parent != Combate.combate.slots_jogador.transform && transform.parent != Combate.combate.Cartas_Mao.transform)
		{
			parent_temp = transform.parent;
		}

		transform.SetParent(Combate.combate.Cartas_Mao.transform, true);
		rect.rotation = Quaternion.identity;
	}

	/// <summary>
	/// tipo is passed as worldPositionStays.
	/// </summary>
	public void MudarParentTemp(bool tipo)
	{
		transform.SetParent(parent_temp, tipo);
		rect.localRotation = Quaternion.identity;
	}
}
