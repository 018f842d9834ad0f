/*
 * Builds the game's achievement catalogue and turns the player's saved progress into claimable
 * reward tiers. Start registers the component as a static singleton and fills the static list
 * once, with each achievement given its tier count, a rising threshold per tier and a parallel
 * reward list. SetValoresAchieves copies current figures from Conta.conta onto each entry, and
 * AtualizarAchieves compares them against the threshold of the next unclaimed tier. The counting
 * helpers then read the flags and counts that AtualizarAchieves left behind, so they reflect only
 * the most recent refresh.
 */
using System.Collections.Generic;
using UnityEngine;
public class Lista_Achievements : MonoBehaviour
{
    /// <summary>
    /// Shared catalogue, null until IniciarAchieves runs. An entry's position in this list is its
    /// link to saved progress, because AtualizarAchieves reads Conta.conta.achieves_colect at the
    /// same index.
    /// </summary>
    public static List<Achievement> achieves;
    public static List<int> achieve_collected;
    /// <summary>
    /// Static handle to the scene instance, set in Start so other scripts can call the instance
    /// methods without a reference; it stays null until that Start has run.
    /// </summary>
    public static Lista_Achievements lista_achieves;
    /// <summary>
    /// Loop bound for AtualizarAchieves. IniciarAchieves overwrites it with the real list count, 18
    /// with the entries below, so the starting value only applies if nothing has been built yet.
    /// </summary>
    public static int n_achieves = 15;

    void Start()
    {
        // The handle is published before the list is filled, so a caller that reaches
        // lista_achieves from this same Start chain would still see a null achieves list.
        lista_achieves = this;
        IniciarAchieves();
    }

    void Update()
    {

    }

    /// <summary>
    /// Replaces both static lists with fresh ones each time it is called, so calling it again
    /// discards any valor, rank or flag values set on the old entries. Every reward lookup indexes
    /// Lista_Itens_Script.itens by key, so that collection must already hold all these keys when
    /// this runs.
    /// </summary>
    public void IniciarAchieves()
    {

        achieves = new List<Achievement>();
        achieve_collected = new List<int>();
        // Both locals are reused for each achievement; itensHere gets a new list every time, so no
        // two achievements share a reward list.
        List<ItemQuantidade> itensHere;
        Achievement achieveHere;
        #region achieves

        //Achieve Nivel 9lv
        itensHere = new List<ItemQuantidade>();
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["gems"], 10));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["gems"], 20));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["gems"], 30));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["gems"], 40));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["gems"], 50));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["gems"], 60));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["gems"], 70));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["gems"], 80));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["gems"], 90));
        // In every entry below, the tier count equals the length of the threshold array and the
        // number of rewards, as here with 9, 9 and 9. AtualizarAchieves indexes the threshold
        // array by rank - 1, so a shorter array than the tier count would overflow on the last
        // tier.
        achieveHere = new Achievement(0, 0, Tipo_Achieve.Nivel, "Evolutioner", "Reach level €.", "achieve_nivel", 9, new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90 }, itensHere);
        achieves.Add(achieveHere);

        //Achieve PvP 7
        itensHere = new List<ItemQuantidade>();
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["pvpToken"], 20));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["pvpToken"], 40));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["pvpToken"], 60));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["pvpToken"], 100));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["pvpToken"], 250));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["pvpToken"], 500));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["pvpToken"], 800));
        // Thresholds are compared with Conta.conta.Jogador.WinsPvp, filled in by
        // SetValoresAchieves.
        achieveHere = new Achievement(1, 1, Tipo_Achieve.ArenaVictories, "Gladiator", "Win € Arena Battles.", "achieve_arena", 7, new int[] { 10, 25, 50, 100, 200, 500, 1000 }, itensHere);
        achieves.Add(achieveHere);

        //Achieve Colect 11lv
        itensHere = new List<ItemQuantidade>();
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["gold"], 500));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["gold"], 800));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["gold"], 1500));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["gold"], 3000));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["gold"], 4000));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["gold"], 6000));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["gold"], 10000));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["gold"], 20000));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["gold"], 30000));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["gold"], 40000));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["gold"], 50000));

        // Thresholds are compared with the value of Conta.conta.GetCartasColect(), set in
        // SetValoresAchieves.
        achieveHere = new Achievement(2, 2, Tipo_Achieve.CartasColect, "Collector", "Collect € cards in the Cardpedia.", "achieve_colect", 11, new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110 }, itensHere);
        achieves.Add(achieveHere);

        //Achieve Estrelas 30lv
        itensHere = new List<ItemQuantidade>();
        // The thirty single-card rewards, grouped in fours, line up one for one with the thirty
        // star thresholds from 10 to 300.
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark21"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water21"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature22"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Fire26"], 1));

        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark23"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water24"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature25"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water35"], 1));

        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark35"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Fire31"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature31"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water39"], 1));

        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark32"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature33"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water41"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark42"], 1));

        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Fire52"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature44"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water42"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark41"], 1));

        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature51"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Fire42"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water46"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature47"], 1));

        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark52"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Fire54"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water54"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature53"], 1));

        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark54"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Fire55"], 1));

        // The first constructor argument of every entry matches its position in the list, 0 to 17.
        // Reordering or inserting entries would attach saved counts in achieves_colect to
        // different achievements.
        achieveHere = new Achievement(3, 3, Tipo_Achieve.EstrelasExplore, "Adventurer", "Get € campaign stars.", "achieve_estrelas", 30, new int[] { 10, 20, 30, 40, 50, 60, 70, 80, 90, 100, 110, 120, 130, 140, 150, 160, 170, 180, 190, 200, 210, 220, 230, 240, 250, 260, 270, 280, 290, 300 }, itensHere);
        achieves.Add(achieveHere);

        //Achieve Stage Difficulty
        itensHere = new List<ItemQuantidade>();
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark12"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Fire14"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water23"], 1));

        // Zone entries use valor from SetValoresAchieves, which takes Conta.conta.Stages at the
        // zone's index minus one. Their thresholds follow one pattern: zone n has n + 2 and its
        // double and triple, here 3, 6 and 9 for the first zone.
        achieveHere = new Achievement(4, 6, Tipo_Achieve.Zona1, "Forest Explorer", "Complete Bangor Grove € difficulty.", "achieve_zona", 3, new int[] { 3, 6, 9 }, itensHere);
        achieves.Add(achieveHere);

        itensHere = new List<ItemQuantidade>();
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature15"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water21"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature23"], 1));

        // The same reward card key can appear in several achievements; each one still gets its own
        // new ItemQuantidade.
        achieveHere = new Achievement(5, 7, Tipo_Achieve.Zona2, "Underwater Explorer", "Complete Lucent Coral € difficulty.", "achieve_zona", 3, new int[] { 4, 8, 12 }, itensHere);
        achieves.Add(achieveHere);

        itensHere = new List<ItemQuantidade>();
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark22"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Fire24"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water29"], 1));

        achieveHere = new Achievement(6, 8, Tipo_Achieve.Zona3, "Magma Explorer", "Complete Magma Mountains € difficulty.", "achieve_zona", 3, new int[] { 5, 10, 15 }, itensHere);
        achieves.Add(achieveHere);

        itensHere = new List<ItemQuantidade>();
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature24"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark24"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water24"], 1));

        achieveHere = new Achievement(7, 9, Tipo_Achieve.Zona4, "Swamp Explorer", "Complete Crimson Swamp € difficulty.", "achieve_zona", 3, new int[] { 6, 12, 18 }, itensHere);
        achieves.Add(achieveHere);

        itensHere = new List<ItemQuantidade>();
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Fire26"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water21"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water33"], 1));

        achieveHere = new Achievement(8, 10, Tipo_Achieve.Zona5, "Valley Explorer", "Complete Wind Valley € difficulty.", "achieve_zona", 3, new int[] { 7, 14, 21 }, itensHere);
        achieves.Add(achieveHere);

        itensHere = new List<ItemQuantidade>();
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark25"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark33"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Fire36"], 1));

        achieveHere = new Achievement(9, 11, Tipo_Achieve.Zona6, "Dark Explorer", "Complete Dark Mountain € difficulty.", "achieve_zona", 3, new int[] { 8, 16, 24 }, itensHere);
        achieves.Add(achieveHere);

        itensHere = new List<ItemQuantidade>();
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water35"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Fire37"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature31"], 1));

        achieveHere = new Achievement(10, 12, Tipo_Achieve.Zona7, "Ice Explorer", "Complete Icy Tundra € difficulty.", "achieve_zona", 3, new int[] { 9, 18, 27 }, itensHere);
        achieves.Add(achieveHere);

        //Achieve Trials 19lv
        itensHere = new List<ItemQuantidade>();
        // Nineteen rewards, matching the nineteen trial thresholds that climb from 10 to 1000.
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Fire21"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water25"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature23"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Fire22"], 1));

        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark25"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water35"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature31"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water31"], 1));

        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark32"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Fire32"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature31"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water45"], 1));

        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark43"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Fire41"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature43"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water52"], 1));

        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark51"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Fire54"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature53"], 1));

        // Sits at position 11, between the seventh and eighth zones, so list order does not follow
        // zone order; SetValoresAchieves finds entries by type and is not affected, but the saved
        // counts in achieves_colect are read by position.
        achieveHere = new Achievement(11, 4, Tipo_Achieve.Trials, "Infinite Master", "Complete € Trials of The Masters stages.", "achieve_trials", 19, new int[] { 10, 20, 30, 40, 80, 120, 160, 200, 240, 280, 320, 360, 400, 500, 600, 700, 800, 900, 1000 }, itensHere);

        achieves.Add(achieveHere);

        //Achieve Stage Difficulty

        itensHere = new List<ItemQuantidade>();
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water38"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Fire38"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Fire41"], 1));

        achieveHere = new Achievement(12, 13, Tipo_Achieve.Zona8, "Volcano Explorer", "Complete Fiery Volcano € difficulty.", "achieve_zona", 3, new int[] { 10, 20, 30 }, itensHere);
        achieves.Add(achieveHere);

        itensHere = new List<ItemQuantidade>();
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark15"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Fire18"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water15"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Fire28"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water22"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature26"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water27"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Fire38"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature33"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Water34"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature43"], 1));
        // Thresholds are compared with Conta.conta.clicker_kills, and the eleven card rewards
        // match the eleven thresholds.
        achieveHere = new Achievement(13, 5, Tipo_Achieve.Clicker, "Tap Master", "Complete € Holo Chamber stages.", "achieve_clicker", 11, new int[] { 10, 20, 50, 100, 200, 300, 400, 500, 600, 800, 1000 }, itensHere);
        achieves.Add(achieveHere);

        itensHere = new List<ItemQuantidade>();
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark36"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark34"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark43"], 1));
        // Holds the ninth zone's type and reads Conta.conta.Stages[8] through SetValoresAchieves;
        // its thresholds are 11, 22 and 33.
        achieveHere = new Achievement(14, 14, Tipo_Achieve.Zona9, "Hollowed Explorer", "Complete Hollow Forest € difficulty.", "achieve_zona", 3, new int[] { 11, 22, 33 }, itensHere);
        achieves.Add(achieveHere);

        itensHere = new List<ItemQuantidade>();
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature41"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature43"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature52"], 1));
        achieveHere = new Achievement(15, 15, Tipo_Achieve.Zona10, "Jungle Explorer", "Complete Emerald Jungle € difficulty.", "achieve_zona", 3, new int[] { 12, 24, 36 }, itensHere);
        achieves.Add(achieveHere);

        itensHere = new List<ItemQuantidade>();
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature44"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature47"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Nature53"], 1));
        achieveHere = new Achievement(16, 16, Tipo_Achieve.Zona11, "Blossom Explorer", "Complete Blossom Valey € difficulty.", "achieve_zona", 3, new int[] { 13, 26, 39 }, itensHere);
        achieves.Add(achieveHere);

        itensHere = new List<ItemQuantidade>();
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark46"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark53"], 1));
        itensHere.Add(new ItemQuantidade(Lista_Itens_Script.itens["carta_Dark52"], 1));
        achieveHere = new Achievement(17, 17, Tipo_Achieve.Zona12, "Bone Explorer", "Complete Bone Desert € difficulty.", "achieve_zona", 3, new int[] { 14, 28, 42 }, itensHere);
        achieves.Add(achieveHere);
        #endregion
        // Fixes the bound used by AtualizarAchieves to the number of entries just built, 18 here.
        n_achieves = achieves.Count;
    }

    /// <summary>
    /// Refreshes every entry's progress; it needs IniciarAchieves to have run and expects
    /// Conta.conta.achieves_colect to hold at least n_achieves saved counts. The ready flag is only
    /// ever turned on here, never off, except for completed entries.
    /// </summary>
    public void AtualizarAchieves()
    {
        // Values must be current before the threshold test below, otherwise readiness would be
        // judged on stale figures.
        SetValoresAchieves();

        for (int i = 0; i < n_achieves; i++)
        {
            // collected is the number of tiers already claimed, read from the saved account by
            // list position.
            achieves[i].collected = Conta.conta.achieves_colect[i];
            // rank is the tier being worked towards, one past the claimed count. With 2 tiers
            // claimed on the level achievement, rank is 3 and the test reads req[2], which is 30.
            achieves[i].rank = achieves[i].collected + 1;
            // Clamping keeps rank - 1 inside the threshold array once every tier is claimed. With
            // 9 of 9 claimed, rank would be 10, is cut to 9, and the test reads req[8], which is
            // 90.
            if (achieves[i].rank >= achieves[i].niveis)
            {
                achieves[i].rank = achieves[i].niveis;
            }
            // Reaching or passing the threshold exactly is enough: a level of 30 with rank 3 sets
            // the flag.
            if (achieves[i].valor >= achieves[i].req[achieves[i].rank - 1])
            {
                achieves[i].ready_colect = true;
            }
            // A fully claimed achievement can still pass the threshold test above, because the
            // clamped rank points at its last tier, so the flag is cleared here to stop it from
            // being offered again.
            if (achieves[i].collected == achieves[i].niveis)
            {
                achieves[i].completo = true;
                achieves[i].ready_colect = false;
            }

        }
    }

    /// <summary>
    /// Each lookup takes the first entry of the given type; as built there is one per type.
    /// List.Find returns null when nothing matches, so if a type were missing from the list the
    /// assignment would throw a NullReferenceException.
    /// </summary>
    public void SetValoresAchieves()
    {
        achieves.Find(delegate (Achievement a) { return a.tipo == Tipo_Achieve.Nivel; }).valor = Conta.conta.Nivel;
        achieves.Find(delegate (Achievement a) { return a.tipo == Tipo_Achieve.ArenaVictories; }).valor = Conta.conta.Jogador.WinsPvp;
        achieves.Find(delegate (Achievement a) { return a.tipo == Tipo_Achieve.CartasColect; }).valor = Conta.conta.GetCartasColect();
        achieves.Find(delegate (Achievement a) { return a.tipo == Tipo_Achieve.EstrelasExplore; }).valor = Conta.conta.GetEstrelas();
        achieves.Find(delegate (Achievement a) { return a.tipo == Tipo_Achieve.Trials; }).valor = Conta.conta.trials;
        achieves.Find(delegate (Achievement a) { return a.tipo == Tipo_Achieve.Clicker; }).valor = Conta.conta.clicker_kills;

        // Zone progress is the stored Stages value minus one, never below zero. For example a
        // stored 7 gives 6, which meets the second threshold of the first zone; a stored 0 or 1
        // gives 0.
        int estrelas = Conta.conta.Stages[0] - 1;
        if (estrelas <= 0)
        {
            estrelas = 0;
        }
        // Stages index 0 feeds Zona1, and each later index k feeds Zona(k + 1) in the same way,
        // through index 11 for Zona12.
        achieves.Find(delegate (Achievement a) { return a.tipo == Tipo_Achieve.Zona1; }).valor = estrelas;

        estrelas = Conta.conta.Stages[1] - 1;
        if (estrelas <= 0)
        {
            estrelas = 0;
        }
        // Same clamp, for Stages[1] and the second zone, whose thresholds are 4, 8 and 12.
        achieves.Find(delegate (Achievement a) { return a.tipo == Tipo_Achieve.Zona2; }).valor = estrelas;

        estrelas = Conta.conta.Stages[2] - 1;
        if (estrelas <= 0)
        {
            estrelas = 0;
        }
        achieves.Find(delegate (Achievement a) { return a.tipo == Tipo_Achieve.Zona3; }).valor = estrelas;

        estrelas = Conta.conta.Stages[3] - 1;
        if (estrelas <= 0)
        {
            estrelas = 0;
        }
        achieves.Find(delegate (Achievement a) { return a.tipo == Tipo_Achieve.Zona4; }).valor = estrelas;

        estrelas = Conta.conta.Stages[4] - 1;
        if (estrelas <= 0)
        {
            estrelas = 0;
        }
        achieves.Find(delegate (Achievement a) { return a.tipo == Tipo_Achieve.Zona5; }).valor = estrelas;

        estrelas = Conta.conta.Stages[5] - 1;
        if (estrelas <= 0)
        {
            estrelas = 0;
        }
        achieves.Find(delegate (Achievement a) { return a.tipo == Tipo_Achieve.Zona6; }).valor = estrelas;

        estrelas = Conta.conta.Stages[6] - 1;
        if (estrelas <= 0)
        {
            estrelas = 0;
        }
        achieves.Find(delegate (Achievement a) { return a.tipo == Tipo_Achieve.Zona7; }).valor = estrelas;

        estrelas = Conta.conta.Stages[7] - 1;
        if (estrelas <= 0)
        {
            estrelas = 0;
        }
        // Stages[7] feeds Zona8, whose entry sits at list position 12, after the trials entry.
        achieves.Find(delegate (Achievement a) { return a.tipo == Tipo_Achieve.Zona8; }).valor = estrelas;

        estrelas = Conta.conta.Stages[8] - 1;
        if (estrelas <= 0)
        {
            estrelas = 0;
        }
        achieves.Find(delegate (Achievement a) { return a.tipo == Tipo_Achieve.Zona9; }).valor = estrelas;

        estrelas = Conta.conta.Stages[9] - 1;
        if (estrelas <= 0)
        {
            estrelas = 0;
        }
        achieves.Find(delegate (Achievement a) { return a.tipo == Tipo_Achieve.Zona10; }).valor = estrelas;

        estrelas = Conta.conta.Stages[10] - 1;
        if (estrelas <= 0)
        {
            estrelas = 0;
        }
        achieves.Find(delegate (Achievement a) { return a.tipo == Tipo_Achieve.Zona11; }).valor = estrelas;

        estrelas = Conta.conta.Stages[11] - 1;
        if (estrelas <= 0)
        {
            estrelas = 0;
        }
        // All twelve zone entries read Conta.conta.Stages by index, so that array must have at
        // least 12 elements.
        achieves.Find(delegate (Achievement a) { return a.tipo == Tipo_Achieve.Zona12; }).valor = estrelas;
    }


    /// <summary>
    /// Counts entries whose ready flag is on, such as for a badge showing claimable rewards. The
    /// flags come from the last AtualizarAchieves call, and this loop uses achieves.Count rather
    /// than n_achieves.
    /// </summary>
    public int TestarPodeColect()
    {
        int prontos = 0;
        for (int i = 0; i < achieves.Count; i++)
        {
            if (achieves[i].ready_colect)
            {
                prontos++;
            }
        }
        return prontos;
    }

    /// <summary>
    /// Total number of tiers across all achievements, not the number of achievements. With the
    /// entries built above this is 9 + 7 + 11 + 30 + 19 + 11 + 12 × 3 = 123.
    /// </summary>
    public int GetNachieves()
    {
        int total = 0;
        foreach (Achievement a in achieves)
        {
            total += a.niveis;
        }
        return total;
    }

    /// <summary>
    /// Total tiers claimed so far, the sum of each entry's collected count. It pairs with
    /// GetNachieves, for example 5 of 123, and only reflects counts loaded by the last
    /// AtualizarAchieves call.
    /// </summary>
    public int GetAchievesFeitos()
    {
        int feitos = 0;
        for (int i = 0; i < achieves.Count; i++)
        {
            feitos += achieves[i].collected;
        }
        return feitos;
    }
}
