/*
 * Shows the end-of-match result panel, counts up the rewards, and then sends the player to the
 * next scene. SetPainel fills the panel and starts a chain of coroutines, and each one starts the
 * next when it finishes. In PvE, LerpXP leads to PlayGold and then LerpGold; in PvP, LerpTrofeus
 * leads to PlayTokens and then LerpTokens. Each chain ends with PlayContinue and a delayed
 * Continue, which arms esperarContinue so that Update waits for a tap. Server saves record this
 * panel and one of its method names in Server_Script.server.ultimo_pedido.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Purchasing.Security;
using System;

public class Panel_Victory_UI : MonoBehaviour {

	public Animator anim;
	public Animator anim_gold;
	public Animator anim_tokens;
	public Animator anim_trofeus;

	public Text txt_victory;
	public Text txt_nivel;
	public Text txt_xp,txt_gold, txt_tapContinue;
	public Text txt_trofeus,txt_tokens;

	public Image img_avatar;
	public Image barra_xp, img_coroa, img_portrait;

	public GameObject nivel,gold,trofeus,tokens, obj_victory, obj_defeat;
	public bool defeat, firstClear;
	/// <summary>
	/// reward_tokens is set only as a side effect of GetRewardTrofeus, and the friendly branch
	/// zeroes it.
	/// </summary>
	int reward_xp, reward_gold, reward_trofeus, reward_tokens;
	/// <summary>
	/// Continue sets this flag once the count-up animations end, and Update consumes it on the next
	/// press.
	/// </summary>
	public bool esperarContinue;
	public GameObject Panel_PickRewards;

	public GameObject[] tips;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

		// GetMouseButton is true for every frame the button is held, so the flag is cleared first
		// to handle a press only once.
		if(esperarContinue && Input.GetMouseButton(0))
		{
			esperarContinue = false;


			if(defeat)
			{
				// A PvE defeat saves the account and records which exit method to use,
				// IrParaExplore or SairTrials, depending on the trials flag.
				if(!Lista_Stages.lista_stages.pvp)
				{
					Conta.conta.SetContaServer();

					Server_Script.server.ultimo_pedido.script = this;
					if(!Lista_Stages.lista_stages.trials)
					{
						Server_Script.server.ultimo_pedido.function = "IrParaExplore";
					}
					else
					{
						Server_Script.server.ultimo_pedido.function = "SairTrials";
					}
				}
				else
				{
					Continuar();
				}
			}
			else
			{
				// Every victory, PvE or PvP, goes through FirstClearRewards; a PvP win without
				// firstClear ends up in Continuar.
				FirstClearRewards();
			}
		}
	
	}

	public void IrParaExplore()
	{
		Som.som.musicaCombate.Stop();
		Som.som.musicaWin.Stop();
		Som.som.musicaDefeat.Stop();
		Som.som.musicaMenu.Play();
		Application.LoadLevel("Explore");
	}

	public void DesativarTips()
	{
		foreach(GameObject tip in tips)
		{
			tip.SetActive(false);
		}
	}

	public void AtivarTipRandom()
	{
		// Random.Range with ints excludes the upper bound, so the index runs from 0 to
		// tips.Length-1, and at least one tip is required.
		tips[UnityEngine.Random.Range(0, tips.Length)].SetActive(true);
	}

	/// <summary>
	/// Must run before any coroutine, because it sets the reward fields they read, and in PvP it
	/// also computes reward_trofeus and reward_tokens.
	/// </summary>
	public void SetPainel(bool defeat, int reward_xp, int reward_gold, bool firstClear)
	{
		DesativarTips();
		this.defeat = defeat;

		

		this.reward_xp = reward_xp;
		this.reward_gold = reward_gold;

		this.firstClear = firstClear;


		img_avatar.sprite = Conta.conta.Avatar;
		txt_nivel.text = Conta.conta.Nivel+"";
		txt_xp.text = Conta.conta.Xp+"/"+Conta.conta.XpMax;
		barra_xp.fillAmount = ((float)Conta.conta.Xp)/((float)Conta.conta.XpMax);

		img_portrait.sprite = Combate.combate.jogador.img_Portrait.sprite;

		txt_gold.text = "0";
		txt_tokens.text = "0";
		txt_trofeus.text = "0";

		txt_tapContinue.text = Lingua.lingua.GetString("tapToContinue", "Tap to continue...");

		if(defeat)
		{
			txt_victory.text = Lingua.lingua.GetString("defeat", "Defeat");
			AtivarTipRandom();
		}
		else
		{
			txt_victory.text = Lingua.lingua.GetString("victory", "Victory!");
		}

		obj_defeat.SetActive(defeat);
		obj_victory.SetActive(!defeat);

		img_coroa.gameObject.SetActive(!defeat);


		anim.Play("entrada");
		if(Lista_Stages.lista_stages.pvp)
		{
			reward_trofeus = GetRewardTrofeus(Conta.conta.Jogador.TrofeusPvp, Lista_Stages.adversario.TrofeusPvp, defeat);
			gold.SetActive(false);
			trofeus.SetActive(true);

			nivel.SetActive(false);
			tokens.SetActive(true);

			// Both players' game and win counters are changed locally here, before any server
			// post.
			Conta.conta.Jogador.JogosPvp++;
			Lista_Stages.adversario.JogosPvp++;

			if(!defeat)
			{
				Conta.conta.Jogador.WinsPvp++;
			}
			else
			{
				Lista_Stages.adversario.WinsPvp++;
			}


			// Friendly matches still compute the rewards, then zero both so nothing is counted or
			// posted.
			if(Lista_Stages.lista_stages.friendly)
			{
				reward_trofeus = 0;
				reward_tokens = 0;

			}
			
			StartCoroutine("LerpTrofeus");
		}
		else
		{
			gold.SetActive(true);
			trofeus.SetActive(false);

			nivel.SetActive(true);
			tokens.SetActive(false);

			StartCoroutine("LerpXP");
		}

	}

	void FirstClearRewards()
	{
		int id_zona = Lista_Stages.lista_stages.id_zona;
		int id_stage = Lista_Stages.lista_stages.id_stage;
		int dif = Lista_Stages.lista_stages.dificuldade;
		int count = Lista_Stages.stages[id_zona, dif].Count;
		if(firstClear)
		{
			if(!Lista_Stages.lista_stages.trials)
			{
				// If the stage has first-clear loot, the new-item panel shows it with
				// AvancarParaRewards as its callback, and this panel hides itself.
				if(Lista_Stages.loot[id_zona, dif][id_stage].firstClear.Length > 0)
				{
					UI_Manager.ui_manager.SetPainelNewItem(Lista_Stages.loot[id_zona, dif][id_stage].firstClear, false, false, 0, AvancarParaRewards);
					this.gameObject.SetActive(false);
				}
				else
				{
					AvancarParaRewards();
				}
			}
			else
			{
				// Trials use Conta.conta.trials-1 as the index for both egg type and egg count,
				// and GravarSair is the callback; this panel stays active.
				UI_Manager.ui_manager.SetPainelNewItem(Lista_Stages.lista_stages.GetItemsOvo(Lista_Stages.lista_stages.GetTrialsTipoOvo(Conta.conta.trials-1), Lista_Stages.lista_stages.GetOvosTrials(Conta.conta.trials-1)), true, true, Lista_Stages.lista_stages.GetTrialsTipoOvo(Conta.conta.trials-1), GravarSair);
			}

			
		}
		else
		{
			if(Lista_Stages.lista_stages.pvp)
			{
				Continuar();
			}
			else
			{
				AvancarParaRewards();
			}
		}

	}


	public void SairTrials()
	{
		// Clears the trials flag before loading the Trials scene.
		Lista_Stages.lista_stages.trials = false;
		Som.som.musicaCombate.Stop();
		Som.som.musicaWin.Stop();
		Som.som.musicaDefeat.Stop();
		Som.som.musicaMenu.Play();
		Application.LoadLevel("Trials");
	}

	public void GravarSair()
	{
		// Saves both the account and the deck/inventory, then names SairTrials as the method to
		// record.
		Conta.conta.SetContaServer();
		Conta.conta.SetDeckInventoryServer();

		Server_Script.server.ultimo_pedido.script = this;
		Server_Script.server.ultimo_pedido.function = "SairTrials";
	}


	/// <summary>
	/// Example win with 100 own and 150 enemy trophies gives 150/100*30=45, inside 15..50. A loss
	/// with 100 own and 50 enemy trophies gives -(100/50*20)=-40, clamped to -30. A zero divisor
	/// divides by 5 instead.
	/// </summary>
	public int GetRewardTrofeus(int trofeusAt, int trofeusDef, bool defeat)
	{
		int trofeusPerc = 30;
		int trofeusMin = 15;
		int trofeusMax = 50;

		int trofeus = 0;

		if(!defeat)
		{
			// Sets the shared token reward as a side effect, 10 for a win and 2 for a loss.
			reward_tokens = 10;

			if(trofeusAt != 0)
			{
				trofeus = (int)((((float)trofeusDef)/((float)trofeusAt))*trofeusPerc);
			}
			else
			{
				trofeus = (int)(((float)trofeusDef)/5f*trofeusPerc);	
			}
		}
		else
		{
			reward_tokens = 2;

			trofeusPerc = 20;
			if(trofeusDef != 0)
			{
				trofeus = -(int)((((float)trofeusAt)/((float)trofeusDef))*trofeusPerc);
			}
			else
			{
				trofeus = -(int)(((float)trofeusAt)/5f*trofeusPerc);	
			}

			trofeusMin = -30;
			trofeusMax = -10;
		}

		if(trofeus > trofeusMax){trofeus = trofeusMax;}
		if(trofeus < trofeusMin){trofeus = trofeusMin;}

		// Integer Range(-3, 3) adds -3 to 2 after clamping, so the results span 12..52 for wins
		// and -33..-8 for losses.
		trofeus += UnityEngine.Random.Range(-3, 3);

		return trofeus;
	}

	public void Continue()
	{
		esperarContinue = true;
	}

	public void AvancarParaRewards()
	{
		Panel_PickRewards.SetActive(true);
		this.gameObject.SetActive(false);
	}


	public void PlayGold()
	{
		// PlayTokens reuses this same "gold" animation state.
		anim.Play("gold");

		StartCoroutine("LerpGold");
	}

	public void PlayTokens()
	{
		anim.Play("gold");

		StartCoroutine("LerpTokens");
	}

	public void PlayContinue()
	{
		anim.Play("continue");
	}

	IEnumerator LerpXP()
	{
		yield return new WaitForSeconds(3f);
		Som.som.barra_encher.Play();

		float xp_temp, xp_total, xp_offset;
		xp_temp = Conta.conta.Xp;
		// The target is one above the real total, and the loop stops within 0.5 of it. For
		// example, Xp 40 and reward 20 give a target of 61 and a stop at or above 60.5, which
		// truncates to 60.
		xp_total = Conta.conta.Xp + reward_xp +1;
		xp_offset = 0;

		float xp_atual = Conta.conta.Xp;

		while(xp_temp < xp_total-0.5f)
		{
			xp_temp = Mathf.Lerp(xp_temp, xp_total, 0.1f);

			xp_atual = xp_temp-xp_offset;

			// On crossing XpMax, the old XpMax is added to the offset before LevelUp, so the bar
			// restarts from the remainder.
			if(xp_atual >= Conta.conta.XpMax)
			{

				xp_offset += Conta.conta.XpMax;

				xp_atual = xp_temp-xp_offset;

				Conta.conta.LevelUp();

				txt_nivel.text = Conta.conta.Nivel+"";
				txt_xp.text = (int)xp_atual+"/"+Conta.conta.XpMax;
				barra_xp.fillAmount = xp_atual/((float)Conta.conta.XpMax);

				Conta.conta.levelingUp = true;
				UI_Manager.ui_manager.SetPainelLevelUp(null);
				Som.som.levelUp.Play();
				// The counting pauses, yielding each frame, until Conta.conta.levelingUp becomes
				// false.
				while(Conta.conta.levelingUp)
				{
					yield return null;
				}

				img_portrait.sprite = Conta.conta.Jogador.LoadPortrait();

			}

			txt_xp.text = (int)xp_atual+"/"+Conta.conta.XpMax;
			barra_xp.fillAmount = xp_atual/((float)Conta.conta.XpMax);
			yield return new WaitForEndOfFrame();
		}

		// Writes the truncated remainder back as the account's XP.
		Conta.conta.Xp = (int)xp_atual;
		txt_xp.text = (int)xp_atual+"/"+Conta.conta.XpMax;
		barra_xp.fillAmount = xp_atual/((float)Conta.conta.XpMax);

		yield return new WaitForSeconds(0.5f);

		PlayGold();
	}

	IEnumerator LerpGold()
	{
		yield return new WaitForSeconds(0.5f);
		float gold_temp = 0;
		float tempo_som = 0.05f;
		// A reward_gold of 0 skips the loop and shows 0.
		while(gold_temp < reward_gold-0.5f)
		{
			gold_temp = Mathf.Lerp(gold_temp,reward_gold, 0.1f);

			// Limits the click sound and bounce animation to once every 0.05 seconds, whatever the
			// frame rate.
			tempo_som -= Time.deltaTime;
			if(tempo_som < 0)
			{
				tempo_som = 0.05f;
				Som.som.moeda_clique.Play();
				anim_gold.Play("Gold_Anim", 0, 0);
			}

			txt_gold.text = (int)gold_temp+"";
			yield return new WaitForEndOfFrame();
		}
		gold_temp = reward_gold;
		txt_gold.text = (int)gold_temp+"";

		// Gold is added to the account only after the count-up finishes.
		Conta.conta.Gold += reward_gold;
		Conta.conta.panel_conta_ui.AtualizarTextos();
		PlayContinue();
		// Arms esperarContinue after 0.6 seconds, so the continue animation shows before a tap is
		// accepted.
		Invoke("Continue", 0.6f);
	}

	IEnumerator LerpTrofeus()
	{
		yield return new WaitForSeconds(3f);

		// Friendly matches skip the trophy count, so the text stays "0".
		if(Lista_Stages.lista_stages.friendly)
		{
			PlayTokens();
			yield break;
		}

		float trofeus_temp = 0;

		string sinal = "+";

		// Negative values carry their own minus sign, so no sign is added for them or for zero.
		if(reward_trofeus <= 0)
		{
			sinal = "";
		}


		// A loss can't take trophies below zero; for example, 5 trophies with a -20 reward become
		// -5.
		if(reward_trofeus + Conta.conta.Jogador.TrofeusPvp < 0)
		{
			reward_trofeus = -Conta.conta.Jogador.TrofeusPvp;
		}

		float tempo_som = 0.05f;
		// Abs lets the loop end for negative targets as well.
		while(Mathf.Abs(trofeus_temp - reward_trofeus) > 0.5f)
		{
			trofeus_temp = Mathf.Lerp(trofeus_temp,reward_trofeus, 0.1f);

			tempo_som -= Time.deltaTime;
			if(tempo_som < 0)
			{
				tempo_som = 0.05f;
				Som.som.moeda_clique.Play();
				anim_trofeus.Play("Gold_Anim", 0, 0);
			}

			txt_trofeus.text = sinal+(int)trofeus_temp;
			yield return new WaitForEndOfFrame();
		}
		trofeus_temp = reward_trofeus;
		txt_trofeus.text = sinal+(int)trofeus_temp;

		Conta.conta.Jogador.TrofeusPvp += reward_trofeus;
		Conta.conta.panel_conta_ui.AtualizarTextos();
		
		PlayTokens();
		

	}

	IEnumerator LerpTokens()
	{
		yield return new WaitForSeconds(0.5f);

		// Friendly matches skip the token count and arm Continue after 1 second.
		if(Lista_Stages.lista_stages.friendly)
		{
			
			PlayContinue();
			Invoke("Continue", 1f);
			yield break;
		}

		float tokens_temp = 0;
		

		float tempo_som = 0.05f;
		while(tokens_temp < reward_tokens-0.5f)
		{
			tokens_temp = Mathf.Lerp(tokens_temp,reward_tokens, 0.1f);

			tempo_som -= Time.deltaTime;
			if(tempo_som < 0)
			{
				tempo_som = 0.05f;
				Som.som.moeda_clique.Play();
				anim_tokens.Play("Gold_Anim", 0, 0);
			}

			txt_tokens.text = (int)tokens_temp+"";
			yield return new WaitForEndOfFrame();
		}
		tokens_temp = reward_tokens;
		txt_tokens.text = (int)tokens_temp+"";

		Conta.conta.PvpTokens += reward_tokens;
		Conta.conta.panel_conta_ui.AtualizarTextos();
		PlayContinue();
		Invoke("Continue", 0.6f);
	}



	public void Continuar()
	{
		if(!Lista_Stages.lista_stages.friendly)
		{
			esperarContinue = false;
			// Copied before the next call, because GetRewardTrofeus overwrites reward_tokens with
			// the opponent's value.
			int tokens = reward_tokens;
			// The opponent's change swaps the two trophy counts and inverts the outcome, and it
			// gets its own random offset.
			int trofeusAt_adv = GetRewardTrofeus(Lista_Stages.adversario.TrofeusPvp, Conta.conta.Jogador.TrofeusPvp, !defeat);
			if(trofeusAt_adv + Lista_Stages.adversario.TrofeusPvp < 0)
			{
				trofeusAt_adv = -Lista_Stages.adversario.TrofeusPvp;
			}
			WWWForm form = new WWWForm();
			form.AddField("username", Conta.conta.Jogador.Nome);
			form.AddField("tokensPvp", tokens);
			form.AddField("username2", Lista_Stages.adversario.Nome);
			form.AddField("trofeusPvp", reward_trofeus);
			form.AddField("trofeusPvp2", trofeusAt_adv);
			int win = 0;
			if(!defeat)
			{
				win = 1;
			}
			form.AddField("win",win);
			Server_Script.server.SetDados(new Pedido(Server_Script.SetJogadorTrofeusURL, form, null, null, "", false));


			if(Lista_Stages.lista_stages.friendly)
			{
				Server_Script.server.ultimo_pedido.function = "Sair";
			}
			else
			{
				// After posting, a win records AvancarParaRewards and a loss records Sair.
				if(!defeat)
				{
					Server_Script.server.ultimo_pedido.function = "AvancarParaRewards";
				}
				else
				{
					Server_Script.server.ultimo_pedido.function = "Sair";
				}
			}
			Server_Script.server.ultimo_pedido.script = this;
			return;
		}
		// Friendly matches post nothing and leave straight for the Arena.
		Sair();
	}

	public void Sair()
	{
		Som.som.musicaCombate.Stop();
		Som.som.musicaWin.Stop();
		Som.som.musicaDefeat.Stop();
		Application.LoadLevel("Arena");
	}
}
