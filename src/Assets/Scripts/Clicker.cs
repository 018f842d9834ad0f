/*
 * Runs a tap game against an enemy card whose life, taps, kills and card ID are stored on
 * Conta.conta. Damage per tap comes from the strongest deck card. Each tap spends a tap, lowers
 * the enemy's life and pays a random reward. At zero life a new-item panel shows the card, then
 * NovoInimigo picks the next enemy and saves. A coroutine ticks a refill timer every second.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System.Collections.Generic;
using System;

public class Clicker : MonoBehaviour {

	public Text
	txt_vida,
	txt_toques,
	txt_kills,
	txt_nome,
	txt_damage,
	txt_nomes,
	txt_ranks,
	txt_tempo;
	
	public Sprite[] sprites_rewards;
	public GameObject prefab_reward;

	public Image img_forte;
	public Image img_carta;
	public Image barra_vida;
	public Image barra_toques;
	
	public Animator anim, damageAnim;
	public AudioSource som_damage;

	public SpriteRenderer sprite;
	
	public int vida_max, damage;

	public Carta cartaForte, carta;

	public Canvas canvas;

	public GameObject btn_refill;

	public static Clicker clicker;

	public bool morto = false;
	
	// Use this for initialization
	void Start () {
		clicker = this;
		
		cartaForte = Conta.conta.Jogador.deck.GetCartaMaisForte ();
		// Integer division: a strength of 95 gives 9 damage per tap.
		damage = cartaForte.CalcularForcaCarta (cartaForte) / 10;
		img_forte.sprite = Lista_Itens_Script.itens ["carta_" + cartaForte.Descricao].LoadIcone ();
		txt_nome.text = cartaForte.Nome;
		txt_nome.color = Elementos.elem.cor_elementos [(int)cartaForte.Elemento];
		txt_damage.text = damage + "";
		Atualizar ();

		GetJogadores ();
		StartCoroutine ("ContadorCliques");
	}

	public void GetJogadores ()
	{
		WWWForm form = new WWWForm ();
		form.AddField ("max_jogadores", 10);

		// The reply is routed to ReceberJogadores by method name.
		Pedido pedido = new Pedido (Server_Script.GetClickerTopURL, form, this, "ReceberJogadores", "", true);
		Server_Script.server.SetDados (pedido);
	}

	public void ReceberJogadores (Dados d)
	{
		string[,] dados = d.dados;

		txt_nomes.text = "";
		txt_ranks.text = "";

		// Expects ten rows of name and score; a score of "0" shows as a dash, and the player's own
		// name is green.
		for (int i = 0; i < 10; i ++) {

			if (dados [i, 1] != "0") {
				if (dados [i, 0] == Conta.conta.Nome) {
					txt_nomes.text += "<color=#33ff33>" + dados [i, 0] + "</color>\n";
				} else {
					txt_nomes.text += dados [i, 0] + "\n";
				}
				txt_ranks.text += int.Parse (dados [i, 1]) + "\n";
			} else {
				txt_nomes.text += "-\n";
				txt_ranks.text += "-\n";
			}
			

		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void Toque ()
	{
		if (Conta.conta.clicker_toques > 0) {
			if (!this.morto) {
				// A killing tap is refused while the inventory is full, since a kill brings a card
				// item.
				if (this.damage >= Conta.conta.clicker_vida && Conta.conta.Inventory.Count >= Conta.conta.InventoryMax) {
					UI_Manager.ui_manager.SetPainelInventoryFull ();
				} else {
					Conta.conta.clicker_toques -= 1;
					Conta.conta.clicker_vida -= damage;

					damageAnim.gameObject.SetActive (true);
					damageAnim.Play ("CartaDamaged_Anim", 0, 0);
					damageAnim.transform.Rotate (0f, 0f, UnityEngine.Random.Range (0, 360));
					this.damageAnim.speed = 1.8f;

					Som.som.moeda_clique.Play ();

					if (Som.som.popup.enabled) {
						som_damage.pitch = UnityEngine.Random.RandomRange (0.9f, 1.1f);
						som_damage.Play ();
					}

					if (Conta.conta.clicker_vida <= 0) {
						this.anim.Play ("die", 0, 0);
						morto = true;
						// Matou runs 0.4 seconds later, leaving time for the die animation.
						Invoke ("Matou", 0.4f);
						// Pays only for the life the enemy had left: damage 30 against 12 life
						// drops life to -18, so the reward uses 30 + (-18) = 12. NovoInimigo saves
						// later.
						Reward (false, this.damage + Conta.conta.clicker_vida);
						Conta.conta.clicker_vida = 0;
					} else {
						this.anim.Play ("takeDamage", 0, 0);
						Reward (true, this.damage);
					}
					Atualizar ();
				}

			}
		} else {
			Refill ();
		}
	}

	public void Reward (bool save, int dano)
	{
		int tipo = GetTipoReward ();
		int valor = GetValorReward (tipo, dano);

		GameObject reward = Instantiate (prefab_reward);
		reward.transform.SetParent (this.canvas.transform, false);
		reward.GetComponent<RectTransform> ().anchoredPosition = new Vector2 (UnityEngine.Random.Range (-70, 70), UnityEngine.Random.Range (-35, 110));
		reward.GetComponent<ClickerReward> ().SetReward (valor, tipo);

		// Type 0 pays gold, 1 gems and 2 energy.
		if (tipo == 0) {
			Conta.conta.Gold += valor;
		}

		if (tipo == 1) {
			Conta.conta.Gems += valor;
		}

		if (tipo == 2) {
			Conta.conta.Energia += valor;
		}

		Conta.conta.panel_conta_ui.AtualizarTextos ();

		if (save) {
			Conta.conta.SetContaServer ();
			Server_Script.server.silent = true;
			Server_Script.server.Panel_Loading.SetActive (false);
		}
	}

	public void Matou ()
	{
		this.morto = true;

		UI_Manager.ui_manager.SetPainelNewItem (new ItemQuantidade[1] {
			new ItemQuantidade (Lista_Itens_Script.itens ["carta_" + Lista_Cartas.cartas.Find (s => s.ID == Conta.conta.clicker_id).Descricao], 1)
		}, true, false, 0, NovoInimigo);
	}

	public void NovoInimigo ()
	{
		Conta.conta.clicker_kills++;
		Conta.conta.clicker_id = GetCartaIDRandom (Conta.conta.Nivel);
		// Clearing carta makes Atualizar look up the new enemy and load its sprite.
		this.carta = null;
		Conta.conta.clicker_vida = GetVidaMax ();
		Atualizar ();
		
		this.morto = false;
		this.anim.Play ("changeCard", 0, 0);

		Server_Script.server.LimparPedidos ();
		Conta.conta.SetContaServer ();
		Conta.conta.SetDeckInventoryServer ();

		GetJogadores ();

		Som.som.barra_encher.Play ();

		Server_Script.server.silent = true;
		Server_Script.server.Panel_Loading.SetActive (false);
	}

	public int GetTipoReward ()
	{
		// Range(0, 100) gives 0 to 99: 0-90 gold (91%), 91-97 energy (7%), 98-99 gems (2%).
		int r = UnityEngine.Random.Range (0, 100);

		if (r <= 90) {
			return 0;
		} else if (r > 90 && r <= 97) {
			return 2;
		} else if (r > 97) {
			return 1;
		}

		return 0;
	}

	public int GetValorReward (int tipo, int dano)
	{
		if (tipo == 0) {
			// The tap's share of max life times the gold total (40% of max life), capped, then
			// scaled by 0.97-1.04. Example: max life 266 gives 106; a 19-damage tap earns 7. Other
			// types pay 1.
			float gold = (float)dano / (float)GetVidaMax () * GetGoldTotal ();

			if (gold > GetGoldTotal ()) {
				gold = GetGoldTotal ();
			}
			
			gold = gold * (UnityEngine.Random.Range (0.97f, 1.04f));

			return (int)gold;
		} else if (tipo == 1) {
			return 1;
		}
		return 1;
	}

	public void Atualizar ()
	{
		txt_kills.text = Lingua.lingua.GetString ("stage", "Stage") + " <color=#FFDE99FF>" + (Conta.conta.clicker_kills + 1) + "</color>";
		txt_toques.text = Conta.conta.clicker_toques + "/" + GetMaxToques ();
		barra_toques.fillAmount = (float)Conta.conta.clicker_toques / (float)GetMaxToques ();
		txt_vida.text = Conta.conta.clicker_vida + "/" + GetVidaMax ();
		barra_vida.fillAmount = (float)Conta.conta.clicker_vida / (float)GetVidaMax ();

		if (carta == null) {
			carta = Lista_Cartas.cartas.Find (s => s.ID == Conta.conta.clicker_id);
			if (carta.Sprite == null) {
				carta.LoadSprite ();
			}
		
			sprite.sprite = carta.Sprite;
		}

		if (Conta.conta.clicker_toques <= 0) {
			this.btn_refill.SetActive (true);
		} else {
			this.btn_refill.SetActive (false);
		}
	}

	public int GetMaxToques ()
	{
		// The tap cap is player level + 19.
		return Conta.conta.Nivel + 19;
	}

	public int GetGoldTotal ()
	{
		return (int)((float)GetVidaMax () * 0.4f);
	}

	public int GetVidaMax ()
	{
		int estrelas = Lista_Cartas.cartas.Find (s => s.ID == Conta.conta.clicker_id).Estrelas;
		// 8 more life per kill, scaled by stars: 5 kills and 2 stars give (100 + 40) * 1.9 = 266.
		return (int)((100 + (Conta.conta.clicker_kills * 8)) * ((estrelas * 0.9f) + 0.1f));
	}

	public int GetCartaIDRandom (int nivel)
	{
		// Star cap: 1 below level 20, 2 from 20, 3 from 40; from 50 a roll of 2-4 out of 0-4 (60%)
		// gives 4.
		int estrelas_max = 1;

		if (nivel >= 20) {
			estrelas_max = 2;
		}

		if (nivel >= 40) {
			estrelas_max = 3;
		}

		if (nivel >= 50) {
			int r = UnityEngine.Random.Range (0, 5);

			if (r >= 2) {
				estrelas_max = 4;
			} else {
				estrelas_max = 3;
			}
		}

		List<Carta> cartas_temp = Lista_Cartas.cartas.FindAll (c => c.Estrelas <= estrelas_max);
		return cartas_temp [UnityEngine.Random.Range (0, cartas_temp.Count)].ID;
	}

	public void Refill ()
	{
		UI_Manager.ui_manager.SetPainelRefillClicker ();
	}

	IEnumerator ContadorCliques ()
	{
		while (true) {

			// horaRefillPvp is read as seconds and drops by one each tick; below zero the taps
			// refill and the account is saved.
			TimeSpan t = new TimeSpan (0, 0, (int)Conta.conta.horaRefillPvp);
			this.txt_tempo.text = string.Format ("{0:00}h {1:00}m {2:00}s", t.Hours, t.Minutes, t.Seconds);

			if (Conta.conta.horaRefillPvp < 0.0) {
				Conta.conta.clicker_toques = GetMaxToques ();
				Server_Script.server.silent = false;
				Conta.conta.SetContaServer ();
				Conta.conta.Iniciar ();
				Atualizar ();
			} else {
				Conta.conta.horaRefillPvp -= 1;
			}

			yield return new WaitForSeconds (1f);
		}
	}
}
