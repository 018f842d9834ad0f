/*
 * Runs the trials screen. Start stores the instance and builds the stage master, then SetPainel
 * fills cost, power, stage, master and egg reward from Conta.conta.trials and asks the server for
 * the top ten, which arrive in ReceberJogadores. Lutar spends energy and hooks IrCombate onto the
 * server's last request. IrCombate builds the master's deck with GetDeck, which draws cards
 * through GerarDeck and GetCartaRandom and levels them until the target power is reached, then
 * fades to the combat scene.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine.UI;

public class Trials : MonoBehaviour {

	public static Trials trials;

	int n_cartas = 0;

	public Text txt_stage;
	public Text txt_master;
	public Text txt_ranks;
	public Text txt_nomes;
	public Text txt_energia;
	public Text txt_power;
	public Text txt_egg;
	public Text txt_ovos;
	public Image img_ovo;
	public Image img_monstro;

	public Sprite ovo1;
	public Sprite ovo2;


	public Jogador master;

	// Use this for initialization
	void Start () {

		trials = this;

		// master must exist before SetPainel runs, because SetPainel reads its name and element.
		master = GetMaster();
		SetPainel();
		
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void SetPainel(){

		txt_energia.text = GetCustoEnergia() + "" ;
		if ( Conta.conta.Energia >= GetCustoEnergia() ){
			txt_energia.color = Color.white;
		}else{
			txt_energia.color = Color.red;
		}

		txt_power.text = GetForca() + "" ;

		txt_stage.text = Lingua.lingua.GetString("stage","Stage" ) + " <color=#FFEF99FF>" + (Conta.conta.trials + 1) + "</color>";
		
		txt_master.text = master.Nome;
		txt_master.color = Elementos.elem.cor_elementos[(int)master.elemento];
		
		img_monstro.sprite = Resources.Load<Sprite>("Trials/"+master.Nome);

		if (Lista_Stages.lista_stages.GetTrialsTipoOvo(Conta.conta.trials) == 1){
			img_ovo.sprite = ovo2;
			txt_egg.text = Lingua.lingua.GetString("valorEggs","Valor Eggs" );
			txt_egg.color = new Color32(128,202,254,255);
		}else{
			img_ovo.sprite = ovo1;
			txt_egg.text = Lingua.lingua.GetString("holoEggs","Holo Eggs" );
			txt_egg.color = new Color32(128,202,254,255);
		}

		txt_ovos.text = "x" + Lista_Stages.lista_stages.GetOvosTrials(Conta.conta.trials);
		
		WWWForm form = new WWWForm();
		form.AddField("max_jogadores",10);
		
		Pedido pedido = new Pedido(Server_Script.GetTrialsTopURL, form, this, "ReceberJogadores","",true);
		Server_Script.server.SetDados(pedido);

	}

	public void ReceberJogadores(Dados d){

		string[,] a = d.dados;

		txt_nomes.text = string.Empty;
		txt_ranks.text = string.Empty;

		// Always reads ten rows, matching max_jogadores; a rank of "0" marks an empty slot shown
		// as dashes, and the player's own name is shown in green.
		for (int i = 0; i < 10; i++) {
			
			if ( a[i,1] != "0" ){

				if ( a[i,0] == Conta.conta.Nome ){
					txt_nomes.text += "<color=#33ff33>" + a[i,0] + "</color>\n";
				}else{
					txt_nomes.text += a[i,0] + "\n";
				}
				txt_ranks.text += int.Parse(a[i,1]) + "\n";

			}else{
				txt_nomes.text += "-\n";
				txt_ranks.text += "-\n";
			}
		}
	}

	public int GetForca(){
		// Example: trials 5 gives 1200 + 600 = 1800.
		return 1200 + Conta.conta.trials * 120;
	}

	public int GetCustoEnergia(){
		// Rises by one every 40 stages: trials 39 costs 3, and trials 40 costs 4.
		return (int)(Conta.conta.trials / 40f ) + 3;
	}

	public Deck GetDeck(int forca, int stage){


		// Example: stage 10 gives level 8 + 2 = 10, which is stored as the master's Nivel.
		int n = 8 + (int)(stage / 4f);
		master.Nivel = n;

		n_cartas = Conta.conta.CalcularCartasDeckMax(n);
		// Example: forca 1800 with 6 cards gives a range of 90 to 360 per card.
		int forcaMin = forca /20;
		int forcaMax = forca / (n_cartas - 1 );

		Deck deck = GerarDeck(forcaMin,forcaMax,n_cartas);
		int tentativas = 0;
		int z =0;
		int n_card = 0;

		deck.deck = deck.deck.OrderBy(c=>c.CalcularForcaCarta(c) ).ToList();
		// The deck is kept sorted weakest first, so n_card walks upward from the weakest card. In
		// 95% of steps a card gains a level, or an upgrade once its level is maxed; the other
		// steps add only an upgrade. A fully maxed card advances n_card and counts as a failed
		// try.
		while( deck.CalcularForcaDeck() < forca ){

			deck.deck = deck.deck.OrderBy(c=>c.CalcularForcaCarta(c) ).ToList();

			int up = UnityEngine.Random.Range(0,100);
			if (up<95){
				if ( deck.deck[n_card].Nivel < Carta.CalcularNivelMax(deck.deck[n_card].Estrelas) ){
					deck.deck[n_card].Nivel = deck.deck[n_card].Nivel + 1;
					Carta.CalcularStatsCarta(deck.deck[n_card]);
				}else if ( deck.deck[n_card].Upgrades < Carta.CalcularUpgradeMax(deck.deck[n_card].Estrelas) - 1 ){
					deck.deck[n_card].Upgrades = deck.deck[n_card].Upgrades + 1;
					Carta.CalcularStatsCarta(deck.deck[n_card]);
				}else{
					n_card++;
					if (n_card>deck.deck.Count-1){
						n_card = deck.deck.Count-1;
					}
					tentativas++;
				}
			}else{
				if ( deck.deck[n_card].Upgrades < Carta.CalcularUpgradeMax(deck.deck[n_card].Estrelas) - 1 ){
					deck.deck[n_card].Upgrades = deck.deck[n_card].Upgrades + 1;
					Carta.CalcularStatsCarta(deck.deck[n_card]);
				}else{
					tentativas++;
				}
			}

			// After 500 failed tries the deck is redrawn, and every sixth redraw also adds a card.
			if (tentativas>500){
				tentativas = 0;
				z++;
				n_card = 0;
				if (z>5){
					n_cartas = n_cartas +1;
					z = 0;
				}
				deck = GerarDeck(forcaMin,forcaMax,n_cartas);
			}

			deck.deck = deck.deck.OrderBy(c=>c.CalcularForcaCarta(c) ).ToList();

		}

		return deck;
	}
	
	public Deck GerarDeck(int forcaMin, int forcaMax, int n_cartas){

		Deck d = new Deck();
		int tentativas = 0;

		int forcaMaxAux = forcaMax;
		int forcaMinAux = forcaMin;
		for( int i = 0; i < n_cartas;i++){

			Carta c = GetCartaRandom(forcaMaxAux,forcaMinAux);
			if (c==null){
				// Each failed draw widens the range by 2% in each direction, and a success
				// restores it. After 500 failures overall the loop stops, and the deck may hold
				// fewer than n_cartas cards.
				forcaMaxAux = (int)(forcaMaxAux *1.02f);
				forcaMinAux = (int)(forcaMinAux *0.98f);
				i=i-1;
				tentativas++;
				if (tentativas>500){
					Debug.LogError("muito erro");
					break;
				}
			}else{
				forcaMaxAux = forcaMax;
				forcaMinAux = forcaMin;
				d.deck.Add(c);
			}
		}

		return d;

	}
	
	public Carta GetCartaRandom(int forcaMax, int forcaMin){

		// Returns a new Carta built from a random card whose strength lies in the range, or null
		// if none does.
		List<Carta> lista = Lista_Cartas.cartas.FindAll(c=>c.CalcularForcaCarta(c) <= forcaMax && c.CalcularForcaCarta(c) >= forcaMin );

		if (lista.Count >0 ){
			return new Carta(lista[UnityEngine.Random.Range(0,lista.Count)] );
		}

		return null;
	}

	public void Lutar(){

		if ( Conta.conta.Energia >= GetCustoEnergia() ){

			if (Conta.conta.Inventory.Count < Conta.conta.InventoryMax){

				Som.som.confirm.Play();

				Conta.conta.Energia -= GetCustoEnergia();
				Conta.conta.panel_conta_ui.AtualizarTextos();
				Conta.conta.StartContadorEnergia();
				Conta.conta.SetContaServer();

				// IrCombate is not called here; it is set as the function of the server's
				// ultimo_pedido, after SetContaServer.
				Server_Script.server.ultimo_pedido.script = this;
				Server_Script.server.ultimo_pedido.function = "IrCombate";


			}else{
				UI_Manager.ui_manager.SetPainelInventoryFull();
			}
		}else{
			UI_Manager.ui_manager.SetPainelNotEnough("energy");
		}

	}

	public Jogador GetMaster(){

		string nome = string.Empty;
		Elemento element = Elemento.Neutral;
		int number = 0;

		// number cycles from 1 to 40 over trials + 1 steps, giving ten stages per master: trials 0
		// to 9 give Phirillix, 10 to 19 Dractic, 20 to 29 Magmeron and 30 to 39 Vultius, then the
		// cycle repeats, so trials 45 gives Phirillix again.
		for (int i = 1 ; i <= Conta.conta.trials+1 ; i++){

			number++;
			if (number>40){
				number = 1;
			}

			if (number<=10){
				nome = "Phirillix";
				element = Elemento.Nature;
			}else if (number<=20 && number>10 ){
				nome = "Dractic";
				element = Elemento.Water;
			}else if (number<=30 && number>20 ){
				nome = "Magmeron";
				element = Elemento.Fire;
			}else if (number<=40 && number>30 ){
				nome = "Vultius";
				element = Elemento.Dark;
			}
			

		}

		Jogador j = new Jogador(nome,element);
		return j;
	}

	public void IrCombate(){

		master.deck = GetDeck(GetForca(),Conta.conta.trials);
		
		Lista_Stages.adversario = master;
		
		Lista_Stages.lista_stages.trials = true;
		Lista_Stages.lista_stages.pvp = false;
		
		UI_Manager.ui_manager.Fade(true,GoToCombate);
		
	}

	public void GoToCombate(){
		Application.LoadLevel("Combate");
	}
}
