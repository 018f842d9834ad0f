/*
 * Keeps one account object alive across scenes and holds the player's currencies, energy, PvP
 * figures, progress arrays and card lists. Iniciar asks the server for the account. The GetConta
 * callback parses the reply grid, then requests the deck; GetDeck in turn requests the inventory,
 * which GetInventory fills. The first reply builds everything and later replies refresh only
 * energy, PvP, trials and clicker values. The Set*Server methods send state back as strings of
 * values joined by "-" and closed by ".". A coroutine regains one energy point per countdown until
 * the maximum is reached.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Conta : MonoBehaviour {
    /// <summary>
    /// Static instance set by the first Conta to start. Other code reaches the account through it.
    /// </summary>
    public static Conta conta;
    public string Nome;
    public string Email;
    public string Facebook_id;
    public Sprite Avatar;
    public Sprite AvatarDefault;
    public int Nivel;
    public int Xp;
    public int XpMax;
    public int Gold;
    public int Gems;
    public int Energia = 10;
    public int EnergiaMax;
    public int Contador_Energia = 600;
    public int CartasDeckMax;
    public int InventoryMax;
    public int Tickets;
    public int Talent_Points;
    public int PvpTokens;
    public int EnergiasPvp;
    public int EnergiasPvpMax = 10;
    public int nJogadoresPvp;
    public float percentRank;
    public double horaRefillPvp;

    public int[] Pedras;

    public int[] Stages;

    public int[] Spells_Id;

    public List<Carta> Inventory;

    public Jogador Jogador;

    public Panel_Conta_UI panel_conta_ui;

    /// <summary>
    /// Is true until the first account reply has been handled. It selects the full build in
    /// GetConta and the first-load check in TestarLevel.
    /// </summary>
    public bool primeira = true;

    public bool levelingUp;
    /// <summary>
    /// Is true while the ContadorEnergias coroutine runs, so StartContadorEnergia does not start a
    /// second one.
    /// </summary>
    public bool contadorEnergias;
    public float timeScale_temp = 1;

    public int facebookLike;

    public int[] colection;
    public int[] achieves_colect;
    public int trials;
    public int clicker_kills;
    public int clicker_id;
    public int[] social;
    public int tutorial;
    public GameObject panelChange;
    public int clicker_vida = 20;
    public int clicker_toques = 20;
    public int clicker_max_toques = 20;

    /// <summary>
    /// The first Conta becomes the instance and survives scene loads, and any later copy destroys
    /// itself. The panel animator stays frozen until the first account reply sets its speed to 1.
    /// </summary>
    void Start() {
        panel_conta_ui.GetComponent<Animator>().speed = 0;

        if (conta == null) {
            conta = this;
            DontDestroyOnLoad(gameObject);
        } else {
            Destroy(gameObject);
        }
    }

    /// <summary>
    /// Sends the saved username to the account URL and names GetConta as the callback for the
    /// reply.
    /// </summary>
    public void Iniciar() {
        string username = string.Empty;
        if (Server_Script.server != null) {
            username = Server_Script.server.username;
        }

        WWWForm form = new WWWForm();
        form.AddField("username", username);
        Server_Script.server.SetDados(new Pedido(Server_Script.GetContaURL, form, this, "GetConta", "Error Getting Conta", true));
    }

    public void SetDefault() {
        Avatar = AvatarDefault;
        Email = string.Empty;
        Facebook_id = string.Empty;
    }

    /// <summary>
    /// Reads the reply as a grid of strings. Row 0 holds the account fields, row 1 the stones, row
    /// 2 the stages, row 3 the trials, row 4 the collection, rows 5 and 6 the achievement count and
    /// values, row 7 the clicker values, row 8 the social values, and rows 9 and 10 the talent
    /// points and traits. A malformed number makes int.Parse throw.
    /// </summary>
    public void GetConta(Dados Dados) {
        string[,] dados = Dados.dados;

        // The marker "accountNotExist" drops the saved username and sends the player back to the
        // login scene.
        if (dados[0, 0] == "accountNotExist") {
            PlayerPrefs.DeleteKey("username");
            SceneManager.LoadScene("IntroLogin");
            return;
        }

        if (primeira) {
            int nivel, xp, gold, gems, energias, avatarId, tickets, trofeusPvp, winsPvp, jogosPvp, rankPvp;
            nivel = int.Parse(dados[0, 0]);
            xp = int.Parse(dados[0, 1]);
            gold = int.Parse(dados[0, 2]);
            gems = int.Parse(dados[0, 3]);
            energias = int.Parse(dados[0, 4]);
            Contador_Energia = int.Parse(dados[0, 5]);
            tickets = int.Parse(dados[0, 6]);
            avatarId = int.Parse(dados[0, 7]);
            trofeusPvp = int.Parse(dados[0, 8]);
            PvpTokens = int.Parse(dados[0, 9]);
            winsPvp = int.Parse(dados[0, 10]);
            jogosPvp = int.Parse(dados[0, 11]);
            EnergiasPvp = int.Parse(dados[0, 12]);
            rankPvp = int.Parse(dados[0, 13]);
            nJogadoresPvp = int.Parse(dados[0, 14]);
            horaRefillPvp = double.Parse(dados[0, 15]);
            facebookLike = int.Parse(dados[0, 16]);
            Facebook_id = dados[0, 17];
            tutorial = int.Parse(dados[0, 18]);
            clicker_toques = int.Parse(dados[7, 0]);
            clicker_kills = int.Parse(dados[7, 1]);
            clicker_id = int.Parse(dados[7, 2]);
            clicker_vida = int.Parse(dados[7, 3]);

            if (tutorial == 0) {
                Menu.menu.AtivarTut(true);
            } else {
                Menu.menu.AtivarTut(false);
            }

            if (Facebook_id != string.Empty) {
                StartCoroutine("GetFBProfilePicture");
                Menu.menu.facebook = true;
            }

            // Gives the rank as a percentage of all PvP players, rounded to two places. For
            // example, rank 5 of 200 players gives 2.5.
            percentRank = (float)rankPvp / nJogadoresPvp * 100;
            percentRank = (float)Math.Round(percentRank, 2);

            Pedras = new int[Elementos.n_elementos];

            Stages = new int[Lista_Stages.n_zonas];

            for (int p = 0; p < Pedras.Length; p++) {
                Pedras[p] = int.Parse(dados[1, p]);
            }
            for (int s = 0; s < Stages.Length; s++) {
                // A missing stage entry counts as 0.
                if (dados[2, s] != null) {
                    Stages[s] = int.Parse(dados[2, s]);
                } else {
                    Stages[s] = 0;
                }
            }

            trials = int.Parse(dados[3, 0]);

            // Must run before the Jogador is built, because the Jogador constructor reads Nome and
            // Nivel, and SetConta sets both.
            SetConta(Server_Script.server.username, Avatar, nivel, xp, gold, gems, energias, tickets);

            Inventory = new List<Carta>();

            Jogador = new Jogador(Nome, Nivel, 0, Resources.Load<Sprite>("Treinadores/Avatar_2"), new Deck(Nome + "'s Deck", new List<Carta>()), null, new List<Trait>());
            Talent_Points = int.Parse(dados[9, 0]);
            // Row 10 holds the trait count first, then id and level pairs. For example, "2", a, 3,
            // b, 1 gives trait a at level 3 and trait b at level 1.
            for (int t = 0; t < int.Parse(dados[10, 0]); t++) {
                Jogador.traits.Add(new Trait(Lista_Traits.GetTraitPorId(dados[10, t * 2 + 1]), int.Parse(dados[10, t * 2 + 2])));
            }
            Jogador.avatarId = avatarId;
            Jogador.TrofeusPvp = trofeusPvp;
            Jogador.WinsPvp = winsPvp;
            Jogador.JogosPvp = jogosPvp;
            Jogador.Rank = rankPvp;
            // Life is taken from the traits, so this runs after the trait loop.
            Jogador.Vida = Jogador.GetVidaTrait(false);
            Jogador.Foto = Avatar;

            colection = new int[Lista_Cartas.cartas.Count];
            for (int x = 0; x < Lista_Cartas.cartas.Count; x++) {
                // A missing entry keeps the array's default of 0.
                if (dados[4, x] != null) {
                    colection[x] = int.Parse(dados[4, x]);
                }
            }

            achieves_colect = new int[Lista_Achievements.n_achieves];
            // Only the first dados[5,0] entries are filled, and the rest stay 0.
            for (int y = 0; y < int.Parse(dados[5, 0]); y++) {
                achieves_colect[y] = int.Parse(dados[6, y]);
            }
            Lista_Achievements.lista_achieves.AtualizarAchieves();
            Menu.menu.TestarAchieves();

            // The social array is not created here. Its length comes from whatever array the field
            // already holds.
            for (int z = 0; z < social.Length; z++) {
                social[z] = int.Parse(dados[8, z]);
            }

            WWWForm form = new WWWForm();
            form.AddField("username", Nome);
            form.AddField("tipo", "deck");
            // Starts the chain in which the GetDeck callback then requests the inventory.
            Server_Script.server.SetDados(new Pedido(Server_Script.GetDeck, form, this, "GetDeck", "Error Getting Deck", true));

            panel_conta_ui.GetComponent<Animator>().speed = 1;
        } else {
            // Refresh path. Level, gold, gems, tickets, inventory and collection stay as they are,
            // and only energy, PvP, trials and clicker values are reread.
            int rankPvp, jogosPvp, winsPvp, trofeusPvp, energias;
            trials = int.Parse(dados[3, 0]);
            energias = int.Parse(dados[0, 4]);
            Contador_Energia = int.Parse(dados[0, 5]);
            trofeusPvp = int.Parse(dados[0, 8]);
            winsPvp = int.Parse(dados[0, 10]);
            jogosPvp = int.Parse(dados[0, 11]);
            EnergiasPvp = int.Parse(dados[0, 12]);
            rankPvp = int.Parse(dados[0, 13]);
            nJogadoresPvp = int.Parse(dados[0, 14]);
            horaRefillPvp = double.Parse(dados[0, 15]);
            clicker_toques = int.Parse(dados[7, 0]);
            clicker_kills = int.Parse(dados[7, 1]);
            clicker_id = int.Parse(dados[7, 2]);
            clicker_vida = int.Parse(dados[7, 3]);

            Jogador.Rank = rankPvp;
            Jogador.JogosPvp = jogosPvp;
            Jogador.WinsPvp = winsPvp;
            Jogador.TrofeusPvp = trofeusPvp;
            Energia = energias;

            percentRank = (float)rankPvp / nJogadoresPvp * 100;
            percentRank = (float)Math.Round(percentRank, 2);
            
            // The picture is fetched again only when the default avatar is still in place, so an
            // avatar that already loaded is not fetched a second time.
            if (Facebook_id != string.Empty && Avatar == AvatarDefault) {
                StartCoroutine("GetFBProfilePicture");
            }
            if (Facebook_id != string.Empty) {
                Menu.menu.facebook = true;
            }
        }

        if (Arena_Script.arena != null) {
            Arena_Script.arena.SetTextos();
        }
        panel_conta_ui.AtualizarTextos();
        // The portrait is loaded once, and primeira is cleared only after both paths have updated
        // the texts.
        if (primeira) {
            panel_conta_ui.img_portrait.sprite = Jogador.LoadPortrait();
            primeira = false;
        }
        if (Menu.menu != null) {
            Menu.menu.TestarArena();
        }
        if (LikeFacebook.like != null) {
            LikeFacebook.like.TestarFacebook();
        }
    }

    /// <summary>
    /// Copies the values into the account and derives the caps from the level. Xp is clamped just
    /// below XpMax, so on level 1 (XpMax 100) an xp of 150 becomes 99. Starts the energy coroutine
    /// if it is not already running, and saves the username locally.
    /// </summary>
    public void SetConta(string nome, Sprite avatar, int nivel, int xp, int gold, int gems, int energia, int tickets) {
        Nome = nome;
        Avatar = avatar;
        Nivel = nivel;
        Xp = xp;
        XpMax = CalcularXpMax(nivel);
        if (Xp >= XpMax) {
            Xp = XpMax - 1;
        }
        Gold = gold;
        Gems = gems;
        Energia = energia;
        Tickets = tickets;
        EnergiaMax = CalcularEnergiaMax(nivel);
        StartContadorEnergia();
        CartasDeckMax = CalcularCartasDeckMax(nivel);
        InventoryMax = CalcularInventoryMax(nivel);

        PlayerPrefs.SetString("username", Nome);
        PlayerPrefs.Save();

        if (panel_conta_ui != null) {
            panel_conta_ui.AtualizarTextos();
        }
    }

    /// <summary>
    /// Each row is a card index into Lista_Cartas, then xp, then upgrades. Level is worked out from
    /// xp before stats, because the stats use the level. Each card is also marked as collected.
    /// </summary>
    public void GetDeck(Dados Dados) {
        string[,] dados = Dados.dados;

        Jogador.deck.deck.Clear();
        for (int i = 0; i < Dados.x_size; i++) {
            if (dados[i, 0] != null) {
                Carta c = new Carta(Lista_Cartas.cartas[int.Parse(dados[i, 0])], true, Jogador);
                c.Xp = int.Parse(dados[i, 1]);
                c.Upgrades = int.Parse(dados[i, 2]);
                c = Carta.CalcularNivelXpCarta(c);
                c = Carta.CalcularStatsCarta(c);
                Jogador.deck.AdicionarCarta(c);
                TesteAdicionarColection(c.ID);
            }
        }

        WWWForm form = new WWWForm();
        form.AddField("username", Nome);
        form.AddField("tipo", "inventory");
        // Second step of the load chain. GetInventory runs when this reply arrives.
        Server_Script.server.SetDados(new Pedido(Server_Script.GetDeck, form, this, "GetInventory", "Error Getting Inventory", true));
    }

    /// <summary>
    /// Works like GetDeck, but the cards are built with false instead of true and go into
    /// Inventory. Inventory must already exist, because the first GetConta creates it.
    /// </summary>
    public void GetInventory(Dados Dados) {
        string[,] dados = Dados.dados;
        Inventory.Clear();
        for (int i = 0; i < Dados.x_size; i++) {
            if (dados[i, 0] != null) {
                Carta c = new Carta(Lista_Cartas.cartas[int.Parse(dados[i, 0])], false, Jogador);
                c.Xp = int.Parse(dados[i, 1]);
                c.Upgrades = int.Parse(dados[i, 2]);

                c = Carta.CalcularNivelXpCarta(c);
                c = Carta.CalcularStatsCarta(c);

                Inventory.Add(c);
                TesteAdicionarColection(c.ID);
            }
        }
    }

    /// <summary>
    /// Sends the whole account in one form with no callback. List fields are sent as "-"-joined
    /// strings, and the clicker id and life are sent as "id-life-.".
    /// </summary>
    public void SetContaServer() {
        WWWForm form = new WWWForm();

        form.AddField("username", Nome);
        form.AddField("nivel", Nivel);
        form.AddField("xp", Xp);
        form.AddField("gold", Gold);
        form.AddField("gems", Gems);
        form.AddField("energias", Energia);
        form.AddField("stages", StagesToString());
        form.AddField("contador_energias", Contador_Energia);
        form.AddField("avatarId", Jogador.avatarId);
        form.AddField("talent_points", Talent_Points);
        form.AddField("talents", TraitsToString());
        form.AddField("spells", SpellsToString());
        form.AddField("tickets", Tickets);
        form.AddField("pedras", PedrasToString());
        form.AddField("trofeusPvp", Jogador.TrofeusPvp);
        form.AddField("tokensPvp", PvpTokens);
        form.AddField("winsPvp", Jogador.WinsPvp);
        form.AddField("jogosPvp", Jogador.JogosPvp);
        form.AddField("energiasPvp", EnergiasPvp);
        form.AddField("facebookLike", facebookLike);
        form.AddField("colection", ColectionToString());
        form.AddField("tutorial", tutorial);
        form.AddField("achieves", AchievesToString());
        form.AddField("trials", trials);
        form.AddField("clicker", clicker_id + "-" + clicker_vida + "-.");
        form.AddField("clicker_toques", clicker_toques);
        form.AddField("clicker_kills", clicker_kills);
        form.AddField("social", SocialToString());
        Server_Script.server.SetDados(new Pedido(Server_Script.SetContaURL, form, null, string.Empty, "Error Updating Conta", false));

        panel_conta_ui.AtualizarTextos();
    }

    /// <summary>
    /// Counts the collected cards, since each collection entry is 0 or 1 as set by
    /// TesteAdicionarColection.
    /// </summary>
    public int GetCartasColect() {
        int total = 0;
        for (int i = 0; i < Lista_Cartas.cartas.Count; i++) {
            total += colection[i];
        }

        return total;
    }

    public string ColectionToString() {
        string s = string.Empty;
        for (int i = 0; i < Lista_Cartas.cartas.Count; i++) {
            s += colection[i].ToString();
            s += "-";
        }
        s += ".";

        return s;
    }

    public string AchievesToString() {
        string s = string.Empty;
        // Starts with the achievement count and "-.", then each value followed by "-", then ".".
        // For example, 2 achievements with values 1 and 0 give "2-.1-0-.".
        s = s + Lista_Achievements.n_achieves + "-.";
        for (int i = 0; i < Lista_Achievements.n_achieves; i++) {
            s = s + achieves_colect[i] + "-";
        }
        s += ".";

        return s;
    }

    public void SetDeckServer() {
        WWWForm form = new WWWForm();
        form.AddField("username", Nome);
        form.AddField("deck", ConverterCartasString(Jogador.deck.deck));
        form.AddField("tipo", "deck");
        Server_Script.server.SetDados(new Pedido(Server_Script.SetDeck, form, null, string.Empty, "Error Updating Deck", false));

        panel_conta_ui.AtualizarTextos();
    }

    public void SetInventoryServer() {
        WWWForm form = new WWWForm();
        form.AddField("username", Nome);
        form.AddField("inventory", ConverterCartasString(Inventory));
        form.AddField("tipo", "inventory");
        Server_Script.server.SetDados(new Pedido(Server_Script.SetDeck, form, null, string.Empty, "Error Updating Deck", false));

        panel_conta_ui.AtualizarTextos();
    }

    /// <summary>
    /// Saves the deck and the inventory in one request, marked with tipo "both".
    /// </summary>
    public void SetDeckInventoryServer() {
        WWWForm form = new WWWForm();
        form.AddField("username", Nome);
        form.AddField("deck", ConverterCartasString(Jogador.deck.deck));
        form.AddField("inventory", ConverterCartasString(Inventory));
        form.AddField("tipo", "both");
        Server_Script.server.SetDados(new Pedido(Server_Script.SetDeck, form, null, string.Empty, "Error Updating Deck and Inventory", false));

        panel_conta_ui.AtualizarTextos();
    }

    void OnLevelWasLoaded() {
        TestarLevel();
    }

    /// <summary>
    /// The first visit to the Menu scene starts the account load. The account panel is hidden in
    /// the combat and login scenes and shown everywhere else.
    /// </summary>
    public void TestarLevel() {
        if (SceneManager.GetActiveScene().name == "Menu" && primeira) {
            Iniciar();
        }

        if ((SceneManager.GetActiveScene().name == "Combate") || (SceneManager.GetActiveScene().name == "IntroLogin")) {
            panel_conta_ui.gameObject.SetActive(false);
        } else {
            panel_conta_ui.gameObject.SetActive(true);
            panel_conta_ui.TestarScene();
        }
    }

    /// <summary>
    /// Marks the card id as collected. Returns true only when the id was not collected before.
    /// Returns false for an id already collected or outside the card list.
    /// </summary>
    public bool TesteAdicionarColection(int id) {
        for (int i = 0; i < Lista_Cartas.cartas.Count; i++) {
            if (i == id) {
                if (colection[i] == 0) {
                    colection[i] = 1;
                    return true;
                }
                return false;
            }
        }

        return false;
    }

    void Update() {
    }

    public void StartContadorEnergia() {
        if (!contadorEnergias) {
            StartCoroutine("ContadorEnergias");
        }
    }

    /// <summary>
    /// Counts down one second at a time. The countdown shows Contador_Energia + 1 seconds. When the
    /// count drops below 0, one energy point is added and the count resets to 300. For example, a
    /// count of 0 becomes -1, shows "0m : 00s", then adds energy and restarts at 300. The loop ends
    /// once Energia reaches EnergiaMax and then clears the flag.
    /// </summary>
    IEnumerator ContadorEnergias() {
        contadorEnergias = true;
        while (Energia < EnergiaMax) {

            Contador_Energia--;
            if (panel_conta_ui.txt_Energia != null) {
                TimeSpan time = new TimeSpan(0, 0, Contador_Energia + 1);
                panel_conta_ui.txt_energias_contador.text = string.Format("{0:0}m : {1:00}s", time.Minutes,
                                                                          time.Seconds);
            }
            if (Contador_Energia < 0) {
                Energia++;
                if (panel_conta_ui.txt_Energia != null && panel_conta_ui.txt_Energia.gameObject.activeSelf) {
                    panel_conta_ui.txt_Energia.text = Energia + "/" + EnergiaMax;
                }
                Contador_Energia = 300;
            }
            yield return new WaitForSeconds(1);
        }

        if (panel_conta_ui.txt_Energia != null) {
            panel_conta_ui.txt_energias_contador.text = string.Empty;
        }
        contadorEnergias = false;
    }

    public static int CalcularXpMax(int nivel) {
        // Level 1 needs 100^1 + 0 = 100 xp. Level 2 needs about 100^1.023 ≈ 111, plus 100, which
        // gives 211.
        return (int)Mathf.Pow(100, (nivel - 1) * 0.023f + 1) + (nivel - 1) * 100;
    }

    public static int RecompensaGold(int nivel) {
        // Level 1 gives 100 + 20 = 120 gold.
        return (int)Mathf.Pow(100, (nivel - 1) * 0.015f + 1) + nivel * 20;
    }

    public static int RecompensaGems(int nivel) {
        return 10 + (nivel - 1) * 2;
    }

    public static int RecompensaTalents(int nivel) {
        return 1;
    }

    public int CalcularEnergiaMax(int nivel) {
        // Starts at 10 and adds one per level, so level 5 gives 14.
        return 10 + (nivel - 1);
    }

    public int CalcularCartasDeckMax(int nivel) {
        if (nivel < 30) {
            // nivel / 5 is integer division, so rounding has no effect. Level 12 gives 5 + (2 - 1)
            // = 6. Levels 0 to 4 give 4, and level 29 gives 9.
            return 5 + (Mathf.RoundToInt(nivel / 5) - 1);
        }
        return 10;
    }

    /// <summary>
    /// Finds the first level whose slot count reaches the requested slot. For slot 5 the loop first
    /// meets 5 slots at level 5 and returns 5. For slot 10 it returns 30.
    /// </summary>
    public int CalcularReqLevelDeckMax(int slot) {
        if (slot <= 4) {
            return 1;
        } else {
            int s = 0;
            int i = 0;
            while (s < slot) {
                s = CalcularCartasDeckMax(i);
                i++;
            }

            return i - 1;
        }
    }

    /// <summary>
    /// Level 10 gives 6 slots against 5 at level 9, so the result is true.
    /// </summary>
    public bool TestarRecebeMaisSlotsDeck(int nivel) {
        if (CalcularCartasDeckMax(nivel) > CalcularCartasDeckMax(nivel - 1)) {
            return true;
        }
        return false;
    }

    public int CalcularInventoryMax(int nivel) {
        return 100;
    }

    /// <summary>
    /// The sale price is added to the gold first. The card is then removed from either the
    /// inventory or the deck, according to where the card UI says it came from, and only that list
    /// is sent to the server. After that the open deck menu is updated and the account is saved.
    /// </summary>
    public void VenderCarta(Carta_UI_Visual carta_UI) {
        Carta c = carta_UI.carta;
        Conta.conta.Gold += c.CalcularGoldCarta(c);
        if (carta_UI.origem == "inventory") {
            Debug.Log(Inventory.Count.ToString());
            Inventory.Remove(c);
            Debug.Log(Inventory.Count.ToString());
            SetInventoryServer();
        } else {
            Jogador.deck.RemoverCarta(c);
            SetDeckServer();
        }
        if (Deck_Menu2.deck_menu != null) {
            Deck_Menu2.deck_menu.RemoverCarta(carta_UI);
            Deck_Menu2.deck_menu.Confirmar();
        }

        Som.som.confirm.Play();
        panel_conta_ui.AtualizarTextos();
        SetContaServer();
    }

    /// <summary>
    /// The rewards use the level just finished (Nivel - 1). Energy is raised to the new maximum,
    /// and the countdown is set to 0.
    /// </summary>
    public void LevelUp() {
        Nivel++;
        Xp = 0;
        XpMax = CalcularXpMax(Nivel);
        Gold += RecompensaGold(Nivel - 1);
        Gems += RecompensaGems(Nivel - 1);
        Talent_Points += RecompensaTalents(Nivel - 1);
        EnergiaMax = CalcularEnergiaMax(Nivel);

        if (Energia < EnergiaMax)
            Energia = EnergiaMax;

        Jogador.Vida += global::Jogador.GetVidaNivel(Nivel);
        Jogador.Nivel = Nivel;
        CartasDeckMax = CalcularCartasDeckMax(Nivel);
        Contador_Energia = 0;

        panel_conta_ui.AtualizarTextos();
    }

    /// <summary>
    /// On resume outside the splash and login scenes, the account is requested again. Because
    /// primeira is already false by then, GetConta takes the refresh path.
    /// </summary>
    public void OnApplicationPause(bool paused) {
        if (paused) {
            return;
        } else {
            if (SceneManager.GetActiveScene().name != "Splash" && SceneManager.GetActiveScene().name != "IntroLogin") {
                timeScale_temp = Time.timeScale;
                Server_Script.server.silent = false;
                Iniciar();
                if (Arena_Script.arena != null) {
                    Arena_Script.arena.TestarFimTorneio();
                }
            }
        }
    }

    public string ConverterCartasString(List<Carta> cartas) {
        string s = string.Empty;

        for (int i = 0; i < cartas.Count; i++) {
            // Each card is sent as its index in Lista_Cartas (matched by Descricao), its total xp,
            // and its upgrades, then "-.". A card with no matching description gives index -1.
            s += Lista_Cartas.cartas.FindIndex(c => c.Descricao == cartas[i].Descricao) + "-" + Carta.CalcularXpTotal(cartas[i]) + "-" + cartas[i].Upgrades + "-.";
        }

        return s;
    }

    public string PedrasToString() {
        string s = string.Empty;
        for (int i = 0; i < Pedras.Length; i++) {
            s += Pedras[i] + "-";
        }
        s = s + ".";

        return s;
    }

    public string SocialToString() {
        string s = string.Empty;
        for (int i = 0; i < social.Length; i++) {
            s += social[i] + "-";
        }
        s = s + ".";

        return s;
    }

    public string StagesToString() {
        string s = string.Empty;
        for (int i = 0; i < Stages.Length; i++) {
            s += Stages[i] + "-";
        }
        s = s + ".";

        return s;
    }

    public string TraitsToString() {
        // Starts with the trait count, then each trait's id and level joined by "-", then ".".
        string s = (Jogador.traits.Count + "-");
        for (int i = 0; i < Jogador.traits.Count; i++) {
            s += Jogador.traits[i].Id + "-";
            s += Jogador.traits[i].Nivel + "-";
        }
        s += ".";

        return s;
    }

    /// <summary>
    /// Each started stage adds its value minus one, so stages [3,0,1] give 2.
    /// </summary>
    public int GetEstrelas() {
        int e = 0;
        for (int i = 0; i < Stages.Length; i++) {
            if (Stages[i] > 0) {
                e += Stages[i] - 1;
            }
        }

        return e;
    }

    public int GetSlotsSpells() {
        // Slot 0 unlocks at level 0, so any non-negative level gets at least 2 slots. Levels 5 and
        // above get 3.
        if (Nivel < GetNivelUnlockSpell(0)) {
            return 1;
        } else if (Nivel < GetNivelUnlockSpell(1)) {
            return 2;
        } else {
            return 3;
        }
    }

    public int GetNivelUnlockSpell(int slot) {
        return slot * 5;
    }

    public string SpellsToString() {
        string s = string.Empty;
        return s;
    }

    /// <summary>
    /// Loads a 256x256 Facebook Graph profile picture for the stored id while the loading indicator
    /// is shown. If the download fails, the current avatar is kept. Otherwise the picture replaces
    /// the account avatar, the panel image, and the player's sprite and photo.
    /// </summary>
    public IEnumerator GetFBProfilePicture() {
        Server_Script.server.Loading(true);
        WWW url;
        url = new WWW(Uri.EscapeUriString("https://graph.facebook.com/" + conta.Facebook_id + "/picture?width=256&height=256"));
        yield return url;

        if (url.error != null) {
            url.Dispose();
            Server_Script.server.Loading(false);
            yield break;
        }
        Texture2D tex = new Texture2D(256, 256);
        url.LoadImageIntoTexture(tex);
        url.Dispose();
        conta.Avatar = Sprite.Create(tex, new Rect(0, 0, tex.width, tex.height), new Vector2(0.5f, 0.5f));
        conta.panel_conta_ui.img_Avatar.sprite = conta.Avatar;

        if (conta.Jogador != null) {
            conta.Jogador.Sprite = conta.Avatar;
            conta.Jogador.Foto = conta.Avatar;
        }
        Server_Script.server.Loading(false);
    }
}
