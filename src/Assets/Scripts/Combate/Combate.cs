/*
 * Runs one card battle between the local player and an opponent as a repeating turn loop. Start
 * sets up the scene and both sides, and after the screen fade Inicio deals the opening cards and
 * picks who starts. Each turn then runs Draw, MainFase, a card play (JogarCarta or
 * JogarCartaInimigo), Combater, the CombateJogadores coroutine and Fim. Fim flips turno_jogador
 * and calls Draw again, so the loop continues until acabou is set, as Ganhar, Perder and Surrender
 * do. AtualizarTurno reassigns jogadorTurno and adversarioTurno each turn, and the phases read
 * them; the coroutine pauses on esperarSpell and esperarMorta until other code clears them.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class Combate : MonoBehaviour
{

    /// <summary>
    /// Assigned in Start, so it points at the most recently started combat; other scripts use it to
    /// reach this instance.
    /// </summary>
    public static Combate combate;

    /// <summary>
    /// Decides which side becomes jogadorTurno, which slot group is sent behind, the arrow's target
    /// angle, the attack animation and which portrait AtacarJogador hits.
    /// </summary>
    public bool turno_jogador = true;

    public JogadorCombate jogador;
    public JogadorCombate inimigo;
    /// <summary>
    /// Reassigned on every turn change by AtualizarTurno; jogadorTurno is the side acting now and
    /// adversarioTurno the side being attacked.
    /// </summary>
    public JogadorCombate jogadorTurno;
    public JogadorCombate adversarioTurno;
    public FaseTurno faseTurno;
    public GameObject Spell_UI;
    public GameObject Cartas_Mao;

    /// <summary>
    /// Set by MainFase when the player must pick a card. JogarCarta does nothing unless it is set
    /// and clears it on entry, so only one card can be played per main phase.
    /// </summary>
    public bool esperarEscolherCarta;

    /// <summary>
    /// Incremented once in Inicio and once per Fim. The label shows turnos / 2 with integer
    /// division, so turns 2 and 3 both show round 1.
    /// </summary>
    public int turnos;

    public bool auto;

    public Text txt_turno;
    public Image SetaTurno;
    /// <summary>
    /// Cycles through 1, 2 and 3 and is applied as Time.timeScale only during the combat phase.
    /// </summary>
    public int speed = 1;
    public Text txt_speed;


    public Carta_UI dragged;

    /// <summary>
    /// CombateJogadores sets this before each buff or spell check and yields every frame until
    /// other code sets it back to false.
    /// </summary>
    public bool esperarSpell;
    /// <summary>
    /// The attack step waits while this is true and acabou is false, which lets attack resolution
    /// elsewhere hold the combat loop.
    /// </summary>
    public bool esperarMorta;

    public bool pause;
    /// <summary>
    /// Once true, Fim does nothing and CombateJogadores parks at the start of its next attacker
    /// iteration.
    /// </summary>
    public bool acabou;

    public static Canvas canvas;

    public Sprite sprite_autoOn;
    public Sprite sprite_autoOff;
    public Button toggle_auto;

    public GameObject panel_victory;

    /// <summary>
    /// Anchor transforms for the hand layout chosen in MeterCartaMao, for one, two or three cards.
    /// </summary>
    public GameObject pos_CartaMeio;
    public GameObject pos_CartaEsq2;
    public GameObject pos_CartaDir2;
    public GameObject pos_CartaEsq3;
    public GameObject pos_CartaDir3;

    public Animator mao_anim;

    public Slots slots_jogador;
    public Slots slots_inimigo;

    public GameObject prefab_damage;
    public GameObject prefab_spawn;
    public GameObject prefab_destroy;
    public GameObject prefab_charge;

    public GameObject prefab_playerDamage;

    public Image background;

    public Panel_RankJogador perfil_jogador;
    public Panel_RankJogador perfil_inimigo;

    /// <summary>
    /// True while the player may still drop a card on the board; TestarOverlap clears it on a
    /// successful drop and sets it again when the card bounces back.
    /// </summary>
    public bool meterCarta;

    public GameObject panel_surrender;


    
    void Start()
    {
        int z = 0;
        // PvP and trials pick a random background from 1 to 11 because Random.Range excludes its
        // integer upper bound. Stages use the zone index plus one, so zone 0 loads BG1.
        if(Lista_Stages.lista_stages.pvp || Lista_Stages.lista_stages.trials)
        {
            z = UnityEngine.Random.Range(1, 12);
        }
        else
        {
            z = Lista_Stages.lista_stages.id_zona + 1;
        }

        background.sprite = Resources.Load<Sprite>("Background/BG" + z);
        // Loads the particle prefab with the same number and makes it the canvas's first child, so
        // it draws behind every other UI element.
        GameObject g = Instantiate(Resources.Load<GameObject>("Background/Particulas/Particula BG" + z));
        g.transform.SetParent(GameObject.Find("Canvas").transform, false);
        g.transform.SetAsFirstSibling();

        Som.som.musicaCombate.Play();
        Som.som.musicaMenu.Stop();

        combate = this;
        panel_victory.SetActive(false);

        canvas = GameObject.Find("Canvas").GetComponent<Canvas>();
        // Both fighters' Vida is reset from GetVidaTrait before the Jogador wrappers are built, so
        // each fight starts with recomputed health.
        Conta.conta.Jogador.Vida = Conta.conta.Jogador.GetVidaTrait(false);
        Conta.conta.Jogador.Estrelas = Conta.conta.GetEstrelas();
        Lista_Stages.adversario.Vida = Lista_Stages.adversario.GetVidaTrait(false);
        Jogador jog1 = new Jogador(Conta.conta.Jogador);
        Jogador jog2 = new Jogador(Lista_Stages.adversario);
        jogador.SetJogador(jog1,true);
        inimigo.SetJogador(jog2,false);

        // Pre-sizes each board list to its slot count; Capacity only reserves space and does not
        // cap the list.
        jogador.campo_ui.Capacity = slots_jogador.slots.Length;
        inimigo.campo_ui.Capacity = slots_inimigo.slots.Length;

        jogador.anim.Play("barra_Combate_jogador_intro", 0, 0);
        inimigo.anim.Play("barra_Combate_inimigo_intro", 0, 0);

		Resources.UnloadUnusedAssets ();
        // Combat starts only after the fade finishes, by way of the Comecar callback.
        UI_Manager.ui_manager.Fade(false, Comecar); 
    }

    public void Comecar() {

        // Invoke finds the method by its string name, so renaming Inicio stops the battle from
        // starting without a compile error.
        Invoke("Inicio", 0.2f);
    }

    public void Inicio() {
        // The player draws through DrawJogador, which also builds the card UI and lays out the
        // hand. The enemy draws data only; its cards get UI when played.
        DrawJogador();
        DrawJogador();
        inimigo.DrawCard();
        inimigo.DrawCard();
        // z lies in 0 to 9, and only 6 to 9 give the player the first turn, a 4 in 10 chance.
        int z = Random.Range(0, 10);
        if (z > 5) {
            turno_jogador = true;
        }
        else
        {
            turno_jogador = false;
        }
        // turnos becomes 1 before the first AtualizarTurno, so the label starts at 0.
        turnos++;
        AtualizarTurno();
        Draw() ;
    }


    public void AtualizarTurno() {
        if (turno_jogador) {
            // The waiting side's slot group is moved to the first sibling position, so it renders
            // under the active side's cards.
            slots_inimigo.transform.SetAsFirstSibling();
            jogadorTurno = jogador;
            adversarioTurno = inimigo;
        }
        else
        {
            slots_jogador.transform.SetAsFirstSibling();
            jogadorTurno = inimigo;
            adversarioTurno = jogador;
        }
        RodarSetaTurno();
        txt_turno.text = (turnos / 2) + "";
    }
    public void RodarSetaTurno()
    {
        // Stopping by name before restarting prevents two lerps from fighting over the arrow when
        // turns change quickly.
        StopCoroutine("LerpSetaTurno");
        StartCoroutine("LerpSetaTurno");
    }
    IEnumerator LerpSetaTurno()
    {
        float x = 0;
        float angle = 0;
        // The arrow starts at the opposite angle: a player turn animates from 0 to -180, an enemy
        // turn from -180 to 0.
        if (turno_jogador)
        {
            angle = -180;
            x = 0;
        }
        else
        {
            angle = 0;
            x = -180;
        }

        while (x != angle)
        {
            // Each frame moves 15% of the remaining gap. From 0 toward -180 the angle goes -27,
            // then -49.95, and so on, easing out.
            x = Mathf.Lerp(x, angle, 0.15f);
            SetaTurno.transform.rotation = Quaternion.Euler(0, 0, x);
            yield return new WaitForEndOfFrame();
        }
        // Snaps to the exact final angle once the loop exits.
        SetaTurno.transform.rotation = Quaternion.Euler(0, 0, angle);
    }

    /// <summary>
    /// The active side draws at most one card, and only if its deck isn't empty and it holds fewer
    /// than 3. Only the player's card gets UI. MainFase runs in every case.
    /// </summary>
    public void Draw() {
        faseTurno = FaseTurno.Draw;
        if (jogadorTurno.deck_combate.Count > 0 && jogadorTurno.mao.Count < 3) {
            Carta c1 = jogadorTurno.DrawCard();
            if (turno_jogador)
            {
                CriarCarta(c1, true);
                AtualizarCartasMao();
            }
            
        }
        MainFase();
    }
   
    /// <summary>
    /// Draws for the local player without the hand-size check in Draw; it is used for the opening
    /// deal.
    /// </summary>
    public void DrawJogador()
    {
        if (jogador.deck_combate.Count > 0)
        {
            Carta c1 = jogador.DrawCard();
            CriarCarta(c1, true);
        }
        AtualizarCartasMao();
    }

    /// <summary>
    /// Chooses among three outcomes: play a card, go straight to combat when nothing can be played
    /// but the board has cards, or end the turn when both hand and board are empty.
    /// </summary>
    public void MainFase() {
      
        faseTurno = FaseTurno.Main;
        // Playing needs a non-empty hand and fewer than 5 cards on the board, matching the five
        // lanes CombateJogadores checks.
        if (jogadorTurno.mao.Count > 0 && jogadorTurno.campo.Count < 5) {
            if (turno_jogador)
            {
                esperarEscolherCarta = true;
                meterCarta = true;
				Som.som.popup.Play();
				mao_anim.Play("mao_cima");
                if (auto)
                {
                    // Picks a random index from mao.Count but indexes mao_ui, so both lists must
                    // stay the same length.
                    JogarCarta(jogador.mao_ui[Random.Range(0, jogador.mao.Count)]);
                }
            }
            else
            {
                // The enemy plays at once with no wait for input.
                JogarCartaInimigo();
				Som.som.popup.Play();
			
            }
        }
        else if (jogadorTurno.campo.Count > 0)
        {
            
            Combater();
        }
        else
        {
        
            Fim();
        }
    
    }

    /// <summary>
    /// Cycles 1→2→3→1. Outside combat, timeScale is left alone and the new speed is applied when
    /// CombateJogadores next starts.
    /// </summary>
    public void MudarSpeed() {
        speed++;
        if (speed > 3)
            speed = 1;
        if(faseTurno == FaseTurno.Combate)
            Time.timeScale = speed;
        txt_speed.text = speed + "x";
    }
    /// <summary>
    /// Switching auto on while the player is choosing plays a random card at once; outside
    /// selection, JogarCarta's guard makes the call do nothing.
    /// </summary>
    public void Auto()
    {
        auto = !auto;
        if (auto)
        {
            toggle_auto.image.sprite = sprite_autoOn;
        }
        else
        {
            toggle_auto.image.sprite = sprite_autoOff;
        }
        if(auto && jogador.mao_ui.Count > 0)
        JogarCarta(jogador.mao_ui[Random.Range(0, jogador.mao.Count)]);
    }

    /// <summary>
    /// Shared entry point for a tapped card, a card dragged onto a slot through TestarOverlap, and
    /// auto play.
    /// </summary>
    public void JogarCarta(Carta_UI carta_ui) {
       
        if (turno_jogador && esperarEscolherCarta)
        {
            mao_anim.CrossFade("mao_idle", 0.3f);
            esperarEscolherCarta = false;
            // A card without a slot goes to the first slot marked vazio. First throws
            // InvalidOperationException if no slot is empty.
            if (carta_ui.slot == null)
                carta_ui.MoverSlot(slots_jogador.slots.First(s => s.vazio));
            jogador.JogarCard(carta_ui);
            carta_ui.SetCartaCombate(true,false);
            carta_ui.DesativarEventos(true);
            // Combat or Fim follows after 1.2 seconds of scaled time, which gives the placement
            // animation time to play.
            if (jogador.campo.Count > 0)
            {
                Invoke("Combater", 1.2f);
            }
            else
            {
                Invoke("Fim", 1.2f);
            }
        }
    }
    /// <summary>
    /// The enemy plays a card chosen by JogarCardRandom into a randomly chosen empty slot.
    /// </summary>
    public void JogarCartaInimigo()
    {
        if (!turno_jogador)
        {
            Carta card = inimigo.JogarCardRandom();
            List<int> posicoes = new List<int>();
            for (int i = 0; i < slots_inimigo.slots.Length; i++)
            {
                if (slots_inimigo.slots[i].vazio)
                {
                    posicoes.Add(i);
                }
            }
            // Random.Range excludes the count, so r is a valid index into posicoes whenever at
            // least one slot is empty.
            int r = Random.Range(0,posicoes.Count);
            // CriarCarta with false already adds the card to inimigo.campo_ui and disables its
            // input events.
            Carta_UI card_ui = CriarCarta(card, false);
            card_ui.MoverSlot(slots_inimigo.slots[posicoes[r]]);
            if (inimigo.campo.Count > 0)
            {
                Invoke("Combater", 1.2f);
            }
            else
            {
                Invoke("Fim", 1.2f);
            }
        }
    }
    /// <summary>
    /// Puts a card on the acting side's board in a random empty slot. The player's card enters
    /// mao_ui through CriarCarta and is then passed to JogarCard; the enemy's card is already in
    /// campo_ui.
    /// </summary>
    public void SummonCarta(Carta carta)
    {
        List<int> posicoes = new List<int>();
        if (!turno_jogador)
        {
            for (int i = 0; i < slots_inimigo.slots.Length; i++)
            {
                if (slots_inimigo.slots[i].vazio)
                {
                    posicoes.Add(i);
                }
            }
        }
        else
        {
            for (int i = 0; i < slots_jogador.slots.Length; i++)
            {
                if (slots_jogador.slots[i].vazio)
                {
                    posicoes.Add(i);
                }
            }
        }
        int r = Random.Range(0, posicoes.Count);
        Carta_UI card_ui = CriarCarta(carta, turno_jogador);
        if (turno_jogador)
        {
            jogadorTurno.JogarCard(card_ui);
        } 
        if (!turno_jogador)
        {
            card_ui.MoverSlot(slots_inimigo.slots[posicoes[r]]);
        }
        else
        {
            card_ui.MoverSlot(slots_jogador.slots[posicoes[r]]);
        }
    }

    /// <summary>
    /// Places the given card the same way SummonCarta does, in a random empty slot of the side
    /// whose turn it is.
    /// </summary>
    public void CloneCarta(Carta carta, float percent)
    {
        List<int> posicoes = new List<int>();
        if (!turno_jogador)
        {
            for (int i = 0; i < slots_inimigo.slots.Length; i++)
            {
                if (slots_inimigo.slots[i].vazio)
                {
                    posicoes.Add(i);
                }
            }
        }
        else
        {
            for (int i = 0; i < slots_jogador.slots.Length; i++)
            {
                if (slots_jogador.slots[i].vazio)
                {
                    posicoes.Add(i);
                }
            }
        }
        int r = Random.Range(0, posicoes.Count);
        Carta_UI card_ui = CriarCarta(carta, turno_jogador);
        if (turno_jogador)
        {
            jogadorTurno.JogarCard( card_ui);
        }

        if (!turno_jogador)
        {
            card_ui.MoverSlot(slots_inimigo.slots[posicoes[r]]);
        }
        else
        {
            card_ui.MoverSlot(slots_jogador.slots[posicoes[r]]);
        }

    }
    /// <summary>
    /// Handles a dragged card being dropped. It finds the nearest player slot by anchored position
    /// and plays the card there if that slot is within 150 units and empty.
    /// </summary>
    public void TestarOverlap(Carta_UI carta_ui) {
        // The 9999 start value makes the first slot always the first candidate.
        float dist = 9999;
        int slot = 0;
        for (int i = 0; i < slots_jogador.slots.Length; i++)
        {
            if (Vector2.Distance(carta_ui.rect.anchoredPosition, slots_jogador.slots[i].img_slot.rectTransform.anchoredPosition) < dist)
            {
                dist = Vector2.Distance(carta_ui.rect.anchoredPosition, slots_jogador.slots[i].img_slot.rectTransform.anchoredPosition);
                slot = i;
            }
        }

        // A card dropped 120 units from an empty slot is played there; at 160 units, or on an
        // occupied slot, it goes back to the hand.
        if (dist < 150f && slots_jogador.slots[slot].vazio)
        {
            
            carta_ui.MoverSlot(slots_jogador.slots[slot]);
            JogarCarta(carta_ui);
            AtualizarCartasMao();
            meterCarta = false;
        }
        else
        {
            // Returns the card to its hand anchor, raises the hand again and re-arms meterCarta so
            // the player can try again.
            carta_ui.MudarParentTemp(true);
            carta_ui.Mover(new Vector3(0, 0, 0),false);
            mao_anim.Play("mao_cima");
            meterCarta = true;
        }
    }

    public void MoverParaCarta(Carta_UI carta, JogadorCombate jog)
    {
        int id = jog.campo_ui.FindIndex((Carta_UI card) =>
        {
            return card == carta;
        });
    }

    /// <summary>
    /// Called directly and by name through Invoke; the coroutine is started by string as well.
    /// </summary>
    public void Combater() {
        faseTurno = FaseTurno.Combate;
        StartCoroutine("CombateJogadores");
    }
    /// <summary>
    /// The acabou guard makes late Invoke calls harmless after the battle ends.
    /// </summary>
    public void Fim() { 

        if (!acabou) { 
        faseTurno = FaseTurno.Fim;
        // Cooldowns drop for the side that just acted, its player and each of its board cards,
        // before the turn changes hands.
        jogadorTurno.ReduzirCooldowns();
        foreach (PersonagemCombate c in jogadorTurno.campo_ui)
        {
            if (c != null)
            {
                c.ReduzirCooldowns();
            }
        }
        // Flipping the flag and calling AtualizarTurno swaps the acting side; Draw then starts the
        // next turn and the loop continues.
        turno_jogador = !turno_jogador;
        AtualizarCartas(false, "campo");
        AtualizarCartas(true, "campo");
        turnos++;
        AtualizarTurno();
        Draw();
        }
    }

    /// <summary>
    /// Ends the battle as a loss: it plays the defeat music, resets speed and shows the result
    /// panel.
    /// </summary>
    public void Perder() {
        acabou = true;
        Som.som.musicaCombate.Stop();
        Som.som.musicaDefeat.Play();
        Som.som.musicaMenu.PlayDelayed(10);
        int z = Lista_Stages.lista_stages.id_stage;
        int w = Lista_Stages.lista_stages.id_zona;
        int d = Lista_Stages.lista_stages.dificuldade;
        speed = 1;
        Time.timeScale = 1;
        panel_victory.SetActive(true);
        if (!Lista_Stages.lista_stages.pvp)
        {
            if (!Lista_Stages.lista_stages.trials)
            {
                // Loss rewards are one tenth of the win rewards with integer division, so 95 XP
                // becomes 9.
                panel_victory.GetComponent<Panel_Victory_UI>().SetPainel(true
                , Lista_Stages.RewardsXP(w, z, d, false) / 10
                , Lista_Stages.RewardsGold(w, z, d, false) / 10, 
                false);
            }
            else
                panel_victory.GetComponent<Panel_Victory_UI>().SetPainel(true
                    , Lista_Stages.TrialsRewardXP(Conta.conta.trials) / 10
                    , Lista_Stages.TrialsRewardGold(Conta.conta.trials) / 10,
                    false);
        }
        else
        {
            // PvP gives no rewards on either result.
            panel_victory.GetComponent<Panel_Victory_UI>().SetPainel(true
                  , 0
                  , 0,
                  false);
        }
       
        // StopAllCoroutines halts the combat coroutine and the arrow lerp; pending Invoke calls
        // are not cancelled by it and are stopped by the acabou guard in Fim.
        StopAllCoroutines();
    }

    /// <summary>
    /// Ends the battle as a win, records stage or trial progress, then shows the rewards.
    /// </summary>
    public void Ganhar() {
        acabou = true;
        Som.som.musicaCombate.Stop();
        Som.som.musicaWin.Play();
        Som.som.musicaMenu.PlayDelayed(7);
        int z = Lista_Stages.lista_stages.id_stage;
        int w = Lista_Stages.lista_stages.id_zona;
        int d = Lista_Stages.lista_stages.dificuldade;
        // The number of stages in this zone at this difficulty.
        int maxStages = Lista_Stages.stages[w, d].Count;
        bool newStage = false;

        // Set to 1 on every win, in PvP and trials too.
        Conta.conta.tutorial = 1;

        if (!Lista_Stages.lista_stages.pvp)
        {
            if (!Lista_Stages.lista_stages.trials)
            {
                // Progress combines stage and difficulty. With maxStages 10, d 1 and z 3 the index
                // is 13. If Stages[w] is 14 or less, it becomes 15 and newStage is true; replaying
                // an older stage changes nothing.
                if (z + (maxStages * d) >= Conta.conta.Stages[w] - 1)
                {
                    Conta.conta.Stages[w] = z + (maxStages * d) + 2;
                    newStage = true;
                    // The next zone is unlocked with 1 once progress passes maxStages and that
                    // zone is still at 0 or below. With maxStages 10, d 0 and z 9, Stages[w]
                    // becomes 11 and the next zone opens.
                    if (Conta.conta.Stages[w] > maxStages && Conta.conta.Stages[w + 1] <= 0)
                    {
                        Conta.conta.Stages[w + 1] = 1;
                    }
                }
            }else
                Conta.conta.trials++;
        }
        // Resets speed and timeScale so the result panel and later screens run at normal speed.
        speed = 1;
        Time.timeScale = 1;
        panel_victory.SetActive(true);
        // Trial rewards use trials - 1 because the counter was already incremented above, which
        // gives the reward for the trial just won.
        if (!Lista_Stages.lista_stages.pvp)
        {
            if (!Lista_Stages.lista_stages.trials)
            {
                panel_victory.GetComponent<Panel_Victory_UI>().SetPainel(false
                , Lista_Stages.RewardsXP(w, z, d, false)
                , Lista_Stages.RewardsGold(w, z, d, false),
                newStage);
            }
            else
                panel_victory.GetComponent<Panel_Victory_UI>().SetPainel(false
                    , Lista_Stages.TrialsRewardXP(Conta.conta.trials - 1)
                    , Lista_Stages.TrialsRewardGold(Conta.conta.trials - 1),
                    true);
        }
        else
        {
            panel_victory.GetComponent<Panel_Victory_UI>().SetPainel(false
                  , 0
                  , 0,
                  false);
        }

        StopAllCoroutines();
    }

    void Update()
    {

    }

    /// <summary>
    /// Player cards spawn at y -300, below the board, and join mao_ui. Enemy cards spawn at +300
    /// and go straight into campo_ui with input disabled. Callers still have to place the card in
    /// the hand or a slot.
    /// </summary>
    public Carta_UI CriarCarta(Carta c, bool jog) {

        GameObject carta = Instantiate(UI_Manager.ui_manager.carta_prefab);
        carta.transform.SetParent(canvas.transform, false);
        RectTransform rect = carta.GetComponent<RectTransform>();
        float y = 300f;
        if (jog)
        {
            y = -300f;
        }
        rect.anchoredPosition = new Vector3(0f, y, 0);
        Carta_UI carta_ui = carta.GetComponent<Carta_UI>();
        carta_ui.SetCarta(c, this);
        carta_ui.SetCartaCombate(jog, jog);
        if (jog)
        {
            jogador.mao_ui.Add(carta_ui);
        }
        else
        {
            inimigo.campo_ui.Add(carta_ui);
            carta_ui.DesativarEventos(true);
        }
        return carta_ui;
    }
    public void AtualizarCartas(bool jogador, string tipo) {
    }
    /// <summary>
    /// Walks mao.Count and indexes mao_ui, so it relies on the two lists lining up.
    /// </summary>
    public void AtualizarCartasMao()
    {
        for (int i = 0; i < jogador.mao.Count; i++)
        {
            MeterCartaMao(jogador.mao_ui[i], i);
        }
    }

    /// <summary>
    /// The layout depends on hand size: one card goes in the middle, two go left and right, three
    /// go left, middle and right. Any other count leaves pos null.
    /// </summary>
    public void MeterCartaMao(Carta_UI carta, int i) {
        Transform pos = null;
        if (jogador.mao.Count == 1)
        {
            pos = pos_CartaMeio.transform;
        }
        else if (jogador.mao.Count == 2)
        {
            if (i == 0)
            {
                pos = pos_CartaEsq2.transform;
            }
            if (i == 1)
            {
                pos = pos_CartaDir2.transform;
            }
        }
        else if (jogador.mao.Count == 3)
        {
            if(i == 0)
            {
                pos = pos_CartaEsq3.transform;
            }
            if (i == 1)
            {
                pos = pos_CartaMeio.transform;
            }
            if (i == 2)
            {
                pos = pos_CartaDir3.transform;
            }
        }
        // Keeps the world position while reparenting, then Mover animates the card to the anchor's
        // local origin.
        carta.transform.SetParent(pos, true);
        carta.Mover(new Vector3(0, 0, 0), true);
    }

    IEnumerator CombateJogadores() {
        Time.timeScale = speed;
        yield return new WaitForSeconds(0.1f);
        // Snapshots both boards by slot id 0 to 4, so each attacker faces the enemy card in the
        // same lane; an empty lane stays null.
        Carta_UI[] adversario_campo_ui_temp = new Carta_UI[5];
        Carta_UI[] jogador_campo_ui_temp = new Carta_UI[5];
        for (int i = 0; i < 5; i++)
        {
            adversario_campo_ui_temp[i] = adversarioTurno.campo_ui.Find((Carta_UI c) => { return c.slot.id == i; });
            jogador_campo_ui_temp[i] = jogadorTurno.campo_ui.Find((Carta_UI c) => { return c.slot.id == i; });
        }

        for (int i = 0; i < jogador_campo_ui_temp.Length; i++)
        {
            // After the battle ends, the coroutine waits here until StopAllCoroutines removes it.
            while (acabou)
            {
              yield return null;
            }
            if (jogador_campo_ui_temp[i] != null)
            {

                // The buff check runs first and the spell check second, and each waits for the
                // flag to be cleared before going on.
                esperarSpell = true;
                jogador_campo_ui_temp[i].TestarBuff();
                while (esperarSpell)
                {
                    yield return null;
                }
                esperarSpell = true;
                jogador_campo_ui_temp[i].TestarSpell();
                while (esperarSpell)
                {
                    yield return null;
                }


                // The lanes are re-read after spells because spell resolution may have changed
                // either board.
                for (int j = 0; j < 5; j++)
                {
                 
                    adversario_campo_ui_temp[j] = adversarioTurno.campo_ui.Find((Carta_UI c) => { return c.slot.id == j; });
                    jogador_campo_ui_temp[j] = jogadorTurno.campo_ui.Find((Carta_UI c) => { return c.slot.id == j; });
                }
                if (!acabou)
                {
                    // A living enemy card in the same lane takes the hit; otherwise the opposing
                    // player is attacked directly.
                    if (adversario_campo_ui_temp[i] != null && adversario_campo_ui_temp[i].Vida > 0)
                    {
                        esperarMorta = true;
                        if (turno_jogador)
                        {
                            jogador_campo_ui_temp[i].anim.Play("attack");
                        }
                        else
                        {
                            jogador_campo_ui_temp[i].anim.Play("attack2");
                        }
                        // A 0.3 second scaled delay lets the hit land mid-animation; at speed 3
                        // this is 0.1 real seconds.
                        yield return new WaitForSeconds(0.3f);
                        AtacarCarta(jogador_campo_ui_temp[i], adversario_campo_ui_temp[i]);

                        while (esperarMorta && !acabou)
                        {

                            yield return null;

                        }
                        yield return new WaitForSeconds(0.35f);
                    }
                    else
                    {
                        if (turno_jogador)
                        {
                            jogador_campo_ui_temp[i].anim.Play("attack");
                        }
                        else
                        {
                            jogador_campo_ui_temp[i].anim.Play("attack2");
                        }
                        yield return new WaitForSeconds(0.3f);
                        AtacarJogador(jogador_campo_ui_temp[i], turno_jogador);
                        while (esperarMorta && !acabou)
                        {

                            yield return null;
                        }
                        yield return new WaitForSeconds(0.35f);
                    }
                }
            
            }
        }
        AtualizarCartas(false, "campo");
        AtualizarCartas(true, "campo");
        yield return new WaitForSeconds(0.1f);
        // timeScale goes back to 1 before Fim, so the next draw and main phase run at normal
        // speed.
        Time.timeScale = 1;
        Fim();
    }

    /// <summary>
    /// Damage is the elemental counter multiplier times the attacker's current attack, truncated to
    /// int. A multiplier of 1.5 and attack 7 give 10.
    /// </summary>
    public void AtacarCarta(Carta_UI origem, Carta_UI destino) {
        destino.LevarDano((int)(Elementos.CalcularCounter(origem.carta.Elemento, destino.carta.Elemento) * origem.AtaqueAtual),origem.elemento);
        GameObject damage = Instantiate(prefab_damage);
        damage.transform.SetParent(destino.carta_visual.transform, false);
        // With sound effects off, the spawned prefab's audio is muted instead of skipped.
        if (!UI_Manager.ui_manager.sfx)
        {
            damage.GetComponent<AudioSource>().volume = 0;
        }

    }

    /// <summary>
    /// ini is turno_jogador, so true hits the enemy and false hits the local player. Direct player
    /// hits use plain attack with no elemental multiplier.
    /// </summary>
    public void AtacarJogador(Carta_UI origem, bool ini) {
        if (ini)
        {
            inimigo.LevarDano(origem.AtaqueAtual,origem.elemento);
            GameObject damage = Instantiate(prefab_playerDamage);
            damage.transform.SetParent(inimigo.img_Portrait.transform, false);
            if (!UI_Manager.ui_manager.sfx)
            {
                damage.GetComponent<AudioSource>().volume = 0;
            }
        }
        else
        {
            jogador.LevarDano(origem.AtaqueAtual, origem.elemento);
            GameObject damage = Instantiate(prefab_playerDamage);
            damage.transform.SetParent(jogador.img_Portrait.transform, false);
            if (!UI_Manager.ui_manager.sfx)
            {
                damage.GetComponent<AudioSource>().volume = 0;
            }
        }
      
    }

    public void MostrarSurrender()
    {
        Som.som.popup.Play();
        panel_surrender.SetActive(true);
        // A timeScale of 0 freezes WaitForSeconds in coroutines and pending Invoke calls while the
        // panel is open.
        Time.timeScale = 0;
    }
    /// <summary>
    /// Plays the closing animation and disables the panel 0.4 seconds later. It restores timeScale
    /// to 1, or to speed during combat, so paused waits resume at the chosen rate.
    /// </summary>
    public void Resume()
    {
        Som.som.close.Play();
        Som.som.popup.Play();
            panel_surrender.GetComponent<Animator>().Play("panelPause", 0, 0);
            Invoke("DesativarSurrender", 0.4f);
        
        Time.timeScale = 1;
        if(faseTurno == FaseTurno.Combate)
            Time.timeScale = speed;
    }
    public void DesativarSurrender()
    {
        panel_surrender.SetActive(false);
    }
    /// <summary>
    /// Stops everything first, then marks the player dead and the battle over so Fim and the combat
    /// loop stay idle, and finally reuses Perder for the loss screen.
    /// </summary>
    public void Surrender()
    {
        Time.timeScale = 1;
        StopAllCoroutines();
        jogador.Vida = 0;
        acabou = true;
        esperarMorta = true;
        panel_surrender.SetActive(false);
        Perder();
    }


    /// <summary>
    /// Cross-fades every hand card back to idle over 0.2 seconds.
    /// </summary>
    public void ResetAnimMao() {
        for (int i = 0; i < jogador.mao_ui.Count; i++)
        {
            jogador.mao_ui[i].anim.CrossFade("idle", 0.2f);
        }
    }


    /// <summary>
    /// Builds the target list for a spell based on spell.Cast. An empty list means there is no
    /// valid target.
    /// </summary>
    public List<PersonagemCombate> TestarTargetSpell(PersonagemCombate origem, Spell spell)
    {
         List<PersonagemCombate> targets = new List<PersonagemCombate>();
        JogadorCombate adversario;
        JogadorCombate amigo;
        List<Carta_UI> adversario_campo;
        List<Carta_UI> amigo_campo;
        // Friend and foe sides come from the caster's IsInimigo, not from whose turn it is.
        if (!origem.IsInimigo)
        {
             adversario = inimigo;
             amigo = jogador;
            amigo_campo = jogador.campo_ui;
            adversario_campo = inimigo.campo_ui;
        }
        else
        {
            adversario = jogador;
            amigo = inimigo;
            amigo_campo = inimigo.campo_ui;
            adversario_campo = jogador.campo_ui;
        }
        switch (spell.Cast)
        {
            case CastSpell.Self:
                // A self heal at full health gets no target. Summon and Clone get none when the
                // acting side already has five or more board cards.
                if (spell.Tipo == TipoSpell.Heal && origem.Vida >= origem.VidaMax)
                {

                }else
                if ((spell.Tipo == TipoSpell.Summon || spell.Tipo == TipoSpell.Clone) && jogadorTurno.campo_ui.Count >= 5)
                {

                }
                else
                {
                    targets.Add(origem);
                }
                break;
            case CastSpell.Jogador:
                targets.Add(amigo);
                break;
            case CastSpell.JogadorInimigo:
                targets.Add(adversario);
                break;
            case CastSpell.RandomAliado:
                
                if (amigo_campo.Count > 0)
                { 
                    // A random ally is drawn from the whole friendly board, so the caster itself
                    // can be chosen.
                    targets.Add(amigo_campo[Random.Range(0,amigo_campo.Count)]);
                }
                break;
            case CastSpell.RandomInimigo:
                if (adversario_campo.Count > 0)
                {
                    targets.Add(adversario_campo[Random.Range(0, adversario_campo.Count)]);
                }
                break;
            case CastSpell.Equipa:
                if (amigo_campo.Count > 0)
                {
                    foreach(PersonagemCombate c in amigo_campo)
                    {
                        targets.Add(c);
                    }
                }
                break;
            case CastSpell.EquipaInimiga:
                if (adversario_campo.Count > 0)
                {
                    foreach (PersonagemCombate c in adversario_campo)
                    {
                        targets.Add(c);
                    }
                }
                break;
            case CastSpell.EquipaElemento:
                if (amigo_campo.Count > 0)
                {
                    foreach (PersonagemCombate c in amigo_campo)
                    {
                        // Element filters consider only entries whose IsCarta is true and whose
                        // card element matches the spell.
                        if (c.IsCarta)
                        {
                            Carta_UI card = (Carta_UI)c;
                            if(card.carta.Elemento == spell.Elemento)
                            targets.Add(c);
                        }
                    }
                }
                break;
            case CastSpell.EquipaInimigaElemento:
                if (adversario_campo.Count > 0)
                {
                    foreach (PersonagemCombate c in adversario_campo)
                    {
                        if (c.IsCarta)
                        {
                            Carta_UI card = (Carta_UI)c;
                            if (card.carta.Elemento == spell.Elemento)
                                targets.Add(c);
                        }
                    }
                }
                break;
            case CastSpell.InimigoFrente:
                // The target is the enemy card with the same indexAtaque as the caster.
                if (adversario_campo.Exists((Carta_UI c) => { return c.indexAtaque == origem.indexAtaque; }))
                {
                    targets.Add(adversario_campo.Find((Carta_UI c) => { return c.indexAtaque == origem.indexAtaque; }));
                }
                break;
            case CastSpell.MenorVidaAliado:
                if (amigo_campo.Exists((Carta_UI c) => { return c.Vida < c.VidaMax; }))
                {
                    // Among damaged allies, the one with the emptiest health bar fill comes first
                    // and is chosen.
                    List <Carta_UI> target_ui = amigo_campo.FindAll((Carta_UI c) => { return c.Vida < c.VidaMax; });
                    target_ui = target_ui.OrderBy((Carta_UI c) => { return c.barra_Vida.fillAmount; }).ToList();
                    targets.Add(target_ui[0]);
                }
                break;
            default:
              
                break;

        }
        return targets;
            
            
    }
    /// <summary>
    /// Applies the same spell and dano value to every target in order.
    /// </summary>
    public void ExecutarSpell(List<PersonagemCombate> targets,Spell spell, int dano)
    {
        foreach (PersonagemCombate c in targets)
        {
            c.LevarSpell(spell, dano);
        }
    }


    /// <summary>
    /// Always opens the local player's profile when asked; the opponent's profile opens only in
    /// PvP.
    /// </summary>
    public void MostrarPrefil(bool jog)
        {
        if (Lista_Stages.lista_stages.pvp && !jog)
        {
            perfil_inimigo.jogador = inimigo.jogador;
            perfil_inimigo.Click();
        }
        if (jog)
        {
            perfil_jogador.jogador = jogador.jogador;
            perfil_jogador.Click();

        }
      
        }


}
