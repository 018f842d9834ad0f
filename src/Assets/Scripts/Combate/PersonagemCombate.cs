/*
 * Holds a fighter's life, attack, element, one optional spell with a cooldown, and timed buffs,
 * and keeps its life text and bar in step. Battle flow waits on flags in Combate: TestarSpell and
 * TestarBuff clear esperarSpell through AcabarSpell, at once or after a delay when an effect
 * played, and LevarDano clears esperarMorta when the fighter survives. buffs and buffs_ui are
 * index-matched and always change together.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class PersonagemCombate : MonoBehaviour {

	public Carta c;
	public Spell Spell;
	public bool IsInimigo;
	public bool IsCarta;
	public int Vida, VidaMax;
	public int Ataque, AtaqueAtual;
	public int indexAtaque;
	public Elemento elemento;

	public Animator anim;
	public Text txt_Vida;
	public Image barra_Vida;

	public Spell_UI spell_ui;
	public List<Buff> buffs = new List<Buff>();
	public List<Spell_UI> buffs_ui = new List<Spell_UI>();

	public void SetPersonagemCombate (int vida, bool isCarta, int ataque, Elemento elemento) {
		Vida = vida;
		VidaMax = vida;
		IsCarta = isCarta;
		Ataque = ataque;
		AtaqueAtual = ataque;
		this.elemento = elemento;
		if (Spell != null) {
			// A fighter whose Spell is set beforehand needs a Spell_UI child here.
			spell_ui = gameObject.GetComponentInChildren<Spell_UI>();
			spell_ui.SetSpell(Spell.LoadIcone(), Spell.CooldownAtual, Spell.Cooldown, false);
		}
		AtualizarVida();
	}

	public void LevarDano (int dano, Elemento elemento) {
		// Life is floored at 0, so the bar never goes negative.
		Vida = Mathf.Max(Vida - dano, 0);
		AtualizarVida();
		if (Vida <= 0) {
			Morrer();
		} else {
			Combate.combate.esperarMorta = false;
		}
	}

	public void LevarSpell (Spell spell, int dano) {
		GameObject efeito = Instantiate(spell.Efeito);
		efeito.transform.SetParent(transform, false);
		Destroy(efeito, 2f);
		switch (spell.Tipo) {
			case TipoSpell.Dano:
			case TipoSpell.LifeSteal:
				LevarDano(dano, spell.Elemento);
				break;
			case TipoSpell.Heal:
				Curar(dano);
				break;
			case TipoSpell.Buff:
				AdicionarBuff(spell.Buff);
				break;
			case TipoSpell.ReduzCooldown:
				if (Spell != null) {
					// This raises the target's current spell cooldown by one turn before the
					// damage is dealt.
					Spell.CooldownAtual++;
					spell_ui.AtualizarSpell(Spell.CooldownAtual);
				}
				LevarDano(dano, spell.Elemento);
				break;
			case TipoSpell.DebuffDano:
				// Attack drops by BuffValor percent of the damage, floored at 0. For example, dano
				// 40 and BuffValor 50 give 20 less.
				AtaqueAtual = Mathf.Max(AtaqueAtual - (int)(dano * (spell.BuffValor / 100f)), 0);
				LevarDano(dano, spell.Elemento);
				break;
			case TipoSpell.Summon:
				// The summoned card copies this fighter's card level and upgrades, so c must be
				// set.
				Carta nova = new Carta(Lista_Cartas.cartas[spell.Valor], c.deck, c.jogador);
				nova.Nivel = c.Nivel;
				nova.Upgrades = c.Upgrades;
				Combate.combate.SummonCarta(nova);
				break;
			case TipoSpell.Clone:
				Carta clone = new Carta(c);
				clone.percent_buff = spell.Valor / 100f;
				Combate.combate.CloneCarta(clone, clone.percent_buff);
				break;
		}
	}

	public void TestarSpell () {
		if (Spell != null && Spell.CooldownAtual <= 0 && Vida > 0) {
			List<PersonagemCombate> targets = Combate.combate.TestarTargetSpell(this, Spell);
			if (targets.Count > 0) {
				// Damage is the card's integer average of Dano and Vida, times Valor percent,
				// truncated. For example, (30 + 45) / 2 = 37, and Valor 80 gives 29.
				int dano = (int)((c.Dano + c.Vida) / 2 * (Spell.Valor / 100f));
				Combate.combate.ExecutarSpell(targets, Spell, dano);
				if (Spell.Tipo == TipoSpell.LifeSteal) {
					Curar((int)(dano * (Spell.BuffValor / 100f)));
				}
				Spell.CooldownAtual = Spell.Cooldown;
				spell_ui.AtualizarSpell(Spell.CooldownAtual);
				// The 1 s delay lets the effect play before battle flow goes on; no targets, a
				// cooldown or a dead fighter clear the flag at once.
				Invoke("AcabarSpell", 1f);
				return;
			}
		}
		AcabarSpell();
	}

	public void TestarBuff () {
		bool efeito = false;
		// The loop runs backwards so that RemoveAt does not shift the buffs still to visit.
		for (int i = buffs.Count - 1; i >= 0; i--) {
			Buff b = buffs[i];
			if (b.EveryTurn) {
				AplicarBuff(b, 1);
				efeito = true;
				// Morrer has already cleared both lists through FadeBuffs, so the loop must stop
				// before indexing them again.
				if (Vida <= 0) {
					break;
				}
			}
			b.DuracaoAtual--;
			buffs_ui[i].AtualizarSpell(b.DuracaoAtual);
			if (b.DuracaoAtual <= 0) {
				// A one-shot buff applied on add is reversed at expiry with sign -1; every-turn
				// effects are not reversed.
				if (!b.EveryTurn) {
					AplicarBuff(b, -1);
				}
				Destroy(buffs_ui[i].gameObject);
				buffs_ui.RemoveAt(i);
				buffs.RemoveAt(i);
			}
		}
		if (efeito) {
			Invoke("AcabarSpell", 0.5f);
		} else {
			AcabarSpell();
		}
	}

	public void ReduzirCooldowns () {
		if (Spell != null && Spell.CooldownAtual > 0) {
			Spell.CooldownAtual--;
			spell_ui.AtualizarSpell(Spell.CooldownAtual);
		}
	}

	public void FadeSpells () {
		if (spell_ui != null) {
			spell_ui.gameObject.SetActive(false);
		}
	}

	public void FadeBuffs () {
		foreach (Spell_UI b in buffs_ui) {
			Destroy(b.gameObject);
		}
		buffs_ui.Clear();
		buffs.Clear();
	}

	public virtual void Morrer () {
		FadeSpells();
		FadeBuffs();
	}

	void AcabarSpell () {
		Combate.combate.esperarSpell = false;
	}

	void Curar (int valor) {
		Vida = Mathf.Min(Vida + valor, VidaMax);
		AtualizarVida();
	}

	void AtualizarVida () {
		txt_Vida.text = Vida.ToString();
		// The cast to float keeps the fill from being integer-divided to 0 or 1.
		barra_Vida.fillAmount = (float)Vida / VidaMax;
	}

	void AdicionarBuff (Buff buff) {
		Buff b = new Buff(buff);
		buffs.Add(b);
		GameObject g = Instantiate(Combate.combate.Spell_UI);
		g.transform.SetParent(transform, false);
		Spell_UI ui = g.GetComponent<Spell_UI>();
		ui.SetSpell(b.LoadIcone(), b.DuracaoAtual, b.Duracao, true);
		buffs_ui.Add(ui);
		// One-shot buffs apply at once, and every-turn buffs only when Primeiro is set; otherwise
		// they first act at the next TestarBuff.
		if (!b.EveryTurn || b.Primeiro) {
			AplicarBuff(b, 1);
		}
	}

	void AplicarBuff (Buff b, int sinal) {
		// The visual effect plays only when a buff is applied, not when it is reversed.
		if (sinal > 0) {
			GameObject efeito = Instantiate(b.Efeito);
			efeito.transform.SetParent(transform, false);
			Destroy(efeito, 2f);
		}
		switch (b.Tipo) {
			case TipoSpell.Dano:
				LevarDano(b.Valor, b.Elemento);
				break;
			case TipoSpell.Heal:
				Curar(b.Valor);
				break;
			case TipoSpell.Buff:
				// Only Buff and DebuffDano use the sign. For example, Valor 10 adds 10 attack on
				// apply and takes it back at expiry.
				AtaqueAtual += b.Valor * sinal;
				break;
			case TipoSpell.DebuffDano:
				AtaqueAtual -= b.Valor * sinal;
				break;
		}
	}
}
