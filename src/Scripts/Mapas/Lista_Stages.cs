/*
 * Builds and holds the campaign: a grid of computer opponents indexed by zone and difficulty, each
 * with matching loot, and a deck that is either generated to a strength target or read back from a
 * text asset. Start must run first. It publishes the instance, allocates the static grids for
 * n_zonas zones and three difficulties, and fills them through SetStages and the arena reward pool
 * through SetLootPvp. SetAdversario stores the chosen opponent in a static field for the next
 * battle. The static reward helpers scale payouts by zone, stage, difficulty and the current
 * account's level or traits. GetItemsOvo rolls egg contents from level-based tier tables. GetDeck,
 * GerarDeck and GetCartaRandom share the elem and n_cartas fields while building a deck.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;


/// <summary>
/// Most of its data is static, so other scripts read the stage grid, loot and current opponent
/// without a reference. The instance methods are reached through lista_stages, and the generation
/// methods keep running state in instance fields between calls.
/// </summary>
public class Lista_Stages : MonoBehaviour {

    /// <summary>
    /// Assigned in Start, so it is null until this component's Start has run; if more than one
    /// instance runs Start, the last one wins.
    /// </summary>
    public static Lista_Stages lista_stages;

    /// <summary>
    /// Indexed as stages[zone, difficulty][stage], with difficulty 0, 1 or 2. The stage index is
    /// simply the position in the list, set by the order of the Add calls in SetStages; the
    /// difficulty 1 and 2 rows are filled later with copies of row 0.
    /// </summary>
    public static List<Jogador>[,] stages;

    /// <summary>
    /// Same shape as stages: loot[z, d][s] belongs to stages[z, d][s]. SetStages adds one Loot per
    /// difficulty right after each opponent, so positions only stay paired while every opponent
    /// gets exactly three loot entries in that order.
    /// </summary>
    public static List<Loot>[,] loot;


    /// <summary>
    /// Pool for GetRewardArena; every entry is equally likely, so an item's odds grow with how many
    /// entries it has (5 token, 7 gold and 4 gem entries out of 16).
    /// </summary>
    public static List<ItemQuantidade> loot_pvp;

    /// <summary>
    /// Holds whatever LerTxt last loaded from Resources; any inspector assignment is replaced when
    /// LerTxt runs.
    /// </summary>
    public TextAsset ficheiroTexto;

    /// <summary>
    /// This and the next two fields record the indices from the last SetAdversario call, so other
    /// code can tell which stage is being fought.
    /// </summary>
    public int id_zona;

    public int id_stage;

    public int dificuldade;

    /// <summary>
    /// The opponent for the next battle. Either SetAdversario overload sets it; it is a shared
    /// reference, not a copy, so changes to it also change the grid entry.
    /// </summary>
    public static Jogador adversario;

    public bool pvp;

    public bool friendly;

    public bool trials;

    /// <summary>
    /// Only CriarTxt writes to this path, and the relative path resolves against the process
    /// working directory. LerTxt instead loads the asset named "Stages" from Resources, so the two
    /// match only while this path points to Stages.txt inside a Resources folder.
    /// </summary>
    public string nome_ficheiro = "Assets/Resources/Stages.txt";

    /// <summary>
    /// When true, SetStages builds random decks and overwrites the text file; when false it
    /// rebuilds the same decks from the stored asset, which must match the current roster position
    /// by position.
    /// </summary>
    public bool gerarStages = true;


    /// <summary>
    /// Incremented, never reset, at the end of SetStages by three per opponent in row 0. The
    /// current roster of 102 opponents gives 306 when the field starts at zero.
    /// </summary>
    public int n_stages;

    /// <summary>
    /// Written by GerarStages for each stage and changed again inside GetDeck when it grows a deck
    /// after repeated failures, so it holds the card count of the last deck built.
    /// </summary>
    public int n_cartas;
    /// <summary>
    /// Holds the GetNEstrelas value for the stage currently being generated.
    /// </summary>
    private int n_estrelas = 1;

    /// <summary>
    /// The element filter read by GetCartaRandom. GerarStages sets it to each opponent's element
    /// before GetDeck, so a GetDeck call from elsewhere uses whatever element was set last.
    /// </summary>
    public Elemento elem;

    /// <summary>
    /// Size of the grid's first dimension. SetStages only fills zones 0 to 11, so zones 12 to 14
    /// keep empty lists; the loops that run to stages[i, 0].Count simply skip them, but they still
    /// emit a "$" in the stage text.
    /// </summary>
    public static int n_zonas = 15;

    /// <summary>
    /// This and the next two counters go up by one on each GetForca call for their difficulty.
    /// </summary>
    public int stages_normal;

    public int stages_hard;

    public int stages_extreme;



    /// <summary>
    /// Running strength targets. Each GetForca call adds a zone-dependent step to the matching
    /// field and returns the new total, so strength climbs stage after stage in generation order.
    /// Being public fields, their inspector values replace these defaults.
    /// </summary>
    public int forca_normal = 200;

    public int forca_hard = 600;

    public int forca_extreme = 1100;

    // Use this for initialization
    private void Start() {
        // Publishes the instance before anything else, so other scripts can reach lista_stages as
        // soon as Start has run.
        lista_stages = this;
        // Allocates n_zonas by 3 cells; the second index is the difficulty and must stay 0 to 2
        // everywhere.
        stages = new List<Jogador>[n_zonas, 3];
        loot = new List<Loot>[n_zonas, 3];
        // Gives every cell an empty list so SetStages can Add straight away and later loops can
        // read Count on any zone without null checks.
        for (int i = 0; i < n_zonas; i++) {
            for (int j = 0; j < 3; j++) {
                stages[i, j] = new List<Jogador>();
                loot[i, j] = new List<Loot>();
            }
        }
        // SetStages needs the lists allocated above. SetLootPvp runs after it; neither depends on
        // the other's data.
        SetStages();
        SetLootPvp();
    }

    /// <summary>
    /// Rebuilds the arena pool from scratch, so calling it again does not duplicate entries. The
    /// items come from Lista_Itens_Script.itens, which must already hold the "pvpToken", "gold" and
    /// "gems" keys when this runs.
    /// </summary>
    public void SetLootPvp() {
        loot_pvp = new List<ItemQuantidade>();

        loot_pvp.Add(new ItemQuantidade(Lista_Itens_Script.itens["pvpToken"], 2));
        loot_pvp.Add(new ItemQuantidade(Lista_Itens_Script.itens["pvpToken"], 3));
        loot_pvp.Add(new ItemQuantidade(Lista_Itens_Script.itens["pvpToken"], 4));
        loot_pvp.Add(new ItemQuantidade(Lista_Itens_Script.itens["pvpToken"], 5));
        loot_pvp.Add(new ItemQuantidade(Lista_Itens_Script.itens["pvpToken"], 10));

        loot_pvp.Add(new ItemQuantidade(Lista_Itens_Script.itens["gold"], 100));
        loot_pvp.Add(new ItemQuantidade(Lista_Itens_Script.itens["gold"], 150));
        loot_pvp.Add(new ItemQuantidade(Lista_Itens_Script.itens["gold"], 200));
        loot_pvp.Add(new ItemQuantidade(Lista_Itens_Script.itens["gold"], 250));
        loot_pvp.Add(new ItemQuantidade(Lista_Itens_Script.itens["gold"], 300));
        loot_pvp.Add(new ItemQuantidade(Lista_Itens_Script.itens["gold"], 400));
        loot_pvp.Add(new ItemQuantidade(Lista_Itens_Script.itens["gold"], 500));

        loot_pvp.Add(new ItemQuantidade(Lista_Itens_Script.itens["gems"], 1));
        loot_pvp.Add(new ItemQuantidade(Lista_Itens_Script.itens["gems"], 2));
        loot_pvp.Add(new ItemQuantidade(Lista_Itens_Script.itens["gems"], 3));
        loot_pvp.Add(new ItemQuantidade(Lista_Itens_Script.itens["gems"], 4));

    }

    /// <summary>
    /// Picks one pool entry uniformly (the int overload of Random.Range excludes the upper bound,
    /// giving 0 to Count-1) and scales its quantity by the current account level. An empty pool
    /// gives Range(0, 0) = 0 and the index then fails.
    /// </summary>
    public ItemQuantidade GetRewardArena() {
        int i = UnityEngine.Random.Range(0, loot_pvp.Count);

        // Builds a new ItemQuantidade so the level scaling below changes only the returned reward,
        // not the quantity stored in loot_pvp.
        ItemQuantidade iq = new ItemQuantidade(loot_pvp[i].item, loot_pvp[i].quantidade);

        if (iq.item.Tipo == "gold") {
            // Adds 10% per level above 1, then truncates. Example: 150 gold at level 4 gives 150 +
            // 150 * 0.3 = 195; at level 1 the amount is unchanged.
            iq.quantidade = (int)(iq.quantidade + iq.quantidade * ((Conta.conta.Nivel - 1) * 0.1f));
        }

        if (iq.item.Tipo == "gems") {
            // Integer division adds one gem per full 15 levels: a 3-gem entry at level 30 returns
            // 5, and at level 14 stays 3.
            iq.quantidade = iq.quantidade + Conta.conta.Nivel / 15;
        }

        if (iq.item.Tipo == "pvpToken") {
            // One extra token per full 10 levels: a 2-token entry at level 25 returns 4.
            iq.quantidade = iq.quantidade + Conta.conta.Nivel / 10;
        }

        return iq;
    }

    /// <summary>
    /// Hard-coded roster. Each block adds one opponent with an element to difficulty row 0 and then
    /// one Loot to each difficulty row of the same zone. The later loop reads each Loot's
    /// firstClear and loot lists and rewrites the quantity of every stone item, so only the item
    /// keys written here matter for stones.
    /// </summary>
    public void SetStages() {
        // Zone 0 has three opponents, so stages 0 to 2. From here each zone has one more opponent
        // than the one before, up to fourteen in zone 11. Reordering or inserting blocks shifts
        // stage indices, and with them loot pairing, generated levels and the positions the stored
        // text is read into.
        stages[0, 0].Add(new Jogador("Elliot", Elemento.Dark));
        loot[0, 0].Add(new Loot(new string[] { "carta_Fire11" }, new string[] { "carta_Nature13", "carta_Water13" }));
        loot[0, 1].Add(new Loot(new string[] { "carta_Water11" }, new string[] { "carta_Dark12", "carta_Fire12" }));
        loot[0, 2].Add(new Loot(new string[] { "carta_Nature11", "pedra_Fire" }, new string[] { "carta_Fire16", "pedra_Nature" }));

        stages[0, 0].Add(new Jogador("Ursa", Elemento.Fire));
        loot[0, 0].Add(new Loot(new string[] { "carta_Dark11" }, new string[] { "carta_Fire13", "carta_Nature11" }));
        loot[0, 1].Add(new Loot(new string[] { "carta_Fire12" }, new string[] { "carta_Water12", "carta_Dark16" }));
        loot[0, 2].Add(new Loot(new string[] { "carta_Nature12", "pedra_Dark" }, new string[] { "carta_Fire17", "pedra_Water" }));

        stages[0, 0].Add(new Jogador("Robert", Elemento.Water));
        loot[0, 0].Add(new Loot(new string[] { "carta_Water12" }, new string[] { "carta_Fire14", "carta_Nature17" }));
        loot[0, 1].Add(new Loot(new string[] { "carta_Dark12" }, new string[] { "carta_Fire16", "carta_Nature15" }));
        loot[0, 2].Add(new Loot(new string[] { "carta_Fire21", "pedra_Nature" }, new string[] { "carta_Nature14", "pedra_Dark" }));

        // Zone 1, four opponents. Each first array here pairs a card with a stone key, so first
        // clears in this zone always include stones.
        stages[1, 0].Add(new Jogador("Spark", Elemento.Nature));
        loot[1, 0].Add(new Loot(new string[] { "carta_Fire13", "pedra_Fire" }, new string[] { "carta_Dark16", "carta_Water13" }));
        loot[1, 1].Add(new Loot(new string[] { "carta_Nature13", "pedra_Nature" }, new string[] { "carta_Nature16", "carta_Dark12" }));
        loot[1, 2].Add(new Loot(new string[] { "carta_Dark13", "pedra_Dark" }, new string[] { "carta_Fire15", "pedra_Fire" }));

        stages[1, 0].Add(new Jogador("Joana", Elemento.Dark));
        loot[1, 0].Add(new Loot(new string[] { "carta_Water13", "pedra_Water" }, new string[] { "carta_Fire17", "carta_Nature13" }));
        loot[1, 1].Add(new Loot(new string[] { "carta_Nature14", "pedra_Nature" }, new string[] { "carta_Water18", "carta_Nature15" }));
        loot[1, 2].Add(new Loot(new string[] { "carta_Fire14", "pedra_Fire" }, new string[] { "carta_Fire16", "pedra_Dark" }));

        stages[1, 0].Add(new Jogador("John", Elemento.Fire));
        loot[1, 0].Add(new Loot(new string[] { "carta_Dark14", "pedra_Dark" }, new string[] { "carta_Nature14", "carta_Nature12" }));
        loot[1, 1].Add(new Loot(new string[] { "carta_Nature15", "pedra_Nature" }, new string[] { "carta_Dark18", "carta_Water12" }));
        loot[1, 2].Add(new Loot(new string[] { "carta_Fire15", "pedra_Water" }, new string[] { "carta_Fire11", "pedra_Water" }));

        stages[1, 0].Add(new Jogador("Thomas", Elemento.Water));
        loot[1, 0].Add(new Loot(new string[] { "carta_Nature16", "pedra_Fire" }, new string[] { "carta_Water18", "carta_Fire16" }));
        loot[1, 1].Add(new Loot(new string[] { "carta_Dark16", "pedra_Dark" }, new string[] { "carta_Water13", "carta_Dark12" }));
        loot[1, 2].Add(new Loot(new string[] { "carta_Water21", "pedra_Water" }, new string[] { "carta_Nature17", "pedra_Nature" }));

        // Zone 2, five opponents. From this zone on, each first array holds a card and a stone,
        // and each second array holds two cards and a stone.
        stages[2, 0].Add(new Jogador("Matt", Elemento.Fire));
        loot[2, 0].Add(new Loot(new string[] { "carta_Dark18", "pedra_Nature" }, new string[] { "carta_Water19", "carta_Fire14", "pedra_Fire" }));
        loot[2, 1].Add(new Loot(new string[] { "carta_Dark19", "pedra_Fire" }, new string[] { "carta_Fire15", "carta_Dark12", "pedra_Water" }));
        loot[2, 2].Add(new Loot(new string[] { "carta_Dark17", "pedra_Water" }, new string[] { "carta_Nature17", "carta_Water14", "pedra_Nature" }));

        stages[2, 0].Add(new Jogador("Kim", Elemento.Dark));
        loot[2, 0].Add(new Loot(new string[] { "carta_Nature17", "pedra_Fire" }, new string[] { "carta_Fire12", "carta_Nature11", "pedra_Fire" }));
        loot[2, 1].Add(new Loot(new string[] { "carta_Water19", "pedra_Water" }, new string[] { "carta_Dark18", "carta_Water12", "pedra_Nature" }));
        loot[2, 2].Add(new Loot(new string[] { "carta_Fire16", "pedra_Nature" }, new string[] { "carta_Fire11", "carta_Water13", "pedra_Water" }));

        stages[2, 0].Add(new Jogador("Peter", Elemento.Nature));
        loot[2, 0].Add(new Loot(new string[] { "carta_Water11", "pedra_Dark" }, new string[] { "carta_Water12", "carta_Nature13", "pedra_Dark" }));
        loot[2, 1].Add(new Loot(new string[] { "carta_Fire13", "pedra_Water" }, new string[] { "carta_Dark18", "carta_Fire12", "pedra_Nature" }));
        loot[2, 2].Add(new Loot(new string[] { "carta_Dark14", "pedra_Fire" }, new string[] { "carta_Fire12", "carta_Dark13", "pedra_Dark" }));

        stages[2, 0].Add(new Jogador("Jonas", Elemento.Water));
        loot[2, 0].Add(new Loot(new string[] { "carta_Fire14", "pedra_Dark" }, new string[] { "carta_Nature12", "carta_Fire11", "pedra_Fire" }));
        loot[2, 1].Add(new Loot(new string[] { "carta_Dark16", "pedra_Fire" }, new string[] { "carta_Water12", "carta_Dark13", "pedra_Dark" }));
        loot[2, 2].Add(new Loot(new string[] { "carta_Water18", "pedra_Nature" }, new string[] { "carta_Fire16", "carta_Nature13", "pedra_Nature" }));

        stages[2, 0].Add(new Jogador("Jota", Elemento.Fire));
        loot[2, 0].Add(new Loot(new string[] { "carta_Dark19", "pedra_Fire" }, new string[] { "carta_Dark12", "carta_Dark12", "pedra_Fire" }));
        loot[2, 1].Add(new Loot(new string[] { "carta_Fire15", "pedra_Water" }, new string[] { "carta_Dark13", "carta_Fire13", "pedra_Water" }));
        loot[2, 2].Add(new Loot(new string[] { "carta_Nature21", "pedra_Dark" }, new string[] { "carta_Nature15", "carta_Water12", "pedra_Water" }));

        // Zone 3, six opponents; stage index 5 is the last valid one for this zone in
        // SetAdversario.
        stages[3, 0].Add(new Jogador("Xavier", Elemento.Dark));
        loot[3, 0].Add(new Loot(new string[] { "carta_Nature17", "pedra_Dark" }, new string[] { "carta_Fire13", "carta_Water18", "pedra_Nature" }));
        loot[3, 1].Add(new Loot(new string[] { "carta_Water18", "pedra_Water" }, new string[] { "carta_Nature14", "carta_Water12", "pedra_Nature" }));
        loot[3, 2].Add(new Loot(new string[] { "carta_Dark21", "pedra_Dark" }, new string[] { "carta_Dark16", "carta_Dark19", "pedra_Dark" }));

        stages[3, 0].Add(new Jogador("Tim", Elemento.Water));
        loot[3, 0].Add(new Loot(new string[] { "carta_Fire17", "pedra_Nature" }, new string[] { "carta_Nature16", "carta_Nature11", "pedra_Dark" }));
        loot[3, 1].Add(new Loot(new string[] { "carta_Dark17", "pedra_Fire" }, new string[] { "carta_Fire12", "carta_Water14", "pedra_Fire" }));
        loot[3, 2].Add(new Loot(new string[] { "carta_Nature18", "pedra_Nature" }, new string[] { "carta_Water18", "carta_Dark17", "pedra_Dark" }));

        stages[3, 0].Add(new Jogador("Gabriel", Elemento.Nature));
        loot[3, 0].Add(new Loot(new string[] { "carta_Nature16", "pedra_Water" }, new string[] { "carta_Fire16", "carta_Nature15", "pedra_Water" }));
        loot[3, 1].Add(new Loot(new string[] { "carta_Fire13", "pedra_Fire" }, new string[] { "carta_Dark18", "carta_Dark13", "pedra_Dark" }));
        loot[3, 2].Add(new Loot(new string[] { "carta_Water23", "pedra_Nature" }, new string[] { "carta_Fire11", "carta_Fire14", "pedra_Water" }));

        stages[3, 0].Add(new Jogador("Julia", Elemento.Dark));
        loot[3, 0].Add(new Loot(new string[] { "carta_Dark12", "pedra_Dark" }, new string[] { "carta_Water13", "carta_Water14", "pedra_Fire" }));
        loot[3, 1].Add(new Loot(new string[] { "carta_Water12", "pedra_Water" }, new string[] { "carta_Nature12", "carta_Nature13", "pedra_Nature" }));
        loot[3, 2].Add(new Loot(new string[] { "carta_Fire22", "pedra_Fire" }, new string[] { "carta_Fire14", "carta_Dark17", "pedra_Fire" }));

        stages[3, 0].Add(new Jogador("Emma", Elemento.Fire));
        loot[3, 0].Add(new Loot(new string[] { "carta_Nature13", "pedra_Nature" }, new string[] { "carta_Dark11", "carta_Fire16", "pedra_Dark" }));
        loot[3, 1].Add(new Loot(new string[] { "carta_Fire12", "pedra_Dark" }, new string[] { "carta_Fire17", "carta_Nature17", "pedra_Water" }));
        loot[3, 2].Add(new Loot(new string[] { "carta_Dark22", "pedra_Fire" }, new string[] { "carta_Dark11", "carta_Fire15", "pedra_Fire" }));

        stages[3, 0].Add(new Jogador("Todd", Elemento.Nature));
        loot[3, 0].Add(new Loot(new string[] { "carta_Water11", "pedra_Nature" }, new string[] { "carta_Nature15", "carta_Water13", "pedra_Nature" }));
        loot[3, 1].Add(new Loot(new string[] { "carta_Dark11", "pedra_Water" }, new string[] { "carta_Water19", "carta_Dark14", "pedra_Nature" }));
        loot[3, 2].Add(new Loot(new string[] { "carta_Nature23", "pedra_Water" }, new string[] { "carta_Fire24", "carta_Nature25", "pedra_Nature" }));

        // Zone 4, seven opponents.
        stages[4, 0].Add(new Jogador("Ruby", Elemento.Fire));
        loot[4, 0].Add(new Loot(new string[] { "carta_Dark14", "pedra_Fire" }, new string[] { "carta_Dark12", "carta_Nature11", "pedra_Water" }));
        loot[4, 1].Add(new Loot(new string[] { "carta_Nature17", "pedra_Fire" }, new string[] { "carta_Dark14", "carta_Nature13", "pedra_Water" }));
        loot[4, 2].Add(new Loot(new string[] { "carta_Water24", "pedra_Nature" }, new string[] { "carta_Water23", "carta_Nature24", "pedra_Water" }));

        stages[4, 0].Add(new Jogador("Frank", Elemento.Water));
        loot[4, 0].Add(new Loot(new string[] { "carta_Fire14", "pedra_Dark" }, new string[] { "carta_Fire11", "carta_Fire12", "pedra_Fire" }));
        loot[4, 1].Add(new Loot(new string[] { "carta_Water14", "pedra_Dark" }, new string[] { "carta_Fire14", "carta_Fire15", "pedra_Fire" }));
        loot[4, 2].Add(new Loot(new string[] { "carta_Fire23", "pedra_Fire" }, new string[] { "carta_Fire22", "carta_Fire23", "pedra_Fire" }));

        stages[4, 0].Add(new Jogador("Eva", Elemento.Dark));
        loot[4, 0].Add(new Loot(new string[] { "carta_Water18", "pedra_Water" }, new string[] { "carta_Dark11", "carta_Dark13", "pedra_Dark" }));
        loot[4, 1].Add(new Loot(new string[] { "carta_Fire15", "pedra_Water" }, new string[] { "carta_Dark12", "carta_Dark18", "pedra_Dark" }));
        loot[4, 2].Add(new Loot(new string[] { "carta_Dark23", "pedra_Nature" }, new string[] { "carta_Dark25", "carta_Dark24", "pedra_Dark" }));

        stages[4, 0].Add(new Jogador("Mike", Elemento.Nature));
        loot[4, 0].Add(new Loot(new string[] { "carta_Nature11", "pedra_Dark" }, new string[] { "carta_Water11", "carta_Water12", "pedra_Fire" }));
        loot[4, 1].Add(new Loot(new string[] { "carta_Dark11", "pedra_Water" }, new string[] { "carta_Dark12", "carta_Dark14", "pedra_Nature" }));
        loot[4, 2].Add(new Loot(new string[] { "carta_Water25", "pedra_Nature" }, new string[] { "carta_Fire26", "carta_Nature25", "pedra_Water" }));

        stages[4, 0].Add(new Jogador("Charles", Elemento.Dark));
        loot[4, 0].Add(new Loot(new string[] { "carta_Fire16", "pedra_Fire" }, new string[] { "carta_Nature15", "carta_Nature11", "pedra_Nature" }));
        loot[4, 1].Add(new Loot(new string[] { "carta_Nature14", "pedra_Fire" }, new string[] { "carta_Water13", "carta_Water12", "pedra_Dark" }));
        loot[4, 2].Add(new Loot(new string[] { "carta_Nature24", "pedra_Nature" }, new string[] { "carta_Dark22", "carta_Dark21", "pedra_Water" }));

        stages[4, 0].Add(new Jogador("Rachel", Elemento.Nature));
        loot[4, 0].Add(new Loot(new string[] { "carta_Dark16", "pedra_Dark" }, new string[] { "carta_Dark16", "carta_Fire12", "pedra_Fire" }));
        loot[4, 1].Add(new Loot(new string[] { "carta_Water19", "pedra_Fire" }, new string[] { "carta_Dark17", "carta_Fire14", "pedra_Nature" }));
        loot[4, 2].Add(new Loot(new string[] { "carta_Fire24", "pedra_Fire" }, new string[] { "carta_Nature24", "carta_Water21", "pedra_Fire" }));

        stages[4, 0].Add(new Jogador("Irina", Elemento.Water));
        loot[4, 0].Add(new Loot(new string[] { "carta_Nature17", "pedra_Dark" }, new string[] { "carta_Fire12", "carta_Nature11", "pedra_Nature" }));
        loot[4, 1].Add(new Loot(new string[] { "carta_Fire13", "pedra_Dark" }, new string[] { "carta_Dark18", "carta_Fire17", "pedra_Water" }));
        loot[4, 2].Add(new Loot(new string[] { "carta_Dark24", "pedra_Nature" }, new string[] { "carta_Water24", "carta_Dark25", "pedra_Dark" }));

        // Zone 5, eight opponents.
        stages[5, 0].Add(new Jogador("Tommy", Elemento.Dark));
        loot[5, 0].Add(new Loot(new string[] { "carta_Water23", "pedra_Dark" }, new string[] { "carta_Dark13", "carta_Nature11", "pedra_Fire" }));
        loot[5, 1].Add(new Loot(new string[] { "carta_Dark23", "pedra_Fire" }, new string[] { "carta_Dark21", "carta_Water21", "pedra_Fire" }));
        loot[5, 2].Add(new Loot(new string[] { "carta_Fire26", "pedra_Water" }, new string[] { "carta_Water23", "carta_Nature23", "pedra_Nature" }));

        stages[5, 0].Add(new Jogador("Lucas", Elemento.Nature));
        loot[5, 0].Add(new Loot(new string[] { "carta_Dark22", "pedra_Water" }, new string[] { "carta_Fire11", "carta_Fire17", "pedra_Water" }));
        loot[5, 1].Add(new Loot(new string[] { "carta_Dark24", "pedra_Dark" }, new string[] { "carta_Water24", "carta_Nature22", "pedra_Nature" }));
        loot[5, 2].Add(new Loot(new string[] { "carta_Nature25", "pedra_Nature" }, new string[] { "carta_Dark22", "carta_Water23", "pedra_Dark" }));

        stages[5, 0].Add(new Jogador("Dora", Elemento.Water));
        loot[5, 0].Add(new Loot(new string[] { "carta_Nature23", "pedra_Nature" }, new string[] { "carta_Dark17", "carta_Fire15", "pedra_Nature" }));
        loot[5, 1].Add(new Loot(new string[] { "carta_Water21", "pedra_Fire" }, new string[] { "carta_Dark25", "carta_Fire21", "pedra_Nature" }));
        loot[5, 2].Add(new Loot(new string[] { "carta_Water26", "pedra_Nature" }, new string[] { "carta_Dark24", "carta_Nature25", "pedra_Water" }));

        stages[5, 0].Add(new Jogador("Blaze", Elemento.Fire));
        loot[5, 0].Add(new Loot(new string[] { "carta_Fire24", "pedra_Water" }, new string[] { "carta_Water13", "carta_Water11", "pedra_Fire" }));
        loot[5, 1].Add(new Loot(new string[] { "carta_Nature24", "pedra_Fire" }, new string[] { "carta_Fire24", "carta_Water23", "pedra_Dark" }));
        loot[5, 2].Add(new Loot(new string[] { "carta_Dark25", "pedra_Water" }, new string[] { "carta_Fire24", "carta_Fire23", "pedra_Fire" }));

        stages[5, 0].Add(new Jogador("Frost", Elemento.Water));
        loot[5, 0].Add(new Loot(new string[] { "carta_Water29", "pedra_Dark" }, new string[] { "carta_Dark14", "carta_Nature11", "pedra_Nature" }));
        loot[5, 1].Add(new Loot(new string[] { "carta_Water26", "pedra_Dark" }, new string[] { "carta_Nature24", "carta_Nature22", "pedra_Water" }));
        loot[5, 2].Add(new Loot(new string[] { "carta_Water31", "pedra_Water" }, new string[] { "carta_Fire26", "carta_Water21", "pedra_Water" }));

        stages[5, 0].Add(new Jogador("Flora", Elemento.Nature));
        loot[5, 0].Add(new Loot(new string[] { "carta_Nature22", "pedra_Fire" }, new string[] { "carta_Fire17", "carta_Fire11", "pedra_Fire" }));
        loot[5, 1].Add(new Loot(new string[] { "carta_Nature25", "pedra_Fire" }, new string[] { "carta_Dark24", "carta_Fire26", "pedra_Water" }));
        loot[5, 2].Add(new Loot(new string[] { "carta_Nature31", "pedra_Dark" }, new string[] { "carta_Fire21", "carta_Water23", "pedra_Nature" }));

        stages[5, 0].Add(new Jogador("Pyro", Elemento.Fire));
        loot[5, 0].Add(new Loot(new string[] { "carta_Fire22", "pedra_Dark" }, new string[] { "carta_Nature16", "carta_Dark12", "pedra_Water" }));
        loot[5, 1].Add(new Loot(new string[] { "carta_Fire21", "pedra_Water" }, new string[] { "carta_Water23", "carta_Water29", "pedra_Fire" }));
        loot[5, 2].Add(new Loot(new string[] { "carta_Fire31", "pedra_Nature" }, new string[] { "carta_Nature21", "carta_Dark21", "pedra_Dark" }));

        stages[5, 0].Add(new Jogador("Necro", Elemento.Dark));
        loot[5, 0].Add(new Loot(new string[] { "carta_Dark25", "pedra_Water" }, new string[] { "carta_Fire14", "carta_Nature15", "pedra_Nature" }));
        loot[5, 1].Add(new Loot(new string[] { "carta_Dark23", "pedra_Fire" }, new string[] { "carta_Dark23", "carta_Water24", "pedra_Fire" }));
        loot[5, 2].Add(new Loot(new string[] { "carta_Dark31", "pedra_Nature" }, new string[] { "carta_Fire21", "carta_Water21", "pedra_Dark" }));

        // Zone 6, nine opponents; from this zone GetNivel counts the stage and difficulty terms
        // twice.
        stages[6, 0].Add(new Jogador("Paul", Elemento.Water));
        loot[6, 0].Add(new Loot(new string[] { "carta_Fire22", "pedra_Fire" }, new string[] { "carta_Dark14", "carta_Fire12", "pedra_Fire" }));
        loot[6, 1].Add(new Loot(new string[] { "carta_Dark21", "pedra_Water" }, new string[] { "carta_Water21", "carta_Nature21", "pedra_Dark" }));
        loot[6, 2].Add(new Loot(new string[] { "carta_Water23", "pedra_Dark" }, new string[] { "carta_Dark23", "carta_Fire23", "pedra_Nature" }));

        stages[6, 0].Add(new Jogador("George", Elemento.Nature));
        loot[6, 0].Add(new Loot(new string[] { "carta_Nature21", "pedra_Nature" }, new string[] { "carta_Fire13", "carta_Fire16", "pedra_Water" }));
        loot[6, 1].Add(new Loot(new string[] { "carta_Nature24", "pedra_Dark" }, new string[] { "carta_Water23", "carta_Water24", "pedra_Water" }));
        loot[6, 2].Add(new Loot(new string[] { "carta_Fire23", "pedra_Fire" }, new string[] { "carta_Nature23", "carta_Nature24", "pedra_Nature" }));

        stages[6, 0].Add(new Jogador("Max", Elemento.Dark));
        loot[6, 0].Add(new Loot(new string[] { "carta_Nature23", "pedra_Dark" }, new string[] { "carta_Dark16", "carta_Fire14", "pedra_Fire" }));
        loot[6, 1].Add(new Loot(new string[] { "carta_Fire26", "pedra_Dark" }, new string[] { "carta_Dark24", "carta_Dark22", "pedra_Nature" }));
        loot[6, 2].Add(new Loot(new string[] { "carta_Dark24", "pedra_Nature" }, new string[] { "carta_Dark25", "carta_Water23", "pedra_Dark" }));

        stages[6, 0].Add(new Jogador("Barney", Elemento.Fire));
        loot[6, 0].Add(new Loot(new string[] { "carta_Dark25", "pedra_Fire" }, new string[] { "carta_Water12", "carta_Water13", "pedra_Fire" }));
        loot[6, 1].Add(new Loot(new string[] { "carta_Water26", "pedra_Water" }, new string[] { "carta_Fire24", "carta_Nature23", "pedra_Fire" }));
        loot[6, 2].Add(new Loot(new string[] { "carta_Fire27", "pedra_Fire" }, new string[] { "carta_Fire21", "carta_Fire24", "pedra_Fire" }));

        stages[6, 0].Add(new Jogador("Elsa", Elemento.Water));
        loot[6, 0].Add(new Loot(new string[] { "carta_Water25", "pedra_Nature" }, new string[] { "carta_Water13", "carta_Nature12", "pedra_Water" }));
        loot[6, 1].Add(new Loot(new string[] { "carta_Water23", "pedra_Water" }, new string[] { "carta_Nature21", "carta_Water21", "pedra_Water" }));
        loot[6, 2].Add(new Loot(new string[] { "carta_Water33", "pedra_Fire" }, new string[] { "carta_Dark23", "carta_Water21", "pedra_Water" }));

        stages[6, 0].Add(new Jogador("Shade", Elemento.Dark));
        loot[6, 0].Add(new Loot(new string[] { "carta_Dark25", "pedra_Fire" }, new string[] { "carta_Fire16", "carta_Fire14", "pedra_Dark" }));
        loot[6, 1].Add(new Loot(new string[] { "carta_Dark33", "pedra_Fire" }, new string[] { "carta_Dark22", "carta_Fire27", "pedra_Water" }));
        loot[6, 2].Add(new Loot(new string[] { "carta_Dark35", "pedra_Dark" }, new string[] { "carta_Fire24", "carta_Water26", "pedra_Dark" }));

        stages[6, 0].Add(new Jogador("Tony", Elemento.Fire));
        loot[6, 0].Add(new Loot(new string[] { "carta_Fire24", "pedra_Dark" }, new string[] { "carta_Nature16", "carta_Dark12", "pedra_Water" }));
        loot[6, 1].Add(new Loot(new string[] { "carta_Fire36", "pedra_Fire" }, new string[] { "carta_Water23", "carta_Water29", "pedra_Fire" }));
        loot[6, 2].Add(new Loot(new string[] { "carta_Fire37", "pedra_Nature" }, new string[] { "carta_Nature21", "carta_Dark21", "pedra_Fire" }));

        stages[6, 0].Add(new Jogador("Ashley", Elemento.Nature));
        loot[6, 0].Add(new Loot(new string[] { "carta_Nature21", "pedra_Nature" }, new string[] { "carta_Fire12", "carta_Nature13", "pedra_Water" }));
        loot[6, 1].Add(new Loot(new string[] { "carta_Nature32", "pedra_Dark" }, new string[] { "carta_Nature23", "carta_Water29", "pedra_Nature" }));
        loot[6, 2].Add(new Loot(new string[] { "carta_Nature31", "pedra_Nature" }, new string[] { "carta_Nature24", "carta_Water21", "pedra_Dark" }));

        stages[6, 0].Add(new Jogador("Demi", Elemento.Water));
        loot[6, 0].Add(new Loot(new string[] { "carta_Water26", "pedra_Water" }, new string[] { "carta_Water14", "carta_Nature15", "pedra_Nature" }));
        loot[6, 1].Add(new Loot(new string[] { "carta_Water31", "pedra_Water" }, new string[] { "carta_Water23", "carta_Water24", "pedra_Water" }));
        loot[6, 2].Add(new Loot(new string[] { "carta_Water35", "pedra_Water" }, new string[] { "carta_Water25", "carta_Water26", "pedra_Water" }));


        // Zone 7, ten opponents.
        stages[7, 0].Add(new Jogador("Bailey", Elemento.Fire));
        loot[7, 0].Add(new Loot(new string[] { "carta_Fire28", "pedra_Fire" }, new string[] { "carta_Fire21", "carta_Fire22", "pedra_Fire" }));
        loot[7, 1].Add(new Loot(new string[] { "carta_Fire26", "pedra_Fire" }, new string[] { "carta_Fire27", "carta_Fire23", "pedra_Fire" }));
        loot[7, 2].Add(new Loot(new string[] { "carta_Fire38", "pedra_Fire" }, new string[] { "carta_Fire24", "carta_Fire21", "pedra_Fire" }));

        stages[7, 0].Add(new Jogador("Badel", Elemento.Dark));
        loot[7, 0].Add(new Loot(new string[] { "carta_Dark21", "pedra_Dark" }, new string[] { "carta_Dark23", "carta_Dark25", "pedra_Dark" }));
        loot[7, 1].Add(new Loot(new string[] { "carta_Dark22", "pedra_Dark" }, new string[] { "carta_Dark24", "carta_Dark21", "pedra_Dark" }));
        loot[7, 2].Add(new Loot(new string[] { "carta_Dark33", "pedra_Dark" }, new string[] { "carta_Dark22", "carta_Dark24", "pedra_Dark" }));

        stages[7, 0].Add(new Jogador("Chantey", Elemento.Fire));
        loot[7, 0].Add(new Loot(new string[] { "carta_Fire23", "pedra_Fire" }, new string[] { "carta_Fire21", "carta_Fire27", "pedra_Fire" }));
        loot[7, 1].Add(new Loot(new string[] { "carta_Fire21", "pedra_Fire" }, new string[] { "carta_Fire22", "carta_Fire24", "pedra_Fire" }));
        loot[7, 2].Add(new Loot(new string[] { "carta_Fire37", "pedra_Fire" }, new string[] { "carta_Fire26", "carta_Fire23", "pedra_Fire" }));

        stages[7, 0].Add(new Jogador("Rebral", Elemento.Water));
        loot[7, 0].Add(new Loot(new string[] { "carta_Water29", "pedra_Water" }, new string[] { "carta_Water21", "carta_Water23", "pedra_Water" }));
        loot[7, 1].Add(new Loot(new string[] { "carta_Water28", "pedra_Water" }, new string[] { "carta_Water24", "carta_Water25", "pedra_Water" }));
        loot[7, 2].Add(new Loot(new string[] { "carta_Water39", "pedra_Water" }, new string[] { "carta_Water26", "carta_Water28", "pedra_Water" }));

        stages[7, 0].Add(new Jogador("Myte", Elemento.Nature));
        loot[7, 0].Add(new Loot(new string[] { "carta_Nature21", "pedra_Nature" }, new string[] { "carta_Nature22", "carta_Nature23", "pedra_Nature" }));
        loot[7, 1].Add(new Loot(new string[] { "carta_Nature26", "pedra_Nature" }, new string[] { "carta_Nature25", "carta_Nature24", "pedra_Nature" }));
        loot[7, 2].Add(new Loot(new string[] { "carta_Nature33", "pedra_Nature" }, new string[] { "carta_Nature18", "carta_Nature26", "pedra_Nature" }));

        stages[7, 0].Add(new Jogador("Tugg", Elemento.Dark));
        loot[7, 0].Add(new Loot(new string[] { "carta_Dark25", "pedra_Dark" }, new string[] { "carta_Dark21", "carta_Dark23", "pedra_Dark" }));
        loot[7, 1].Add(new Loot(new string[] { "carta_Dark32", "pedra_Dark" }, new string[] { "carta_Dark22", "carta_Dark25", "pedra_Dark" }));
        loot[7, 2].Add(new Loot(new string[] { "carta_Dark35", "pedra_Dark" }, new string[] { "carta_Dark24", "carta_Dark22", "pedra_Dark" }));

        stages[7, 0].Add(new Jogador("Oris", Elemento.Fire));
        loot[7, 0].Add(new Loot(new string[] { "carta_Fire21", "pedra_Fire" }, new string[] { "carta_Fire26", "carta_Fire22", "pedra_Fire" }));
        loot[7, 1].Add(new Loot(new string[] { "carta_Fire31", "pedra_Fire" }, new string[] { "carta_Fire23", "carta_Fire27", "pedra_Fire" }));
        loot[7, 2].Add(new Loot(new string[] { "carta_Fire36", "pedra_Fire" }, new string[] { "carta_Fire28", "carta_Fire21", "pedra_Fire" }));

        stages[7, 0].Add(new Jogador("Dyno", Elemento.Nature));
        loot[7, 0].Add(new Loot(new string[] { "carta_Nature21", "pedra_Nature" }, new string[] { "carta_Nature12", "carta_Nature13", "pedra_Nature" }));
        loot[7, 1].Add(new Loot(new string[] { "carta_Nature32", "pedra_Nature" }, new string[] { "carta_Nature23", "carta_Nature26", "pedra_Nature" }));
        loot[7, 2].Add(new Loot(new string[] { "carta_Nature31", "pedra_Nature" }, new string[] { "carta_Nature24", "carta_Nature21", "pedra_Nature" }));

        stages[7, 0].Add(new Jogador("Raven", Elemento.Water));
        loot[7, 0].Add(new Loot(new string[] { "carta_Water26", "pedra_Water" }, new string[] { "carta_Water21", "carta_Water23", "pedra_Water" }));
        loot[7, 1].Add(new Loot(new string[] { "carta_Water38", "pedra_Water" }, new string[] { "carta_Water24", "carta_Water25", "pedra_Water" }));
        loot[7, 2].Add(new Loot(new string[] { "carta_Water39", "pedra_Water" }, new string[] { "carta_Water29", "carta_Water28", "pedra_Water" }));

        stages[7, 0].Add(new Jogador("Shade", Elemento.Fire));
        loot[7, 0].Add(new Loot(new string[] { "carta_Fire38", "pedra_Fire" }, new string[] { "carta_Fire21", "carta_Fire26", "pedra_Fire" }));
        loot[7, 1].Add(new Loot(new string[] { "carta_Fire32", "pedra_Fire" }, new string[] { "carta_Fire23", "carta_Fire24", "pedra_Fire" }));
        loot[7, 2].Add(new Loot(new string[] { "carta_Fire36", "pedra_Fire" }, new string[] { "carta_Fire26", "carta_Fire27", "pedra_Fire" }));

        // Zone 8, eleven opponents.
        stages[8, 0].Add(new Jogador("Misty", Elemento.Water));
        loot[8, 0].Add(new Loot(new string[] { "carta_Water31", "pedra_Water" }, new string[] { "carta_Water26", "carta_Water22", "pedra_Water" }));
        loot[8, 1].Add(new Loot(new string[] { "carta_Water33", "pedra_Water" }, new string[] { "carta_Water27", "carta_Water28", "pedra_Water" }));
        loot[8, 2].Add(new Loot(new string[] { "carta_Water32", "pedra_Water" }, new string[] { "carta_Water29", "carta_Water31", "pedra_Water" }));

        stages[8, 0].Add(new Jogador("Bron", Elemento.Fire));
        loot[8, 0].Add(new Loot(new string[] { "carta_Fire32", "pedra_Fire" }, new string[] { "carta_Fire23", "carta_Fire26", "pedra_Fire" }));
        loot[8, 1].Add(new Loot(new string[] { "carta_Fire37", "pedra_Fire" }, new string[] { "carta_Fire21", "carta_Fire22", "pedra_Fire" }));
        loot[8, 2].Add(new Loot(new string[] { "carta_Fire39", "pedra_Fire" }, new string[] { "carta_Fire28", "carta_Fire38", "pedra_Fire" }));

        stages[8, 0].Add(new Jogador("Monica", Elemento.Dark));
        loot[8, 0].Add(new Loot(new string[] { "carta_Dark33", "pedra_Dark" }, new string[] { "carta_Dark21", "carta_Dark22", "pedra_Dark" }));
        loot[8, 1].Add(new Loot(new string[] { "carta_Dark34", "pedra_Dark" }, new string[] { "carta_Dark23", "carta_Dark24", "pedra_Dark" }));
        loot[8, 2].Add(new Loot(new string[] { "carta_Dark36", "pedra_Dark" }, new string[] { "carta_Dark31", "carta_Dark35", "pedra_Dark" }));

        stages[8, 0].Add(new Jogador("Jake", Elemento.Fire));
        loot[8, 0].Add(new Loot(new string[] { "carta_Fire36", "pedra_Fire" }, new string[] { "carta_Fire22", "carta_Fire24", "pedra_Fire" }));
        loot[8, 1].Add(new Loot(new string[] { "carta_Fire31", "pedra_Fire" }, new string[] { "carta_Fire26", "carta_Fire27", "pedra_Fire" }));
        loot[8, 2].Add(new Loot(new string[] { "carta_Fire38", "pedra_Fire" }, new string[] { "carta_Fire32", "carta_Fire39", "pedra_Fire" }));

        stages[8, 0].Add(new Jogador("Leona", Elemento.Nature));
        loot[8, 0].Add(new Loot(new string[] { "carta_Nature33", "pedra_Nature" }, new string[] { "carta_Nature21", "carta_Nature22", "pedra_Nature" }));
        loot[8, 1].Add(new Loot(new string[] { "carta_Nature34", "pedra_Nature" }, new string[] { "carta_Nature23", "carta_Nature24", "pedra_Nature" }));
        loot[8, 2].Add(new Loot(new string[] { "carta_Nature35", "pedra_Nature" }, new string[] { "carta_Nature33", "carta_Nature34", "pedra_Nature" }));

        stages[8, 0].Add(new Jogador("Drazel", Elemento.Dark));
        loot[8, 0].Add(new Loot(new string[] { "carta_Dark35", "pedra_Dark" }, new string[] { "carta_Dark22", "carta_Dark24", "pedra_Dark" }));
        loot[8, 1].Add(new Loot(new string[] { "carta_Dark36", "pedra_Dark" }, new string[] { "carta_Dark26", "carta_Dark21", "pedra_Dark" }));
        loot[8, 2].Add(new Loot(new string[] { "carta_Dark34", "pedra_Dark" }, new string[] { "carta_Dark36", "carta_Dark32", "pedra_Dark" }));

        stages[8, 0].Add(new Jogador("Saphire", Elemento.Nature));
        loot[8, 0].Add(new Loot(new string[] { "carta_Nature32", "pedra_Nature" }, new string[] { "carta_Nature21", "carta_Nature23", "pedra_Nature" }));
        loot[8, 1].Add(new Loot(new string[] { "carta_Nature35", "pedra_Nature" }, new string[] { "carta_Nature26", "carta_Nature25", "pedra_Nature" }));
        loot[8, 2].Add(new Loot(new string[] { "carta_Nature41", "pedra_Nature" }, new string[] { "carta_Nature35", "carta_Nature33", "pedra_Nature" }));

        stages[8, 0].Add(new Jogador("Iris", Elemento.Fire));
        loot[8, 0].Add(new Loot(new string[] { "carta_Fire32", "pedra_Fire" }, new string[] { "carta_Fire24", "carta_Fire22", "pedra_Fire" }));
        loot[8, 1].Add(new Loot(new string[] { "carta_Fire36", "pedra_Fire" }, new string[] { "carta_Fire21", "carta_Fire23", "pedra_Fire" }));
        loot[8, 2].Add(new Loot(new string[] { "carta_Fire52", "pedra_Fire" }, new string[] { "carta_Fire31", "carta_Fire36", "pedra_Fire" }));

        stages[8, 0].Add(new Jogador("Karina", Elemento.Water));
        loot[8, 0].Add(new Loot(new string[] { "carta_Water32", "pedra_Water" }, new string[] { "carta_Water22", "carta_Water23", "pedra_Water" }));
        loot[8, 1].Add(new Loot(new string[] { "carta_Water34", "pedra_Water" }, new string[] { "carta_Water25", "carta_Water28", "pedra_Water" }));
        loot[8, 2].Add(new Loot(new string[] { "carta_Water41", "pedra_Water" }, new string[] { "carta_Water38", "carta_Water39", "pedra_Water" }));

        stages[8, 0].Add(new Jogador("Blaze", Elemento.Fire));
        loot[8, 0].Add(new Loot(new string[] { "carta_Fire39", "pedra_Fire" }, new string[] { "carta_Fire32", "carta_Fire36", "pedra_Fire" }));
        loot[8, 1].Add(new Loot(new string[] { "carta_Fire38", "pedra_Fire" }, new string[] { "carta_Fire32", "carta_Fire37", "pedra_Fire" }));
        loot[8, 2].Add(new Loot(new string[] { "carta_Fire43", "pedra_Fire" }, new string[] { "carta_Fire38", "carta_Fire39", "pedra_Fire" }));

        stages[8, 0].Add(new Jogador("Skull", Elemento.Dark));
        loot[8, 0].Add(new Loot(new string[] { "carta_Dark34", "pedra_Dark" }, new string[] { "carta_Dark31", "carta_Dark32", "pedra_Dark" }));
        loot[8, 1].Add(new Loot(new string[] { "carta_Dark36", "pedra_Dark" }, new string[] { "carta_Dark35", "carta_Dark34", "pedra_Dark" }));
        loot[8, 2].Add(new Loot(new string[] { "carta_Dark43", "pedra_Dark" }, new string[] { "carta_Dark36", "carta_Dark33", "pedra_Dark" }));


        // Zone 9, twelve opponents; from this zone on GetNivel applies its largest stage and
        // difficulty multiplier.
        stages[9, 0].Add(new Jogador("Lucy", Elemento.Nature));
        loot[9, 0].Add(new Loot(new string[] { "carta_Nature33", "pedra_Nature" }, new string[] { "carta_Nature22", "carta_Nature24", "pedra_Nature" }));
        loot[9, 1].Add(new Loot(new string[] { "carta_Nature41", "pedra_Nature" }, new string[] { "carta_Nature31", "carta_Nature33", "pedra_Nature" }));
        loot[9, 2].Add(new Loot(new string[] { "carta_Nature43", "pedra_Nature" }, new string[] { "carta_Nature35", "carta_Nature32", "pedra_Nature" }));

        stages[9, 0].Add(new Jogador("Trace", Elemento.Water));
        loot[9, 0].Add(new Loot(new string[] { "carta_Water34", "pedra_Water" }, new string[] { "carta_Water21", "carta_Water22", "pedra_Water" }));
        loot[9, 1].Add(new Loot(new string[] { "carta_Water42", "pedra_Water" }, new string[] { "carta_Water24", "carta_Water23", "pedra_Water" }));
        loot[9, 2].Add(new Loot(new string[] { "carta_Water43", "pedra_Water" }, new string[] { "carta_Water31", "carta_Water32", "pedra_Water" }));

        stages[9, 0].Add(new Jogador("Smo", Elemento.Fire));
        loot[9, 0].Add(new Loot(new string[] { "carta_Fire31", "pedra_Fire" }, new string[] { "carta_Fire21", "carta_Fire23", "pedra_Fire" }));
        loot[9, 1].Add(new Loot(new string[] { "carta_Fire43", "pedra_Fire" }, new string[] { "carta_Fire24", "carta_Fire28", "pedra_Fire" }));
        loot[9, 2].Add(new Loot(new string[] { "carta_Fire51", "pedra_Fire" }, new string[] { "carta_Fire36", "carta_Fire37", "pedra_Fire" }));

        stages[9, 0].Add(new Jogador("Evelyn", Elemento.Dark));
        loot[9, 0].Add(new Loot(new string[] { "carta_Dark36", "pedra_Dark" }, new string[] { "carta_Dark27", "carta_Dark24", "pedra_Dark" }));
        loot[9, 1].Add(new Loot(new string[] { "carta_Dark42", "pedra_Dark" }, new string[] { "carta_Dark36", "carta_Dark35", "pedra_Dark" }));
        loot[9, 2].Add(new Loot(new string[] { "carta_Dark43", "pedra_Dark" }, new string[] { "carta_Dark32", "carta_Dark34", "pedra_Dark" }));

        stages[9, 0].Add(new Jogador("Cloud", Elemento.Water));
        loot[9, 0].Add(new Loot(new string[] { "carta_Water32", "pedra_Water" }, new string[] { "carta_Water24", "carta_Water27", "pedra_Water" }));
        loot[9, 1].Add(new Loot(new string[] { "carta_Water41", "pedra_Water" }, new string[] { "carta_Water32", "carta_Water31", "pedra_Water" }));
        loot[9, 2].Add(new Loot(new string[] { "carta_Water45", "pedra_Water" }, new string[] { "carta_Water34", "carta_Water35", "pedra_Water" }));

        stages[9, 0].Add(new Jogador("Levi", Elemento.Nature));
        loot[9, 0].Add(new Loot(new string[] { "carta_Nature32", "pedra_Nature" }, new string[] { "carta_Nature22", "carta_Nature24", "pedra_Nature" }));
        loot[9, 1].Add(new Loot(new string[] { "carta_Nature51", "pedra_Nature" }, new string[] { "carta_Nature34", "carta_Nature42", "pedra_Nature" }));
        loot[9, 2].Add(new Loot(new string[] { "carta_Nature44", "pedra_Nature" }, new string[] { "carta_Nature35", "carta_Nature31", "pedra_Nature" }));

        stages[9, 0].Add(new Jogador("Fizz", Elemento.Fire));
        loot[9, 0].Add(new Loot(new string[] { "carta_Fire39", "pedra_Fire" }, new string[] { "carta_Fire23", "carta_Fire22", "pedra_Fire" }));
        loot[9, 1].Add(new Loot(new string[] { "carta_Fire52", "pedra_Fire" }, new string[] { "carta_Fire31", "carta_Fire32", "pedra_Fire" }));
        loot[9, 2].Add(new Loot(new string[] { "carta_Fire41", "pedra_Fire" }, new string[] { "carta_Fire36", "carta_Fire37", "pedra_Fire" }));

        stages[9, 0].Add(new Jogador("Azura", Elemento.Water));
        loot[9, 0].Add(new Loot(new string[] { "carta_Water33", "pedra_Water" }, new string[] { "carta_Water22", "carta_Water23", "pedra_Water" }));
        loot[9, 1].Add(new Loot(new string[] { "carta_Water42", "pedra_Water" }, new string[] { "carta_Water34", "carta_Water33", "pedra_Water" }));
        loot[9, 2].Add(new Loot(new string[] { "carta_Water41", "pedra_Water" }, new string[] { "carta_Water38", "carta_Water39", "pedra_Water" }));

        stages[9, 0].Add(new Jogador("Grimm", Elemento.Dark));
        loot[9, 0].Add(new Loot(new string[] { "carta_Dark34", "pedra_Dark" }, new string[] { "carta_Dark21", "carta_Dark22", "pedra_Dark" }));
        loot[9, 1].Add(new Loot(new string[] { "carta_Dark45", "pedra_Dark" }, new string[] { "carta_Dark36", "carta_Dark34", "pedra_Dark" }));
        loot[9, 2].Add(new Loot(new string[] { "carta_Dark51", "pedra_Dark" }, new string[] { "carta_Dark35", "carta_Dark36", "pedra_Dark" }));

        stages[9, 0].Add(new Jogador("Termi", Elemento.Nature));
        loot[9, 0].Add(new Loot(new string[] { "carta_Nature33", "pedra_Nature" }, new string[] { "carta_Nature21", "carta_Nature23", "pedra_Nature" }));
        loot[9, 1].Add(new Loot(new string[] { "carta_Nature43", "pedra_Nature" }, new string[] { "carta_Nature31", "carta_Nature35", "pedra_Nature" }));
        loot[9, 2].Add(new Loot(new string[] { "carta_Nature44", "pedra_Nature" }, new string[] { "carta_Nature35", "carta_Nature33", "pedra_Nature" }));

        stages[9, 0].Add(new Jogador("Sable", Elemento.Fire));
        loot[9, 0].Add(new Loot(new string[] { "carta_Fire43", "pedra_Fire" }, new string[] { "carta_Fire28", "carta_Fire27", "pedra_Fire" }));
        loot[9, 1].Add(new Loot(new string[] { "carta_Fire51", "pedra_Fire" }, new string[] { "carta_Fire31", "carta_Fire36", "pedra_Fire" }));
        loot[9, 2].Add(new Loot(new string[] { "carta_Fire52", "pedra_Fire" }, new string[] { "carta_Fire38", "carta_Fire37", "pedra_Fire" }));

        stages[9, 0].Add(new Jogador("Petal", Elemento.Nature));
        loot[9, 0].Add(new Loot(new string[] { "carta_Nature41", "pedra_Nature" }, new string[] { "carta_Nature21", "carta_Nature23", "pedra_Nature" }));
        loot[9, 1].Add(new Loot(new string[] { "carta_Nature43", "pedra_Nature" }, new string[] { "carta_Nature31", "carta_Nature35", "pedra_Nature" }));
        loot[9, 2].Add(new Loot(new string[] { "carta_Nature51", "pedra_Nature" }, new string[] { "carta_Nature35", "carta_Nature33", "pedra_Nature" }));



        // Zone 10, thirteen opponents.
        stages[10, 0].Add(new Jogador("Lola", Elemento.Nature));
        loot[10, 0].Add(new Loot(new string[] { "carta_Nature42", "pedra_Nature" }, new string[] { "carta_Nature31", "carta_Nature33", "pedra_Nature" }));
        loot[10, 1].Add(new Loot(new string[] { "carta_Nature43", "pedra_Nature" }, new string[] { "carta_Nature33", "carta_Nature34", "pedra_Nature" }));
        loot[10, 2].Add(new Loot(new string[] { "carta_Nature47", "pedra_Nature" }, new string[] { "carta_Nature35", "carta_Nature31", "pedra_Nature" }));

        stages[10, 0].Add(new Jogador("Brad", Elemento.Fire));
        loot[10, 0].Add(new Loot(new string[] { "carta_Fire41", "pedra_Fire" }, new string[] { "carta_Fire29", "carta_Fire31", "pedra_Fire" }));
        loot[10, 1].Add(new Loot(new string[] { "carta_Fire51", "pedra_Fire" }, new string[] { "carta_Fire39", "carta_Fire38", "pedra_Fire" }));
        loot[10, 2].Add(new Loot(new string[] { "carta_Fire42", "pedra_Fire" }, new string[] { "carta_Fire37", "carta_Fire36", "pedra_Fire" }));

        stages[10, 0].Add(new Jogador("Flow", Elemento.Water));
        loot[10, 0].Add(new Loot(new string[] { "carta_Water41", "pedra_Water" }, new string[] { "carta_Water31", "carta_Water32", "pedra_Water" }));
        loot[10, 1].Add(new Loot(new string[] { "carta_Water43", "pedra_Water" }, new string[] { "carta_Water39", "carta_Water33", "pedra_Water" }));
        loot[10, 2].Add(new Loot(new string[] { "carta_Water46", "pedra_Water" }, new string[] { "carta_Water38", "carta_Water34", "pedra_Water" }));

        stages[10, 0].Add(new Jogador("Sombra", Elemento.Dark));
        loot[10, 0].Add(new Loot(new string[] { "carta_Dark45", "pedra_Dark" }, new string[] { "carta_Dark36", "carta_Dark37", "pedra_Dark" }));
        loot[10, 1].Add(new Loot(new string[] { "carta_Dark43", "pedra_Dark" }, new string[] { "carta_Dark32", "carta_Dark33", "pedra_Dark" }));
        loot[10, 2].Add(new Loot(new string[] { "carta_Dark46", "pedra_Dark" }, new string[] { "carta_Dark35", "carta_Dark34", "pedra_Dark" }));

        stages[10, 0].Add(new Jogador("York", Elemento.Fire));
        loot[10, 0].Add(new Loot(new string[] { "carta_Fire52", "pedra_Fire" }, new string[] { "carta_Fire32", "carta_Fire36", "pedra_Fire" }));
        loot[10, 1].Add(new Loot(new string[] { "carta_Fire51", "pedra_Fire" }, new string[] { "carta_Fire38", "carta_Fire37", "pedra_Fire" }));
        loot[10, 2].Add(new Loot(new string[] { "carta_Fire43", "pedra_Fire" }, new string[] { "carta_Fire39", "carta_Fire37", "pedra_Fire" }));

        stages[10, 0].Add(new Jogador("Flor", Elemento.Nature));
        loot[10, 0].Add(new Loot(new string[] { "carta_Nature43", "pedra_Nature" }, new string[] { "carta_Nature42", "carta_Nature34", "pedra_Nature" }));
        loot[10, 1].Add(new Loot(new string[] { "carta_Nature51", "pedra_Nature" }, new string[] { "carta_Nature31", "carta_Nature35", "pedra_Nature" }));
        loot[10, 2].Add(new Loot(new string[] { "carta_Nature47", "pedra_Nature" }, new string[] { "carta_Nature32", "carta_Nature33", "pedra_Nature" }));

        stages[10, 0].Add(new Jogador("Fitz", Elemento.Fire));
        loot[10, 0].Add(new Loot(new string[] { "carta_Fire43", "pedra_Fire" }, new string[] { "carta_Fire31", "carta_Fire32", "pedra_Fire" }));
        loot[10, 1].Add(new Loot(new string[] { "carta_Fire42", "pedra_Fire" }, new string[] { "carta_Fire37", "carta_Fire36", "pedra_Fire" }));
        loot[10, 2].Add(new Loot(new string[] { "carta_Fire41", "pedra_Fire" }, new string[] { "carta_Fire38", "carta_Fire39", "pedra_Fire" }));

        stages[10, 0].Add(new Jogador("Marill", Elemento.Water));
        loot[10, 0].Add(new Loot(new string[] { "carta_Water45", "pedra_Water" }, new string[] { "carta_Water32", "carta_Water33", "pedra_Water" }));
        loot[10, 1].Add(new Loot(new string[] { "carta_Water46", "pedra_Water" }, new string[] { "carta_Water31", "carta_Water32", "pedra_Water" }));
        loot[10, 2].Add(new Loot(new string[] { "carta_Water42", "pedra_Water" }, new string[] { "carta_Water34", "carta_Water35", "pedra_Water" }));

        stages[10, 0].Add(new Jogador("Pike", Elemento.Dark));
        loot[10, 0].Add(new Loot(new string[] { "carta_Dark51", "pedra_Dark" }, new string[] { "carta_Dark34", "carta_Dark36", "pedra_Dark" }));
        loot[10, 1].Add(new Loot(new string[] { "carta_Dark46", "pedra_Dark" }, new string[] { "carta_Dark37", "carta_Dark35", "pedra_Dark" }));
        loot[10, 2].Add(new Loot(new string[] { "carta_Dark43", "pedra_Dark" }, new string[] { "carta_Dark31", "carta_Dark32", "pedra_Dark" }));

        stages[10, 0].Add(new Jogador("Carmo", Elemento.Nature));
        loot[10, 0].Add(new Loot(new string[] { "carta_Nature42", "pedra_Nature" }, new string[] { "carta_Nature32", "carta_Nature34", "pedra_Nature" }));
        loot[10, 1].Add(new Loot(new string[] { "carta_Nature41", "pedra_Nature" }, new string[] { "carta_Nature35", "carta_Nature32", "pedra_Nature" }));
        loot[10, 2].Add(new Loot(new string[] { "carta_Nature51", "pedra_Nature" }, new string[] { "carta_Nature33", "carta_Nature31", "pedra_Nature" }));

        stages[10, 0].Add(new Jogador("Moler", Elemento.Fire));
        loot[10, 0].Add(new Loot(new string[] { "carta_Fire52", "pedra_Fire" }, new string[] { "carta_Fire38", "carta_Fire37", "pedra_Fire" }));
        loot[10, 1].Add(new Loot(new string[] { "carta_Fire43", "pedra_Fire" }, new string[] { "carta_Fire39", "carta_Fire32", "pedra_Fire" }));
        loot[10, 2].Add(new Loot(new string[] { "carta_Fire41", "pedra_Fire" }, new string[] { "carta_Fire38", "carta_Fire31", "pedra_Fire" }));

        stages[10, 0].Add(new Jogador("Darak", Elemento.Dark));
        loot[10, 0].Add(new Loot(new string[] { "carta_Dark43", "pedra_Dark" }, new string[] { "carta_Dark32", "carta_Dark33", "pedra_Dark" }));
        loot[10, 1].Add(new Loot(new string[] { "carta_Dark41", "pedra_Dark" }, new string[] { "carta_Dark37", "carta_Dark34", "pedra_Dark" }));
        loot[10, 2].Add(new Loot(new string[] { "carta_Dark45", "pedra_Dark" }, new string[] { "carta_Dark36", "carta_Dark31", "pedra_Dark" }));

        stages[10, 0].Add(new Jogador("Natura", Elemento.Nature));
        loot[10, 0].Add(new Loot(new string[] { "carta_Nature43", "pedra_Nature" }, new string[] { "carta_Nature34", "carta_Nature32", "pedra_Nature" }));
        loot[10, 1].Add(new Loot(new string[] { "carta_Nature47", "pedra_Nature" }, new string[] { "carta_Nature31", "carta_Nature35", "pedra_Nature" }));
        loot[10, 2].Add(new Loot(new string[] { "carta_Nature44", "pedra_Nature" }, new string[] { "carta_Nature41", "carta_Nature33", "pedra_Nature" }));

        // Zone 11, fourteen opponents, the last filled zone; zones 12 to 14 stay empty.
        stages[11, 0].Add(new Jogador("Lucile", Elemento.Dark));
        loot[11, 0].Add(new Loot(new string[] { "carta_Dark45", "pedra_Dark" }, new string[] { "carta_Dark33", "carta_Dark34", "pedra_Dark" }));
        loot[11, 1].Add(new Loot(new string[] { "carta_Dark46", "pedra_Dark" }, new string[] { "carta_Dark35", "carta_Dark36", "pedra_Dark" }));
        loot[11, 2].Add(new Loot(new string[] { "carta_Dark43", "pedra_Dark" }, new string[] { "carta_Dark37", "carta_Dark32", "pedra_Dark" }));

        stages[11, 0].Add(new Jogador("Swirl", Elemento.Water));
        loot[11, 0].Add(new Loot(new string[] { "carta_Water41", "pedra_Water" }, new string[] { "carta_Water35", "carta_Water31", "pedra_Water" }));
        loot[11, 1].Add(new Loot(new string[] { "carta_Water42", "pedra_Water" }, new string[] { "carta_Water34", "carta_Water35", "pedra_Water" }));
        loot[11, 2].Add(new Loot(new string[] { "carta_Water43", "pedra_Water" }, new string[] { "carta_Water32", "carta_Water33", "pedra_Water" }));

        stages[11, 0].Add(new Jogador("Kalem", Elemento.Fire));
        loot[11, 0].Add(new Loot(new string[] { "carta_Fire41", "pedra_Fire" }, new string[] { "carta_Fire32", "carta_Fire31", "pedra_Fire" }));
        loot[11, 1].Add(new Loot(new string[] { "carta_Fire43", "pedra_Fire" }, new string[] { "carta_Fire39", "carta_Fire32", "pedra_Fire" }));
        loot[11, 2].Add(new Loot(new string[] { "carta_Fire51", "pedra_Fire" }, new string[] { "carta_Fire36", "carta_Fire38", "pedra_Fire" }));

        stages[11, 0].Add(new Jogador("Hugo", Elemento.Dark));
        loot[11, 0].Add(new Loot(new string[] { "carta_Dark46", "pedra_Dark" }, new string[] { "carta_Dark36", "carta_Dark35", "pedra_Dark" }));
        loot[11, 1].Add(new Loot(new string[] { "carta_Dark42", "pedra_Dark" }, new string[] { "carta_Dark37", "carta_Dark36", "pedra_Dark" }));
        loot[11, 2].Add(new Loot(new string[] { "carta_Dark43", "pedra_Dark" }, new string[] { "carta_Dark32", "carta_Dark34", "pedra_Dark" }));

        stages[11, 0].Add(new Jogador("Planta", Elemento.Nature));
        loot[11, 0].Add(new Loot(new string[] { "carta_Nature47", "pedra_Nature" }, new string[] { "carta_Nature32", "carta_Nature34", "pedra_Nature" }));
        loot[11, 1].Add(new Loot(new string[] { "carta_Nature43", "pedra_Nature" }, new string[] { "carta_Nature34", "carta_Nature42", "pedra_Nature" }));
        loot[11, 2].Add(new Loot(new string[] { "carta_Nature41", "pedra_Nature" }, new string[] { "carta_Nature35", "carta_Nature31", "pedra_Nature" }));

        stages[11, 0].Add(new Jogador("Aqua", Elemento.Water));
        loot[11, 0].Add(new Loot(new string[] { "carta_Water42", "pedra_Water" }, new string[] { "carta_Water32", "carta_Water33", "pedra_Water" }));
        loot[11, 1].Add(new Loot(new string[] { "carta_Water41", "pedra_Water" }, new string[] { "carta_Water34", "carta_Water33", "pedra_Water" }));
        loot[11, 2].Add(new Loot(new string[] { "carta_Water43", "pedra_Water" }, new string[] { "carta_Water35", "carta_Water39", "pedra_Water" }));

        stages[11, 0].Add(new Jogador("Fog", Elemento.Fire));
        loot[11, 0].Add(new Loot(new string[] { "carta_Fire42", "pedra_Fire" }, new string[] { "carta_Fire36", "carta_Fire32", "pedra_Fire" }));
        loot[11, 1].Add(new Loot(new string[] { "carta_Fire51", "pedra_Fire" }, new string[] { "carta_Fire31", "carta_Fire32", "pedra_Fire" }));
        loot[11, 2].Add(new Loot(new string[] { "carta_Fire52", "pedra_Fire" }, new string[] { "carta_Fire36", "carta_Fire37", "pedra_Fire" }));

        stages[11, 0].Add(new Jogador("Reap", Elemento.Dark));
        loot[11, 0].Add(new Loot(new string[] { "carta_Dark42", "pedra_Dark" }, new string[] { "carta_Dark31", "carta_Dark32", "pedra_Dark" }));
        loot[11, 1].Add(new Loot(new string[] { "carta_Dark41", "pedra_Dark" }, new string[] { "carta_Dark36", "carta_Dark34", "pedra_Dark" }));
        loot[11, 2].Add(new Loot(new string[] { "carta_Dark51", "pedra_Dark" }, new string[] { "carta_Dark35", "carta_Dark36", "pedra_Dark" }));

        stages[11, 0].Add(new Jogador("Fera", Elemento.Nature));
        loot[11, 0].Add(new Loot(new string[] { "carta_Nature43", "pedra_Nature" }, new string[] { "carta_Nature31", "carta_Nature33", "pedra_Nature" }));
        loot[11, 1].Add(new Loot(new string[] { "carta_Nature41", "pedra_Nature" }, new string[] { "carta_Nature31", "carta_Nature35", "pedra_Nature" }));
        loot[11, 2].Add(new Loot(new string[] { "carta_Nature42", "pedra_Nature" }, new string[] { "carta_Nature35", "carta_Nature33", "pedra_Nature" }));

        stages[11, 0].Add(new Jogador("Troy", Elemento.Fire));
        loot[11, 0].Add(new Loot(new string[] { "carta_Fire52", "pedra_Fire" }, new string[] { "carta_Fire38", "carta_Fire37", "pedra_Fire" }));
        loot[11, 1].Add(new Loot(new string[] { "carta_Fire43", "pedra_Fire" }, new string[] { "carta_Fire31", "carta_Fire36", "pedra_Fire" }));
        loot[11, 2].Add(new Loot(new string[] { "carta_Fire42", "pedra_Fire" }, new string[] { "carta_Fire38", "carta_Fire32", "pedra_Fire" }));

        stages[11, 0].Add(new Jogador("Tela", Elemento.Water));
        loot[11, 0].Add(new Loot(new string[] { "carta_Water41", "pedra_Water" }, new string[] { "carta_Water31", "carta_Water32", "pedra_Water" }));
        loot[11, 1].Add(new Loot(new string[] { "carta_Water45", "pedra_Water" }, new string[] { "carta_Water38", "carta_Water35", "pedra_Water" }));
        loot[11, 2].Add(new Loot(new string[] { "carta_Water46", "pedra_Water" }, new string[] { "carta_Water39", "carta_Water34", "pedra_Water" }));

        stages[11, 0].Add(new Jogador("Sora", Elemento.Dark));
        loot[11, 0].Add(new Loot(new string[] { "carta_Dark51", "pedra_Dark" }, new string[] { "carta_Dark33", "carta_Dark31", "pedra_Dark" }));
        loot[11, 1].Add(new Loot(new string[] { "carta_Dark45", "pedra_Dark" }, new string[] { "carta_Dark35", "carta_Dark36", "pedra_Dark" }));
        loot[11, 2].Add(new Loot(new string[] { "carta_Dark46", "pedra_Dark" }, new string[] { "carta_Dark33", "carta_Dark34", "pedra_Dark" }));

        stages[11, 0].Add(new Jogador("Jod", Elemento.Nature));
        loot[11, 0].Add(new Loot(new string[] { "carta_Nature41", "pedra_Nature" }, new string[] { "carta_Nature33", "carta_Nature32", "pedra_Nature" }));
        loot[11, 1].Add(new Loot(new string[] { "carta_Nature43", "pedra_Nature" }, new string[] { "carta_Nature32", "carta_Nature34", "pedra_Nature" }));
        loot[11, 2].Add(new Loot(new string[] { "carta_Nature51", "pedra_Nature" }, new string[] { "carta_Nature31", "carta_Nature35", "pedra_Nature" }));

        stages[11, 0].Add(new Jogador("Keros", Elemento.Dark));
        loot[11, 0].Add(new Loot(new string[] { "carta_Dark41", "pedra_Dark" }, new string[] { "carta_Dark37", "carta_Dark35", "pedra_Dark" }));
        loot[11, 1].Add(new Loot(new string[] { "carta_Dark42", "pedra_Dark" }, new string[] { "carta_Dark35", "carta_Dark32", "pedra_Dark" }));
        loot[11, 2].Add(new Loot(new string[] { "carta_Dark54", "pedra_Dark" }, new string[] { "carta_Dark41", "carta_Dark42", "pedra_Dark" }));



        // Second phase: turns row 0 into three difficulty rows, sets levels and scales stone loot.
        // It must come after every opponent and loot entry is added, since it walks them by
        // position.
        for (int i = 0; i < n_zonas; i++) {
            for (int j = 0; j < stages[i, 0].Count; j++) {
                // Builds the hard and extreme opponents from the row 0 one with Jogador's copy
                // constructor, appending at the same index j so all three rows stay aligned.
                stages[i, 1].Add(new Jogador(stages[i, 0][j]));
                stages[i, 2].Add(new Jogador(stages[i, 0][j]));
                // Gives each copy a fresh empty Deck. GerarStages replaces it later; LerTxt
                // instead appends cards into it through AdicionarCarta.
                stages[i, 1][j].deck = new Deck();
                stages[i, 2][j].deck = new Deck();

                // Levels rise with difficulty. Example: zone 0 stage 0 gets 1, 3 (1 + 2.5
                // truncated) and 6 for difficulties 0, 1 and 2.
                stages[i, 0][j].SetNivel(GetNivel(i, j, 0));
                stages[i, 1][j].SetNivel(GetNivel(i, j, 1));
                stages[i, 2][j].SetNivel(GetNivel(i, j, 2));

                // For each difficulty, every item whose type is "pedra" gets its quantity from
                // GetQuantidadePedrasStages, with the first-clear rewards using the 1.5x path.
                // Other items keep the quantities the Loot constructor gave them.
                for (int k = 0; k < 3; k++) {
                    foreach (ItemQuantidade l in loot[i, k][j].firstClear) {
                        if (l.item.Tipo == "pedra") {
                            l.quantidade = GetQuantidadePedrasStages(i, j, k, true);
                        }
                    }
                    foreach (ItemQuantidade l in loot[i, k][j].loot) {
                        if (l.item.Tipo == "pedra") {
                            l.quantidade = GetQuantidadePedrasStages(i, j, k, false);
                        }
                    }
                }
            }

        }
        // Generation writes decks for all three rows and saves them to nome_ficheiro; reading
        // fills the decks from the stored asset instead. Either way the copies from the loop above
        // must already exist.
        if (gerarStages) {
            GerarStages();
            CriarTxt();
        }
        else {
            LerTxt();
        }

        // Counts three difficulties per opponent; empty zones add nothing.
        for (int i = 0; i < stages.GetLength(0); i++) {
            n_stages += stages[i, 0].Count * 3;
        }
    }

    /// <summary>
    /// File.CreateText creates the file or overwrites it, writing UTF-8 text. The whole text is
    /// built in memory first by CriarStringStages.
    /// </summary>
    public void CriarTxt() {
        System.IO.StreamWriter file = System.IO.File.CreateText(nome_ficheiro);
        file.Write(CriarStringStages());
        file.Close();
    }

    /// <summary>
    /// Serialises every deck. Each difficulty gives a header "Zona i-Stage j-Dif k-name-strength",
    /// then one "! card-level-upgrades-." line per card, then "?". After the three difficulties of
    /// a stage comes "%", and after each zone "$". LerStringStages relies only on these markers and
    /// positions, so names must not contain "-", ".", "!", "?", "%" or "$".
    /// </summary>
    public string CriarStringStages() {
        string result = string.Empty;
        for (int i = 0; i < stages.GetLength(0); i++) {
            for (int j = 0; j < stages[i, 0].Count; j++) {
                for (int k = 0; k < 3; k++) {
                    // The header is for reading by people: the parser ignores it because its "-"
                    // characters arrive while no card line is open.
                    result += "Zona " + i + "-Stage " + j + "-Dif "+k+"-" + stages[i, k][j].Nome + "-" + stages[i,k][j].deck.CalcularForcaDeck() + "\n";
                    // The card order written here is the order AdicionarCarta appends on reading,
                    // so a reloaded deck keeps this order.
                    for (int l = 0; l < stages[i, k][j].deck.deck.Count; l++) {
                        result += "! " + stages[i, k][j].deck.deck[l].Nome + "-" + stages[i, k][j].deck.deck[l].Nivel + "-" + stages[i, k][j].deck.deck[l].Upgrades + "-.\n";
                    }
                    // Closes a difficulty. The reader moves to the next difficulty on "?", so
                    // every deck, empty or not, must emit exactly one.
                    result += "?";
                }
                // Closes a stage; the reader resets the difficulty to 0 and advances the stage
                // index.
                result += "%";
            }
            // Closes a zone, emitted even for empty zones so the reader's zone counter stays in
            // step with i.
            result += "$";
        }
        return result;
    }

    /// <summary>
    /// Loads the asset named "Stages" from a Resources folder. If it is absent Resources.Load
    /// returns null and reading .text throws.
    /// </summary>
    public void LerTxt() {
        // A matching file must be present in Resources at build time, since this loads the asset
        // by name rather than reading nome_ficheiro.
        ficheiroTexto = Resources.Load<TextAsset>("Stages");
        LerStringStages(ficheiroTexto.text);
    }

    /// <summary>
    /// Single-pass character scanner. k counts the "-" fields in the current card line, h is the
    /// index of the last delimiter, and entered is true only inside card lines. Example: "!
    /// Foo-3-1-." sets entered at "!", then reads name "Foo" at the first "-", level 3 at the
    /// second and upgrades 1 at the third, and adds the card at ".".
    /// </summary>
    private void LerStringStages(string result) {
        // Field counter inside a card line: 0 for the name, 1 for the level, 2 for the upgrades.
        int k = 0;
        int h = -1;
        bool entered = false;
        int stage = 0;
        int zona = 0;
        int dif = 0;
        string nome_carta = string.Empty;
        int nivel = 1;
        int upgrades = 0;
        for (int i = 0; i < result.Length; i++) {
            // Each "-" ends the field that starts just after h. The text between h+1 and i is that
            // field, and int.Parse throws on a malformed level or upgrade value.
            if (result.Substring(i, 1) == "-" && entered) {
                if (k == 0)
                    nome_carta = result.Substring(h + 1, i - h - 1);

                if (k == 1)
                    nivel = int.Parse(result.Substring(h + 1, i - h - 1));

                if (k == 2)
                    upgrades = int.Parse(result.Substring(h + 1, i - h - 1));
                k++;
                h = i;
            }
            else if (result.Substring(i, 1) == "." && entered) {
                // The "." ends a card line: the field counter is reset and the card goes into the
                // deck of the current zona, stage and dif. The level and upgrades carry over from
                // the last parsed values.
                k = 0;
                AdicionarCarta(zona, stage, dif, nome_carta, nivel, upgrades);
                h = i;
            }
            else if (result.Substring(i, 1) == "!") {
                // Sets h to the space after "!", so the name substring starting at h+1 skips it.
                // The format therefore needs exactly one character between "!" and the name.
                entered = true;
                h = i + 1;
            }
            else if (result.Substring(i, 1) == "?") {
                // Leaving the card section means the next header's "-" characters are ignored. The
                // difficulty moves on, so the file must list difficulties 0, 1 and 2 in that
                // order.
                entered = false;
                dif++;
            }
            else if (result.Substring(i, 1) == "%") {
                // New stage: the difficulty restarts at 0. The stage index must exist in
                // stages[zona, dif], or AdicionarCarta fails on the next card.
                dif = 0;
                stage++;
            }
            else if (result.Substring(i, 1) == "$") {
                // New zone: the stage and difficulty counters restart, and zona advances once per
                // "$", matching CriarStringStages' outer loop.
                stage = 0;
                dif = 0;
                zona++;
            }
        }
    }

    /// <summary>
    /// Rebuilds one stored card and appends it to the opponent's deck at stages[zona, dif][stage].
    /// </summary>
    public void AdicionarCarta(int zona, int stage, int dif, string nome, int nivel, int upgrades) {
        // Looks up the card template by name and constructs a new Carta from it, so level and
        // upgrade changes apply to the new object rather than the entry found by name.
        Carta c = new Carta(Lista_Cartas.FindCartaPorNome(nome));
        c.Nivel = nivel;
        c.Upgrades = upgrades;
        // Stats are recomputed after setting level and upgrades; the returned card replaces c.
        c = Carta.CalcularStatsCarta(c);
        // Links the card back to its owning opponent before it enters the deck.
        c.jogador = stages[zona, dif][stage];
        stages[zona, dif][stage].deck.AdicionarCarta(c);
    }

    /// <summary>
    /// Generates every deck in zone, then stage, then difficulty order. The order matters: GetForca
    /// advances the forca_* running totals on each call, so a stage's target depends on how many
    /// stages of the same difficulty came before it. A second run continues from the previous
    /// totals.
    /// </summary>
    public void GerarStages() {
        int forca, forcaCarta;
        float prob_upgrade = 0.1f;
        // Reset before the loop; it is reassigned for every stage below.
        n_estrelas = 1;
        for (int i = 0; i < stages.GetLength(0); i++) {
            for (int j = 0; j < stages[i, 0].Count; j++) {
                for (int k = 0; k < 3; k++) {
                    // Also written to the field n_cartas, which GetDeck immediately overwrites
                    // with its own argument.
                    n_cartas = GetNCartas(i, j, k);
                    // Stateful call: each use raises the running total for difficulty k. Example:
                    // the normal targets in zone 0 are 280, 360 and 440.
                    forca = GetForca(i, j, k);
                    prob_upgrade = GetProbUpgrade(i, j, k);
                    n_estrelas = GetNEstrelas(i, j, k);

                    forcaCarta = forca / n_cartas;

                    // GetCartaRandom filters by this field, so it must be set before GetDeck, and
                    // decks end up single-element.
                    elem = stages[i, k][j].elemento;

                    // Replaces the empty deck set in SetStages for rows 1 and 2, and whatever deck
                    // row 0 had.
                    stages[i, k][j].deck = GetDeck(forca, n_cartas);
                }
            }
        }

    }

    /// <summary>
    /// Deck size grows 0.3 per stage, 1.3 per zone and 1.5 per difficulty from a base of 2, then is
    /// capped and truncated. Example: zone 1, stage 2, difficulty 1 gives 2 + 0.6 + 1.3 + 1.5 =
    /// 5.4, so 5. With non-negative inputs the result is never below 2, which GetDeck needs for its
    /// division by n_cartas - 1.
    /// </summary>
    public int GetNCartas(int id_zona, int id_stage, int dificuldade) {
        float NCartas = 2;
        float pesoPorStage = 0.3f;
        float pesoPorZona = 1.3f;
        float pesoPorDif = 1.5f;
        NCartas += id_stage * pesoPorStage + id_zona * pesoPorZona + dificuldade * pesoPorDif;
        // Caps at 10 cards; zone 6 already reaches it on hard (2 + 7.8 + 1.5 = 11.3).
        if (NCartas >= 10) {
            NCartas = 10;
        }
        return (int)NCartas;
    }
    /// <summary>
    /// Star level 1 + 0.1 per stage + 0.8 per zone + 0.5 per difficulty, capped at 5 and truncated.
    /// Example: zone 2, stage 3, difficulty 2 gives 3.9, so 3.
    /// </summary>
    public int GetNEstrelas(int id_zona, int id_stage, int dificuldade) {
        float estrelas = 1;
        float pesoPorStage = 0.1f;
        float pesoPorZona = 0.8f;
        float pesoPorDif = 0.5f;
        estrelas += id_stage * pesoPorStage + id_zona * pesoPorZona + dificuldade * pesoPorDif;
        if (estrelas >= 5) {
            estrelas = 5;
        }
        return (int)estrelas;
    }
    /// <summary>
    /// Returns the running strength target for the difficulty after adding a zone-dependent step.
    /// Any other difficulty value returns 300 and changes no counters. Example: hard in zone 4 adds
    /// (int)(115 + 110 * 1.64) = 295.
    /// </summary>
    public int GetForca(int id_zona, int id_stage, int dificuldade) {
        float Forca = 300;
        float pesoPorStage = 0.08f;
        float pesoPorZona = 1.4f;
        float pesoPorDif = 0.35f;
        // Normal step: 80 in zone 0, 112 in zone 1, rising by 32 per zone before truncation.
        if (dificuldade == 0) {
            // The result is written back to the field, so the strength sequence depends on how
            // often this method has been called, not only on its arguments.
            forca_normal += (int)(80 + 80 * (id_zona * 0.4f));
            stages_normal++;
            Forca = forca_normal;
        }
        if (dificuldade == 1) {
            forca_hard += (int)(115 + 110 * (id_zona * 0.41f));
            stages_hard++;
            Forca = forca_hard;
        }
        if (dificuldade == 2) {
            forca_extreme += (int)(160 + 140 * (id_zona * 0.42f));
            stages_extreme++;
            Forca = forca_extreme;
        }
        return (int)Forca;
    }

    /// <summary>
    /// Energy cost is 1 + zone + difficulty; the stage weight is 0, so every stage in a zone costs
    /// the same. Example: zone 3 on extreme costs 6.
    /// </summary>
    public int GetCustoEnergia(int id_zona, int id_stage, int dificuldade) {
        float custo = 1;
        float pesoPorStage = 0;
        float pesoPorZona = 1;
        float pesoPorDif = 1f;
        custo += id_zona * pesoPorZona;
        custo += id_stage * pesoPorStage;
        custo += dificuldade * pesoPorDif;
        return (int)custo;
    }

    /// <summary>
    /// Opponent level. The stage and difficulty terms (0.6 and 2.5 each) are multiplied by 1 below
    /// zone 6, 2 in zone 6, 2.5 in zone 7, 3 in zone 8 and 3.5 from zone 9. Example: zone 9, stage
    /// 4, difficulty 2 gives 1 + 45 + (2.4 + 5) * 3.5 = 71.9, so 71.
    /// </summary>
    public int GetNivel(int id_zona, int id_stage, int dificuldade) {
        float nivel = 1;
        float pesoPorStage = 0.6f;
        float pesoPorZona = 5;
        float pesoPorDif = 2.5f;
        nivel += id_zona * pesoPorZona;
        nivel += id_stage * pesoPorStage;
        nivel += dificuldade * pesoPorDif;

        // The blocks below stack because each test includes the higher zones: zone 9 passes all
        // four.
        if (id_zona >= 6) {
            nivel += id_stage * pesoPorStage;
            nivel += dificuldade * pesoPorDif;
        }
        if (id_zona >= 7) {
            nivel += (id_stage * pesoPorStage) / 2;
            nivel += (dificuldade * pesoPorDif) / 2;
        }
        if (id_zona >= 8) {
            nivel += (id_stage * pesoPorStage) / 2;
            nivel += (dificuldade * pesoPorDif) / 2;
        }
        if (id_zona >= 9) {
            nivel += (id_stage * pesoPorStage) / 2;
            nivel += (dificuldade * pesoPorDif) / 2;
        }
        return (int)nivel;
    }

    /// <summary>
    /// Linear chance of 0.02 per stage, 0.15 per zone and 0.08 per difficulty, with no cap. Zone 7
    /// alone gives 1.05. Example: zone 2, stage 1, difficulty 1 gives 0.4.
    /// </summary>
    public float GetProbUpgrade(int id_zona, int id_stage, int dificuldade) {
        float upgrade = 0;
        float pesoPorStage = 0.02f;
        float pesoPorZona = 0.15f;
        float pesoPorDif = 0.08f;
        upgrade += id_stage * pesoPorStage + id_zona * pesoPorZona + dificuldade * pesoPorDif;
        return upgrade;
    }

    /// <summary>
    /// Stone quantity 1 + 0.2 per zone + 0.04 per stage + 0.3 per difficulty, then truncated.
    /// Example: zone 3, stage 2, difficulty 2 gives 2.28, so 2; the first clear gives 3.42, so 3.
    /// In zone 0 on normal both give 1.
    /// </summary>
    public int GetQuantidadePedrasStages(int zona, int stage, int dif, bool firstClear) {
        float quantidade = 1;
        quantidade += zona * 0.2f;
        quantidade += stage * 0.04f;
        quantidade += dif * 0.3f;
        // The 1.5x is applied before truncation, so the first-clear amount is at least the normal
        // one but can be equal.
        if (firstClear) {
            quantidade *= 1.5f;
        }

        return (int)quantidade;
    }

    /// <summary>
    /// Selects a campaign opponent by position; note the index order [zone, difficulty][stage]. An
    /// out-of-range zone or difficulty throws from the array, an out-of-range stage from the list.
    /// </summary>
    public void SetAdversario(int id_zona, int id_stage, int dificuldade) {
        this.id_zona = id_zona;
        this.id_stage = id_stage;
        this.dificuldade = dificuldade;
        // Stores the grid's own Jogador, not a copy, so battle changes to adversario reach the
        // stored opponent.
        adversario = stages[id_zona, dificuldade][id_stage];
    }
    /// <summary>
    /// Same bookkeeping for an opponent supplied by the caller, one not taken from the grid.
    /// </summary>
    public void SetAdversario(Jogador j, int id_zona, int id_stage, int dificuldade) {
        this.id_zona = id_zona;
        this.id_stage = id_stage;
        this.dificuldade = dificuldade;
        adversario = j;
    }

    /// <summary>
    /// XP reward: 100 + 55 per zone + 18 per stage, times (difficulty / 2.5 + 1) * 1.15, plus 20
    /// per difficulty. An "xp_boost" trait then adds its value as a percent. Example: zone 1, stage
    /// 2, difficulty 1 gives 191 * 1.61 = 307, plus 20 = 327; a trait value of 10 raises it to 359.
    /// </summary>
    public static int RewardsXP(int zona, int stage, int dificuldade, bool boost) {
        int slider = 100;
        slider += zona * 55;
        slider += stage * 18;
        // The multiplier is applied to the sum and truncated before the flat difficulty bonus is
        // added.
        slider = (int)((slider) * ((dificuldade / 2.5f + 1) * 1.15f)) + dificuldade * 20;
        // List.Find returns null when no trait has that Id, which the null checks below handle.
        // Conta.conta and its player's trait list must exist.
        Trait t = Conta.conta.Jogador.traits.Find(trait => trait.Id == "xp_boost");
        if (t != null) {
            slider += (int)(slider * (t.GetValorTrait() * 0.01f));
        }

        // With boost set, only the bonus part is returned, computed from the already-raised total
        // (359 * 0.1 = 35 in the example), or 0 when the account lacks the trait.
        if (boost) {
            if (t != null) {
                int boosted = (int)(slider * (t.GetValorTrait() * 0.01f));
                return boosted;
            }
            else
                return 0;
        }
        else
            return slider;
    }

    /// <summary>
    /// Gold reward: 50 + 50 per zone counted from 1 + 20 per stage counted from 1, times
    /// (difficulty / 2 + 1) * 1.2, plus 25 per difficulty, with the same "gold_boost" handling as
    /// RewardsXP. Example: zone 0, stage 0 gives 120 * 1.2 = 144 on normal and 288 + 50 = 338 on
    /// extreme.
    /// </summary>
    public static int RewardsGold(int zona, int stage, int dificuldade, bool boost) {
        int slider = 50;
        slider += (zona + 1) * 50;
        slider += (stage + 1) * 20;
        // Because zone and stage are counted from 1, even the first stage on normal pays more than
        // the 50 base.
        slider = (int)((slider) * ((dificuldade / 2.0f + 1) * 1.2f)) + dificuldade * 25;
        Trait t = Conta.conta.Jogador.traits.Find(trait => trait.Id == "gold_boost");
        if (t != null) {
            slider += (int)(slider * (t.GetValorTrait() * 0.01f));
        }

        if (boost) {
            if (t != null) {
                int boosted = (int)(slider * (t.GetValorTrait() * 0.01f));
                return boosted;
            }
            else
                return 0;
        }
        else
            return slider;
    }



    /// <summary>
    /// Trials XP rises by 8 per stage index: stage 10 gives 180.
    /// </summary>
    public static int TrialsRewardXP(int stage) {
        int slider = 100;
        slider += stage * 8;

        return slider;
    }

    /// <summary>
    /// Trials gold is the same line started at 120: stage 10 gives 200.
    /// </summary>
    public static int TrialsRewardGold(int stage) {
        int slider = 120;
        slider += stage * 8;

        return slider;
    }

    /// <summary>
    /// Stage is 0-based: after the increment, indices 9, 19, 29 and so on return 1 and the others
    /// return 0.
    /// </summary>
    public int GetTrialsTipoOvo(int stage) {
        stage++;
        // The positive check only matters for an input of -1, which becomes 0 and returns 0.
        if (stage % 10 == 0 && stage > 0) {
            return 1;
        }
        return 0;
    }

    /// <summary>
    /// Integer division gives one extra egg per full 120 stages: stages 0 to 119 give 2, 120 gives
    /// 3.
    /// </summary>
    public int GetOvosTrials(int stage) {
        return 2 + stage / 120;
    }

    /// <summary>
    /// 0 -> UnC E\n
    /// 1 -> Com E, R\n
    /// 2 -> Rare E, Epic, Leg
    /// </summary>
    public ItemQuantidade[] GetItemsOvo(int id, int qtd) {
        // Each of the qtd iterations rolls one reward on its own, either a single card or a stack
        // of stones. Ids 0 to 2 draw from every element; ids 3 to 6 draw from Fire, Water, Nature
        // and Dark. A qtd of zero or less returns an empty array.
        List<ItemQuantidade> list = new List<ItemQuantidade>();

        for (int i = 0; i < qtd; i++) {

            int rangeEstrelas = 1;
            int minPedras = 1;
            int maxPedras = 3;
            // tiers[j] is the percent chance that the card comes from star tier j + 1. The
            // defaults below stay only for id 0 below level 5 and for negative ids; every other id
            // overwrites them.
            int[] tiers = new int[5];

            // comum
            tiers[0] = 95;
            tiers[1] = 5;
            tiers[2] = 0;
            tiers[3] = 0;
            tiers[4] = 0;

            // Thresholds are checked in rising order and each one overrides the last, so the
            // highest level reached wins. Example: level 27 ends at 35/65.
            if (id == 0) {



                if (Conta.conta.Nivel >= 5) {//5
                    tiers[0] = 90;
                    tiers[1] = 10;
                }
                if (Conta.conta.Nivel >= 10) {//10
                    tiers[0] = 80;
                    tiers[1] = 20;
                }
                if (Conta.conta.Nivel >= 15) {//15
                    tiers[0] = 60;
                    tiers[1] = 40;
                }
                if (Conta.conta.Nivel >= 20) {//20
                    tiers[0] = 40;
                    tiers[1] = 60;
                }
                if (Conta.conta.Nivel >= 25) {//25
                    tiers[0] = 35;
                    tiers[1] = 65;
                }
                if (Conta.conta.Nivel >= 30) {//30
                    tiers[0] = 30;
                    tiers[1] = 70;
                }
                if (Conta.conta.Nivel >= 40) {//40
                    tiers[0] = 15;
                    tiers[1] = 70;
                    tiers[2] = 15;
                }

                if (Conta.conta.Nivel >= 50) {//50
                    tiers[0] = 10;
                    tiers[1] = 75;
                    tiers[2] = 15;
                }
                if (Conta.conta.Nivel >= 60) {//60
                    tiers[0] = 5;
                    tiers[1] = 70;
                    tiers[2] = 25;
                }

                if (Conta.conta.Nivel >= 70) {//70
                    tiers[0] = 5;
                    tiers[1] = 60;
                    tiers[2] = 35;
                }
                if (Conta.conta.Nivel >= 80) {//80
                    tiers[0] = 5;
                    tiers[1] = 55;
                    tiers[2] = 50;
                }
            }
            // Covers id 1 and all element-specific ids; the level-0 step means these eggs start at
            // 50/50 between tiers 1 and 2.
            if (id == 1 || id >= 3) {
                if (Conta.conta.Nivel >= 0) {//0
                    tiers[0] = 50;
                    tiers[1] = 50;
                }
                if (Conta.conta.Nivel >= 5) {//5
                    tiers[0] = 45;
                    tiers[1] = 55;
                }
                if (Conta.conta.Nivel >= 10) {//10
                    tiers[0] = 40;
                    tiers[1] = 60;
                }
                if (Conta.conta.Nivel >= 15) {//15
                    tiers[0] = 30;
                    tiers[1] = 70;
                }
                if (Conta.conta.Nivel >= 20) {//20
                    tiers[0] = 10;
                    tiers[1] = 80;
                    tiers[2] = 10;
                }


                if (Conta.conta.Nivel >= 30) {//30
                    tiers[0] = 5;
                    tiers[1] = 60;
                    tiers[2] = 35;
                }

                if (Conta.conta.Nivel >= 40) {//40
                    tiers[0] = 0;
                    tiers[1] = 60;
                    tiers[2] = 40;
                }
                if (Conta.conta.Nivel >= 50) {//50
                    tiers[0] = 0;
                    tiers[1] = 50;
                    tiers[2] = 50;
                }
                if (Conta.conta.Nivel >= 60) {//60
                    tiers[0] = 0;
                    tiers[1] = 34;
                    tiers[2] = 60;
                    tiers[3] = 1;
                }
                if (Conta.conta.Nivel >= 70) {//70
                    tiers[0] = 0;
                    tiers[1] = 15;
                    tiers[2] = 73;
                    tiers[3] = 3;
                }
                if (Conta.conta.Nivel >= 80) {//80
                    tiers[0] = 0;
                    tiers[1] = 15;
                    tiers[2] = 70;
                    tiers[3] = 5;
                }
            }
            // This ladder never sets a chance for tier 1. The second level-0 block always replaces
            // the first, so below level 10 the split is 98% tier 2 and 2% tier 3.
            if (id == 2) {
                if (Conta.conta.Nivel >= 0) {//0
                    tiers[0] = 0;
                    tiers[1] = 99;
                    tiers[2] = 1;
                }
                if (Conta.conta.Nivel >= 0) {//0
                    tiers[0] = 0;
                    tiers[1] = 98;
                    tiers[2] = 2;
                }
                if (Conta.conta.Nivel >= 10) {//10
                    tiers[1] = 90;
                    tiers[2] = 10;
                }
                if (Conta.conta.Nivel >= 15) {//15
                    tiers[1] = 75;
                    tiers[2] = 25;
                }
                if (Conta.conta.Nivel >= 20) {//20
                    tiers[1] = 50;
                    tiers[2] = 50;
                }


                if (Conta.conta.Nivel >= 30) {//30
                    tiers[1] = 20;
                    tiers[2] = 80;
                    tiers[3] = 1;
                }

                if (Conta.conta.Nivel >= 40) {//40
                    tiers[1] = 10;
                    tiers[2] = 88;
                    tiers[3] = 2;
                }
                if (Conta.conta.Nivel >= 50) {//50
                    tiers[1] = 0;
                    tiers[2] = 95;
                    tiers[3] = 5;
                }
                if (Conta.conta.Nivel >= 60) {//60
                    tiers[1] = 0;
                    tiers[2] = 90;
                    tiers[3] = 10;
                }
                if (Conta.conta.Nivel >= 70) {//70
                    tiers[1] = 0;
                    tiers[2] = 85;
                    tiers[3] = 15;
                }
                if (Conta.conta.Nivel >= 80) {//80
                    tiers[1] = 0;
                    tiers[2] = 79;
                    tiers[3] = 20;
                    tiers[4] = 1;
                }
            }



            // calcular tier real
            int r = UnityEngine.Random.Range(0, 100);  // 0 - 99

            // Walks the cumulative chances: tier j + 1 is chosen when r is below the running sum.
            // Example: with 35/65 and r = 50, 50 < 35 fails, the sum becomes 35, 50 < 100 passes,
            // and the tier is 2. When the entries add to less than 100, such as 34 + 60 + 1 for id
            // 1 at level 60, rolls of 95 to 99 fall through and keep tier 1.
            int real_tier = 1;
            int chance_anterior = 0;
            for (int j = 0; j < tiers.Length; j++) {
                if (r < tiers[j] + chance_anterior) {
                    real_tier = j + 1;
                    break;
                }
                else {
                    chance_anterior += tiers[j];
                }
            }

            if (Conta.conta.Nivel >= 40) {//40
                rangeEstrelas = 2;
            }
            if (Conta.conta.Nivel >= 60) {//60
                rangeEstrelas = 3;
            }


            int rangeMinEstrelas = 1;

            if (id == 1 || id == 2) {
                rangeEstrelas = rangeEstrelas + 1;
                maxPedras = 5;
                minPedras = 3;
            }
            if (id == 2) {
                rangeMinEstrelas = 2;
            }



            if (rangeEstrelas > 3) {
                rangeEstrelas = 3;
            }


            // Stone bounds rise by one per full 10 account levels; id 1 and 2 start from 3 to 5
            // instead of 1 to 3, and id 2 then doubles both. Example: id 2 at level 25 gives 10 to
            // 14.
            minPedras = minPedras + Conta.conta.Nivel / 10;
            maxPedras = maxPedras + Conta.conta.Nivel / 10;

            if (id == 2) {
                minPedras = 2 * minPedras;
                maxPedras = 2 * maxPedras;
            }
            // The card pool is limited to exactly the rolled star tier, since both bounds take
            // real_tier.
            rangeMinEstrelas = real_tier;
            rangeEstrelas = real_tier;

            List<Carta> cartas = new List<Carta>();

            // Ids 0 to 2 filter only by stars; ids 3 to 6 also filter by one element. The pool
            // must be non-empty for the draw below.
            if (id <= 2) {
                cartas.AddRange(Lista_Cartas.cartas.FindAll(c => c.Estrelas >= rangeMinEstrelas && c.Estrelas <= rangeEstrelas));
            }
            else {
                if (id == 3) {
                    cartas.AddRange(Lista_Cartas.cartas.FindAll(c => c.Estrelas >= rangeMinEstrelas && c.Estrelas <= rangeEstrelas && c.Elemento == Elemento.Fire));
                }
                if (id == 4) {
                    cartas.AddRange(Lista_Cartas.cartas.FindAll(c => c.Estrelas >= rangeMinEstrelas && c.Estrelas <= rangeEstrelas && c.Elemento == Elemento.Water));
                }
                if (id == 5) {
                    cartas.AddRange(Lista_Cartas.cartas.FindAll(c => c.Estrelas >= rangeMinEstrelas && c.Estrelas <= rangeEstrelas && c.Elemento == Elemento.Nature));
                }
                if (id == 6) {
                    cartas.AddRange(Lista_Cartas.cartas.FindAll(c => c.Estrelas >= rangeMinEstrelas && c.Estrelas <= rangeEstrelas && c.Elemento == Elemento.Dark));
                }
            }


            int rarCarta = UnityEngine.Random.Range(0, 100);

            // Rolls 0 to 85 (86 of 100 values) give a card for ids 0 to 2; the rest give stones.
            // Element eggs (id above 2) always give a card.
            if (rarCarta <= 85 || id > 2) {
                // The item key is "carta_" followed by the card's Descricao, so that key must
                // exist in Lista_Itens_Script.itens.
                list.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_" + cartas[UnityEngine.Random.Range(0, cartas.Count)].Descricao], 1));
            }
            else {
                // Draws index 0, 1 or 2 directly, and remaps a draw of 3 to 5, so index 3 of
                // Elementos.nomes_elementos is never used here.
                int element = UnityEngine.Random.Range(0, 4);

                if (element >= 3) {
                    element = 5;
                }

                // The int overload excludes maxPedras, so the count runs from minPedras to
                // maxPedras - 1: 1 or 2 for id 0 below level 10.
                int quantidade = UnityEngine.Random.Range(minPedras, maxPedras);

                list.Add(new ItemQuantidade(Lista_Itens_Script.itens["pedra_" + Elementos.nomes_elementos[element]], quantidade));
            }
        }
        // Returns the rolls in the order they were made.
        return list.ToArray();
    }




    /// <summary>
    /// Envolve encontrar o deck do jogador
    /// </summary>
    public Deck GetDeck(int forca, int nCartas) {
        // Stores the size in the shared field, since the retry logic below may grow it.
        n_cartas = nCartas;

        // Card strength window for the first draw: at least one twentieth of the target, and at
        // most the target over n_cartas - 1. Example: target 776 with 5 cards gives 38 to 194. The
        // bounds are not recomputed if the card count later grows.
        int forcaMin = forca / 20;
        int forcaMax = forca / (n_cartas - 1);
        Deck deck = GerarDeck(forcaMin, forcaMax, n_cartas);
        int ciclos = 0;
        int chances = 0;


        int aux = 0;

        // Sorting ascending by CalcularForcaCarta makes index aux = 0 the weakest card, so raising
        // starts from the bottom.
        deck.deck = deck.deck.OrderBy(c => c.CalcularForcaCarta(c)).ToList();

        // Keeps raising cards until the deck's total strength reaches the target. Because the deck
        // is re-sorted after each change, aux tracks a position in strength order, not a
        // particular card.
        while (deck.CalcularForcaDeck() < forca) {
            deck.deck = deck.deck.OrderBy(c => c.CalcularForcaCarta(c)).ToList();//Ordenar em ordem crescente


            // Most passes (95 of 100) try a level first, then an upgrade. The other 5 try only an
            // upgrade, which mixes upgrades into cards that are not yet at their level cap.
            int up = UnityEngine.Random.Range(0, 100);
            if (up < 95) {
                // Level caps and upgrade caps come from the card's stars. Upgrades stop one below
                // CalcularUpgradeMax, and stats are recomputed after each step so the next
                // strength check sees the change.
                if (deck.deck[aux].Nivel < Carta.CalcularNivelMax(deck.deck[aux].Estrelas)) {
                    deck.deck[aux].Nivel++;
                    Carta.CalcularStatsCarta(deck.deck[aux]);
                }
                else if (deck.deck[aux].Upgrades < Carta.CalcularUpgradeMax(deck.deck[aux].Estrelas) - 1) {
                    deck.deck[aux].Upgrades++;
                    Carta.CalcularStatsCarta(deck.deck[aux]);
                }
                else {
                    // A maxed card moves the cursor to the next stronger position, clamped to the
                    // last card. Each failed attempt counts toward the restart limit.
                    aux++;
                    if (aux > deck.deck.Count - 1) {
                        aux = deck.deck.Count - 1;
                    }
                    chances++;
                }
            }
            else {
                // On an upgrade-only pass, a card already at its upgrade cap counts as a failed
                // attempt but keeps the cursor where it is.
                if (deck.deck[aux].Upgrades < Carta.CalcularUpgradeMax(deck.deck[aux].Estrelas) - 1) {
                    deck.deck[aux].Upgrades++;
                    Carta.CalcularStatsCarta(deck.deck[aux]);
                }
                else {
                    chances++;
                }
            }

            // After 500 failed attempts the deck is thrown away and redrawn. Every sixth redraw
            // also adds one card, giving the total more room to reach the target.
            if (chances > 500) {
                chances = 0;
                ciclos++;
                aux = 0;
                // ciclos counts redraws at the current size and restarts when the size grows.
                if (ciclos > 5) {
                    n_cartas++;
                    ciclos = 0;
                }

                // The new deck uses the forcaMin and forcaMax computed at the start, even if
                // n_cartas has grown.
                deck = GerarDeck(forcaMin, forcaMax, n_cartas);
            }
            // Re-sorts so the loop condition and aux again see the weakest card first.
            deck.deck = deck.deck.OrderBy(c => c.CalcularForcaCarta(c)).ToList();
        }

        return deck;
    }

    /// <summary>
    /// Draws n_cartas cards of the current elem inside the strength window. A failed draw retries
    /// the same slot with a wider window, and the window snaps back after each success. After more
    /// than 500 failed draws in total it returns null.
    /// </summary>
    public Deck GerarDeck(int forcaMin, int forcaMax, int n_cartas) {
        Deck deck = new Deck();

        int aux = 0;
        int forcaMaxTemp = forcaMax, forcaMinTemp = forcaMin;
        // The loop index is stepped back on failure, so a deck is only returned with exactly
        // n_cartas cards.
        for (int i = 0; i < n_cartas; i++) {
            Carta c = GetCartaRandom(forcaMaxTemp, forcaMinTemp);

            if (c != null) {
                forcaMaxTemp = forcaMax;
                forcaMinTemp = forcaMin;
                deck.deck.Add(c);
            }
            else {
                // Widens the window by 20% up and 20% down, compounding across failures: 38 to 194
                // becomes 30 to 232, then 24 to 278. Integer truncation eventually takes the lower
                // bound to 0.
                forcaMaxTemp = (int)(forcaMaxTemp * 1.2f);
                forcaMinTemp = (int)(forcaMinTemp * 0.8f);
                i--;
                aux++;
                // The failure count covers the whole deck, not a single slot, and is never reset.
                if (aux > 500) {
                    return null;
                }
            }
        }
        return deck;
    }

    /// <summary>
    /// Candidates are cards of the field elem whose strength lies within the inclusive bounds. Note
    /// the argument order: maximum first, then minimum.
    /// </summary>
    public Carta GetCartaRandom(int forcaMax, int forcaMin) {
        // CalcularForcaCarta is evaluated twice per card on each call, and this scans all of
        // Lista_Cartas.cartas each time.
        List<Carta> cartas = Lista_Cartas.cartas.FindAll(c => c.CalcularForcaCarta(c) <= forcaMax && c.CalcularForcaCarta(c) >= forcaMin && c.Elemento == elem);
        if (cartas.Count > 0)
            return new Carta(cartas[UnityEngine.Random.Range(0, cartas.Count)]);
        return null;
    }
}
