/*
 * Builds a catalogue of cards and a table of two-card fusion rules into static lists whenever
 * Awake runs, then answers lookups against them through static methods. Cards can be found by Nome
 * or by Descricao, but fusion lookups compare rule names only with Descricao. The strings in the
 * rule table therefore have to equal the Descricao values of the cards they refer to. GetFusoes
 * lists the rules a card takes part in, TestarCartaFusao reports whether there is at least one,
 * and GetResultadoFusao returns the result name for an unordered pair. Every static method reads
 * the lists, so an Awake of this component has to run before any of them is called.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

/// <summary>
/// The data lives in static fields, so a single instance of this component in a scene fills the
/// lists for every caller. Before its Awake has run, both lists are null and each static method
/// below throws a NullReferenceException.
/// </summary>
public class Lista_Cartas : MonoBehaviour {

	/// <summary>
	/// The card catalogue, filled in Awake in a fixed order. Both Find-based lookups return the
	/// first card whose field matches, so list order decides ties.
	/// </summary>
	public static List<Carta> cartas;
	/// <summary>
	/// Fusion rules, each holding two input names (Nome1, Nome2) and a NomeResultado. Rules match
	/// in either input order, and where several rules fit a query, the earliest one added wins.
	/// </summary>
	public static List<Fusion> fusions;


	/// <summary>
	/// Unity calls Awake before any Start, so scripts that read the catalogue from their own Start
	/// find it already built. Both lists are rebuilt from scratch on every call.
	/// </summary>
	void Awake()
	{
		// Assigning new lists replaces the previous contents rather than appending to them. If
		// Awake runs a second time, the lists never hold duplicate entries. Any caller that kept a
		// reference to an older list keeps seeing that older list.
		cartas = new List<Carta>();
		fusions = new List<Fusion>();

		// The first constructor argument runs from 0 to 126 in the same order the entries are
		// added, so it equals each card's index in cartas. Inserting an entry anywhere but the end
		// would break that match. The spell is looked up by name once, here, and each card is
		// given its own empty List<Fusion>. Fusion rules are kept only in the separate fusions
		// list.
		cartas.Add (new Carta (0, "Flamy",              "Fire11", Elemento.Fire, TipoCarta.Monster,     1,0, 60,50,    1,0,Spells.GetSpellByNome("Scorch"), new List<Fusion>{  }));
		cartas.Add (new Carta (1, "Ashdin",             "Fire12", Elemento.Fire, TipoCarta.Monster,     1,0, 65,30,    1,0,Spells.GetSpellByNome("Ember"), new List<Fusion>{  }));
		cartas.Add (new Carta (2, "Flary",              "Fire13", Elemento.Fire, TipoCarta.Monster,     1,0, 60,35,    1,0,Spells.GetSpellByNome("Ember"), new List<Fusion>{  }));
		cartas.Add (new Carta (3, "Pigloo", 		    "Fire14", Elemento.Fire, TipoCarta.Monster,     1,0, 55,35,    1,0,Spells.GetSpellByNome("Scorch"), new List<Fusion>{  }));
		cartas.Add (new Carta (4, "Spidita", 		    "Fire15", Elemento.Fire, TipoCarta.Monster,     1,0, 60,30,    1,0,Spells.GetSpellByNome("Flame Star"), new List<Fusion>{  }));
		cartas.Add (new Carta (5, "Dragy", 			    "Fire16", Elemento.Fire, TipoCarta.Monster,     1,0, 70,35,    1,0,Spells.GetSpellByNome("Flame Star"), new List<Fusion>{  }));
		cartas.Add (new Carta (6, "Flyte", 			    "Fire17", Elemento.Fire, TipoCarta.Monster,     1,0, 70,40,    1,0,Spells.GetSpellByNome("Fire Wall"), new List<Fusion>{  }));
		cartas.Add (new Carta (7, "Flamireon", 		    "Fire21", Elemento.Fire, TipoCarta.Monster,     1,0, 100,80,  2,0,Spells.GetSpellByNome("Scorch"), new List<Fusion>{  }));
		cartas.Add (new Carta (8, "Fieraffe", 		    "Fire22", Elemento.Fire, TipoCarta.Monster,     1,0, 115,70,  2,0,Spells.GetSpellByNome("Ember"), new List<Fusion>{  }));
		cartas.Add (new Carta (9, "Hyenite", 		    "Fire23", Elemento.Fire, TipoCarta.Monster,     1,0, 105,75,  2,0,Spells.GetSpellByNome("Scorch"), new List<Fusion>{  }));
		cartas.Add (new Carta (10, "Mantig", 		    "Fire24", Elemento.Fire, TipoCarta.Monster,     1,0, 120,65,  2,0,Spells.GetSpellByNome("Ember"), new List<Fusion>{  }));
		cartas.Add (new Carta (11, "Dragini", 		    "Fire26", Elemento.Fire, TipoCarta.Monster,     1,0, 110,70,  2,0,Spells.GetSpellByNome("Flame Star"), new List<Fusion>{  }));
		cartas.Add (new Carta (12, "Flytion", 		    "Fire27", Elemento.Fire, TipoCarta.Monster,     1,0, 130,60,  2,0,Spells.GetSpellByNome("Fire Wall"), new List<Fusion>{  }));
		cartas.Add (new Carta (13, "Flamirak", 		    "Fire31", Elemento.Fire, TipoCarta.Monster,     1,0, 300,260,3,0,Spells.GetSpellByNome("Scorch"), new List<Fusion>{  }));
		cartas.Add (new Carta (14, "Salamek", 		    "Fire32", Elemento.Fire, TipoCarta.Monster,     1,0, 310,250,3,0,Spells.GetSpellByNome("Ember"), new List<Fusion>{  }));
		cartas.Add (new Carta (15, "Dragonok", 		    "Fire36", Elemento.Fire, TipoCarta.Monster,     1,0, 360,230,3,0,Spells.GetSpellByNome("Flame Star"), new List<Fusion>{  }));
		cartas.Add (new Carta (16, "Fliwrath", 		    "Fire37", Elemento.Fire, TipoCarta.Monster,     1,0, 420,190,3,0,Spells.GetSpellByNome("Fire Wall"), new List<Fusion>{  }));
		cartas.Add (new Carta (17, "Magmeron", 		    "Fire51", Elemento.Fire, TipoCarta.Monster,     1,0, 720,460,4,0,Spells.GetSpellByNome("Flame Star"), new List<Fusion>{  }));
		cartas.Add (new Carta (18, "Flamizel", 		    "Fire52", Elemento.Fire, TipoCarta.Monster,     1,0, 800,430,4,0,Spells.GetSpellByNome("Fire Wall"), new List<Fusion>{  }));

		// Entries are grouped by element. Within a group the code strings are not in numeric order
		// ("Water25" is added after "Water29"). Lookups go by string equality, so the position
		// only matters when two cards share a Nome or a Descricao.
		cartas.Add (new Carta (19, "Bitric", 		    "Water11", Elemento.Water, TipoCarta.Monster,     1,0, 60,35,    1,0,Spells.GetSpellByNome("Healing Wave"), new List<Fusion>{  }));
		cartas.Add (new Carta (20, "Octopis", 		    "Water12", Elemento.Water, TipoCarta.Monster,     1,0, 70,25,    1,0,Spells.GetSpellByNome("Water Splash"), new List<Fusion>{  }));
		cartas.Add (new Carta (21, "Fishy", 		    "Water13", Elemento.Water, TipoCarta.Monster,     1,0, 65,30,    1,0,Spells.GetSpellByNome("Bubble Gun"), new List<Fusion>{  }));
		cartas.Add (new Carta (22, "Fluvy", 		    "Water14", Elemento.Water, TipoCarta.Monster,     1,0, 75,25,    1,0,Spells.GetSpellByNome("Water Splash"), new List<Fusion>{  }));
		cartas.Add (new Carta (23, "Ottermite", 		"Water18", Elemento.Water, TipoCarta.Monster,     1,0, 70,30,    1,0,Spells.GetSpellByNome("Water Splash"), new List<Fusion>{  }));
		cartas.Add (new Carta (24, "Porcupid", 		    "Water19", Elemento.Water, TipoCarta.Monster,     1,0, 75,30,    1,0,Spells.GetSpellByNome("Bubble Gun"), new List<Fusion>{  }));
		cartas.Add (new Carta (25, "Bitrix", 		    "Water21", Elemento.Water, TipoCarta.Monster,     1,0, 130,55,  2,0,Spells.GetSpellByNome("Healing Wave"), new List<Fusion>{  }));
		cartas.Add (new Carta (26, "Fishit", 		    "Water23", Elemento.Water, TipoCarta.Monster,     1,0, 130,55,  2,0,Spells.GetSpellByNome("Bubble Gun"), new List<Fusion>{  }));
		cartas.Add (new Carta (27, "Ashsel", 		    "Water24", Elemento.Water, TipoCarta.Monster,     1,0, 140,50,  2,0,Spells.GetSpellByNome("Geyser"), new List<Fusion>{  }));
		cartas.Add (new Carta (28, "Grokey", 		    "Water26", Elemento.Water, TipoCarta.Monster,     1,0, 135,55,  2,0,Spells.GetSpellByNome("Water Splash"), new List<Fusion>{  }));
		cartas.Add (new Carta (29, "Porcutle", 		    "Water29", Elemento.Water, TipoCarta.Monster,     1,0, 145,50,  2,0,Spells.GetSpellByNome("Bubble Gun"), new List<Fusion>{  }));
		cartas.Add (new Carta (30, "Hippong", 		    "Water25", Elemento.Water, TipoCarta.Monster,     1,0, 170,45,  2,0,Spells.GetSpellByNome("Geyser"), new List<Fusion>{  }));
		cartas.Add (new Carta (31, "Betrix", 		    "Water31", Elemento.Water, TipoCarta.Monster,     1,0, 400,150,  3,0,Spells.GetSpellByNome("Healing Wave"), new List<Fusion>{  }));
		cartas.Add (new Carta ( 32, "Fishox", 		    "Water33", Elemento.Water, TipoCarta.Monster,    1,0, 420,150,  3,0,Spells.GetSpellByNome("Bubble Gun"), new List<Fusion>{  }));
		cartas.Add (new Carta (33, "Skelos", 		    "Water35", Elemento.Water, TipoCarta.Monster,     1,0, 450,160,  3,0,Spells.GetSpellByNome("Water Splash"), new List<Fusion>{  }));
		cartas.Add (new Carta (34, "Echound", 		    "Water41", Elemento.Water, TipoCarta.Monster,     1,0, 800,340,  4,0,Spells.GetSpellByNome("Bubble Gun"), new List<Fusion>{  }));
		cartas.Add (new Carta (35, "Aquatela", 		    "Water42", Elemento.Water, TipoCarta.Monster,     1,0, 930,260,  4,0,Spells.GetSpellByNome("Geyser"), new List<Fusion>{  }));
		cartas.Add (new Carta (36, "Dazire", 		    "Water51", Elemento.Water, TipoCarta.Monster,     1,0, 820,320,  4,0,Spells.GetSpellByNome("Healing Wave"), new List<Fusion>{  }));



		// The Nature group starts here. Like the others, it only sets up data. Behaviour comes
		// from the Carta constructor and the lookup methods below.
		cartas.Add (new Carta (37, "Prixie", 		    "Nature11", Elemento.Nature, TipoCarta.Monster,     1,0, 60,40,   1,0,Spells.GetSpellByNome("Mend"), new List<Fusion>{  }));
		cartas.Add (new Carta (38, "Terrobil", 		    "Nature12", Elemento.Nature, TipoCarta.Monster,     1,0, 65,35,   1,0,Spells.GetSpellByNome("Leaf Blade"), new List<Fusion>{  }));
		cartas.Add (new Carta ( 39, "Bisairy", 		    "Nature13", Elemento.Nature, TipoCarta.Monster,    1,0, 65,40,   1,0,Spells.GetSpellByNome("Leaf Blade"), new List<Fusion>{  }));
		cartas.Add (new Carta (40, "Chillbilli", 		"Nature14", Elemento.Nature, TipoCarta.Monster,     1,0, 60,50,   1,0,Spells.GetSpellByNome("Mend"), new List<Fusion>{  }));
		cartas.Add (new Carta (41, "Chimpee", 		    "Nature15", Elemento.Nature, TipoCarta.Monster,     1,0, 75,45,   1,0,Spells.GetSpellByNome("Restore"), new List<Fusion>{  }));
		cartas.Add (new Carta (42, "Catestar", 		    "Nature16", Elemento.Nature, TipoCarta.Monster,     1,0, 60,40,   1,0,Spells.GetSpellByNome("Poison Sting"), new List<Fusion>{  }));
		cartas.Add (new Carta (43, "Clover", 		    "Nature17", Elemento.Nature, TipoCarta.Monster,     1,0, 70,50,   1,0,Spells.GetSpellByNome("Flora Sword"), new List<Fusion>{  }));
		cartas.Add (new Carta (44, "Stingfly", 		    "Nature18", Elemento.Nature, TipoCarta.Monster,     1,0, 115,70,  2,0,Spells.GetSpellByNome("Poison Sting"), new List<Fusion>{  }));
		cartas.Add (new Carta (45, "Prixilis", 		    "Nature21", Elemento.Nature, TipoCarta.Monster,     1,0, 120,65,  2,0,Spells.GetSpellByNome("Mend"), new List<Fusion>{  }));
		cartas.Add (new Carta (46, "Clovertex", 		"Nature22", Elemento.Nature, TipoCarta.Monster,     1,0, 135,60,  2,0,Spells.GetSpellByNome("Flora Sword"), new List<Fusion>{  }));
		cartas.Add (new Carta (47, "Termime", 		    "Nature23", Elemento.Nature, TipoCarta.Monster,     1,0, 140,55,  2,0,Spells.GetSpellByNome("Restore"), new List<Fusion>{  }));
		cartas.Add (new Carta (48, "Quileaf", 		    "Nature24", Elemento.Nature, TipoCarta.Monster,     1,0, 130,60,  2,0,Spells.GetSpellByNome("Flora Sword"), new List<Fusion>{  }));
		cartas.Add (new Carta (49, "Chimpix", 		    "Nature25", Elemento.Nature, TipoCarta.Monster,     1,0, 135,55,  2,0,Spells.GetSpellByNome("Restore"), new List<Fusion>{  }));
		cartas.Add (new Carta (50, "Priphina", 		    "Nature31", Elemento.Nature, TipoCarta.Monster,     1,0, 380,180,  3,0,Spells.GetSpellByNome("Mend"), new List<Fusion>{  }));
		cartas.Add (new Carta (51, "Stingir", 		    "Nature32", Elemento.Nature, TipoCarta.Monster,     1,0, 350,180,  3,0,Spells.GetSpellByNome("Poison Sting"), new List<Fusion>{  }));
		cartas.Add (new Carta (52, "Venoleaf", 		    "Nature34", Elemento.Nature, TipoCarta.Monster,     1,0, 390,180,  3,0,Spells.GetSpellByNome("Flora Sword"), new List<Fusion>{  }));
		cartas.Add (new Carta (53, "Venomantid", 		"Nature42", Elemento.Nature, TipoCarta.Monster,     1,0, 370,185,  3,0,Spells.GetSpellByNome("Poison Sting"), new List<Fusion>{  }));
		cartas.Add (new Carta (54, "Terrawing", 		"Nature51", Elemento.Nature, TipoCarta.Monster,     1,0, 800,380,  4,0,Spells.GetSpellByNome("Flora Sword"), new List<Fusion>{  }));


		// The Dark group starts here. "Bite" is given to several cards, and each card gets
		// whatever Spells.GetSpellByNome returns for that name while Awake runs.
		cartas.Add (new Carta (55, "Gothy", 		    "Dark11", Elemento.Dark, TipoCarta.Monster,     1,0, 40,30,     1,0,Spells.GetSpellByNome("Haunt"), new List<Fusion>{  }));
		cartas.Add (new Carta (56, "Hyon", 		        "Dark12", Elemento.Dark, TipoCarta.Monster,     1,0, 50,35,     1,0,Spells.GetSpellByNome("Hypnotize"), new List<Fusion>{  }));
		cartas.Add (new Carta (57, "Vampi", 		    "Dark13", Elemento.Dark, TipoCarta.Monster,     1,0, 55,40,     1,0,Spells.GetSpellByNome("Bite"), new List<Fusion>{  }));
		cartas.Add (new Carta (58, "Oystoss", 		    "Dark14", Elemento.Dark, TipoCarta.Monster,     1,0, 75,35,     1,0,Spells.GetSpellByNome("Eclipse"), new List<Fusion>{  }));
		cartas.Add (new Carta (59, "Rocco", 		    "Dark16", Elemento.Dark, TipoCarta.Monster,     1,0, 60,45,     1,0,Spells.GetSpellByNome("Bite"), new List<Fusion>{  }));
		cartas.Add (new Carta (60, "Voltitar", 		    "Dark17", Elemento.Dark, TipoCarta.Monster,     1,0, 70,40,     1,0,Spells.GetSpellByNome("Eclipse"), new List<Fusion>{  }));
		cartas.Add (new Carta (61, "Vulti", 		    "Dark18", Elemento.Dark, TipoCarta.Monster,     1,0, 65,45,     1,0,Spells.GetSpellByNome("Curse"), new List<Fusion>{  }));
		cartas.Add (new Carta (62, "Ghopy", 		    "Dark19", Elemento.Dark, TipoCarta.Monster,     1,0, 70,40,     1,0,Spells.GetSpellByNome("Curse"), new List<Fusion>{  }));
		cartas.Add (new Carta (63, "Gothyte", 		    "Dark21", Elemento.Dark, TipoCarta.Monster,     1,0, 100,60,   2,0,Spells.GetSpellByNome("Haunt"), new List<Fusion>{  }));
		cartas.Add (new Carta (64, "Hyeneon", 		    "Dark22", Elemento.Dark, TipoCarta.Monster,     1,0, 110,70,   2,0,Spells.GetSpellByNome("Hypnotize"), new List<Fusion>{  }));
		cartas.Add (new Carta (65, "Vampiri", 		    "Dark23", Elemento.Dark, TipoCarta.Monster,     1,0, 120,65,   2,0,Spells.GetSpellByNome("Bite"), new List<Fusion>{  }));
		cartas.Add (new Carta (66, "Ghoper", 		    "Dark24", Elemento.Dark, TipoCarta.Monster,     1,0, 140,70,   2,0,Spells.GetSpellByNome("Curse"), new List<Fusion>{  }));
		cartas.Add (new Carta (67, "Rocconet", 		    "Dark25", Elemento.Dark, TipoCarta.Monster,     1,0, 135,65,   2,0,Spells.GetSpellByNome("Bite"), new List<Fusion>{  }));
		cartas.Add (new Carta (68, "Gothyon", 		    "Dark31", Elemento.Dark, TipoCarta.Monster,     1,0, 420,140,   3,0,Spells.GetSpellByNome("Haunt"), new List<Fusion>{  }));
		cartas.Add (new Carta (69, "Vulturo", 		    "Dark32", Elemento.Dark, TipoCarta.Monster,     1,0, 380,170,   3,0,Spells.GetSpellByNome("Curse"), new List<Fusion>{  }));
		cartas.Add (new Carta (70, "Vampirion", 		"Dark33", Elemento.Dark, TipoCarta.Monster,     1,0, 430,150,   3,0,Spells.GetSpellByNome("Bite"), new List<Fusion>{  }));
		cartas.Add (new Carta (71, "Raconnite", 		"Dark35", Elemento.Dark, TipoCarta.Monster,     1,0, 400,180,   3,0,Spells.GetSpellByNome("Bite"), new List<Fusion>{  }));
		cartas.Add (new Carta (72, "Buffius", 		    "Dark51", Elemento.Dark, TipoCarta.Monster,     1,0, 800,360,   4,0,Spells.GetSpellByNome("Eclipse"), new List<Fusion>{  }));
		cartas.Add (new Carta (73, "Vultius", 		    "Dark42", Elemento.Dark, TipoCarta.Monster,     1,0, 730,410,   4,0,Spells.GetSpellByNome("Curse"), new List<Fusion>{  }));
		cartas.Add (new Carta (74, "Racconixion", 	    "Dark45", Elemento.Dark, TipoCarta.Monster,     1,0, 750,380,   4,0,Spells.GetSpellByNome("Bite"), new List<Fusion>{  }));


		// These three cards are added after the Dark group, out of element order, yet the running
		// first argument still continues at 75, 76 and 77. This keeps it equal to the list index.
		cartas.Add (new Carta (75, "Phirillix", 	    "Nature41", Elemento.Nature, TipoCarta.Monster,     1,0, 740,380,   4,0,Spells.GetSpellByNome("Mend"), new List<Fusion>{  }));

		cartas.Add (new Carta (76, "Dractic", 		    "Water45", Elemento.Water, TipoCarta.Monster,     1,0, 850,320,   4,0,Spells.GetSpellByNome("Water Splash"), new List<Fusion>{  }));
		cartas.Add (new Carta (77, "Flamide", 		    "Fire41", Elemento.Fire, TipoCarta.Monster,     1,0, 650,560,   4,0,Spells.GetSpellByNome("Scorch"), new List<Fusion>{  }));

		//2.0

		cartas.Add (new Carta (78, "Bonesel", 		    "Dark15", Elemento.Dark, TipoCarta.Monster,     1,0, 65,45,     1,0,Spells.GetSpellByNome("Haunt"), new List<Fusion>{  }));
		// Later additions follow the same pattern. They are appended at the end, the first
		// argument keeps counting up, and cards of every element are interleaved. Grouping by
		// element holds only loosely from here on.
		cartas.Add (new Carta (79, "Gothan", 		    "Dark41", Elemento.Dark, TipoCarta.Monster,     1,0, 730,390,   4,0,Spells.GetSpellByNome("Haunt"), new List<Fusion>{  }));

		cartas.Add (new Carta (80, "Salamari", 		"Fire18", Elemento.Fire, TipoCarta.Monster,         1,0, 70,45,    1,0,Spells.GetSpellByNome("Flame Star"), new List<Fusion>{  }));
		cartas.Add (new Carta (81, "Salamarion", 		"Fire28", Elemento.Fire, TipoCarta.Monster,     1,0, 115,75,  2,0,     Spells.GetSpellByNome("Flame Star"), new List<Fusion>{  }));
		cartas.Add (new Carta (82, "Salamite", 		    "Fire38", Elemento.Fire, TipoCarta.Monster,     1,0, 340,250,  3,0,     Spells.GetSpellByNome("Flame Star"), new List<Fusion>{  }));

		cartas.Add (new Carta (83, "Bisairix", 		    "Nature26", Elemento.Nature, TipoCarta.Monster,     1,0, 120,75,   2,0,Spells.GetSpellByNome("Leaf Blade"), new List<Fusion>{  }));
		cartas.Add (new Carta (84, "Bisaira", 		    "Nature33", Elemento.Nature, TipoCarta.Monster,     1,0, 320,260,   3,0,Spells.GetSpellByNome("Leaf Blade"), new List<Fusion>{  }));
		cartas.Add (new Carta (85, "Bisaratrix", 		"Nature43", Elemento.Nature, TipoCarta.Monster,     1,0, 720,400,   4,0,Spells.GetSpellByNome("Leaf Blade"), new List<Fusion>{  }));

		cartas.Add (new Carta (86, "Glaci", 		    "Water15", Elemento.Water, TipoCarta.Monster,     1,0, 80,35,    1,0,Spells.GetSpellByNome("Blizzard"), new List<Fusion>{  }));
		cartas.Add (new Carta (87, "Ottermillo", 		"Water28", Elemento.Water, TipoCarta.Monster,     1,0, 140,65,  2,0,Spells.GetSpellByNome("Water Splash"), new List<Fusion>{  }));
		cartas.Add (new Carta (88, "Ottermyteon", 		"Water38", Elemento.Water, TipoCarta.Monster,     1,0, 420,140, 3,0,Spells.GetSpellByNome("Water Splash"), new List<Fusion>{  }));
		cartas.Add (new Carta (89, "Porcutleon", 		"Water39", Elemento.Water, TipoCarta.Monster,     1,0, 410,145, 3,0,Spells.GetSpellByNome("Bubble Gun"), new List<Fusion>{  }));

		cartas.Add (new Carta (90, "Glacer", 		    "Water27", Elemento.Water, TipoCarta.Monster,     1,0, 160,60,  2,0,Spells.GetSpellByNome("Blizzard"), new List<Fusion>{  }));
		cartas.Add (new Carta (91, "Glacon", 		    "Water34", Elemento.Water, TipoCarta.Monster,     1,0, 450,130,  3,0,Spells.GetSpellByNome("Blizzard"), new List<Fusion>{  }));

		cartas.Add (new Carta (92, "Wyrmeon", 		    "Water22", Elemento.Water, TipoCarta.Monster,     1,0, 165,60,  2,0,Spells.GetSpellByNome("Blizzard"), new List<Fusion>{  }));
		cartas.Add (new Carta (93, "Icewyrm", 		    "Water32", Elemento.Water, TipoCarta.Monster,     1,0, 380,180,  3,0,Spells.GetSpellByNome("Blizzard"), new List<Fusion>{  }));

		cartas.Add (new Carta (94, "Bontel", 		    "Dark26", Elemento.Dark, TipoCarta.Monster,     1,0, 120,70,   2,0,Spells.GetSpellByNome("Haunt"), new List<Fusion>{  }));
		cartas.Add (new Carta (95, "Bontol", 		    "Dark36", Elemento.Dark, TipoCarta.Monster,     1,0, 400,160,   3,0,Spells.GetSpellByNome("Haunt"), new List<Fusion>{  }));

		cartas.Add (new Carta (96, "Hyeton", 		    "Dark34", Elemento.Dark, TipoCarta.Monster,     1,0, 370,180,   3,0,Spells.GetSpellByNome("Hypnotize"), new List<Fusion>{  }));
		cartas.Add (new Carta (97, "Hyonox", 		    "Dark43", Elemento.Dark, TipoCarta.Monster,     1,0, 760,430,   4,0,Spells.GetSpellByNome("Hypnotize"), new List<Fusion>{  }));

		cartas.Add (new Carta (98, "Chimprix", 		    "Nature35", Elemento.Nature, TipoCarta.Monster,     1,0, 380,170,   3,0,Spells.GetSpellByNome("Restore"), new List<Fusion>{  }));
		cartas.Add (new Carta (99, "Chimpiona", 		"Nature44", Elemento.Nature, TipoCarta.Monster,     1,0, 780,410,   4,0,Spells.GetSpellByNome("Restore"), new List<Fusion>{  }));

		cartas.Add (new Carta (100, "Fierata", 		    "Fire39", Elemento.Fire, TipoCarta.Monster,     1,0, 320,230,   3,0,Spells.GetSpellByNome("Ember"), new List<Fusion>{  }));
		cartas.Add (new Carta (101, "Firit", 		    "Fire43", Elemento.Fire, TipoCarta.Monster,     1,0, 680,480,  4,0,Spells.GetSpellByNome("Ember"), new List<Fusion>{  }));

		cartas.Add (new Carta (102, "Wyrmer", 		    "Water43", Elemento.Water, TipoCarta.Monster,     1,0, 900,320,   4,0,Spells.GetSpellByNome("Blizzard"), new List<Fusion>{  }));

		cartas.Add (new Carta (103, "Mynx", 		    "Dark27", Elemento.Dark, TipoCarta.Monster,     1,0, 140,65,   2,0,Spells.GetSpellByNome("Clone"), new List<Fusion>{  }));
		// Cards with larger values in the stat columns are built exactly like the others. Nothing
		// in this class treats them differently.
		cartas.Add (new Carta (104, "Gorgon", 		    "Dark52", Elemento.Dark, TipoCarta.Monster,     1,0, 1650,940,   5,0,Spells.GetSpellByNome("Haunt"), new List<Fusion>{  }));
		cartas.Add (new Carta (105, "Clomynx", 		    "Dark53", Elemento.Dark, TipoCarta.Monster,     1,0, 1700,880,   5,0,Spells.GetSpellByNome("Clone"), new List<Fusion>{  }));

		cartas.Add (new Carta (106, "Magmeroz", 		"Fire53", Elemento.Fire, TipoCarta.Monster,     1,0, 1500,1100,  5,0,Spells.GetSpellByNome("Scorch"), new List<Fusion>{  }));
		cartas.Add (new Carta (107, "Phiripona", 		"Nature52", Elemento.Nature, TipoCarta.Monster,     1,0, 1700,860,  5,0,Spells.GetSpellByNome("Mend"), new List<Fusion>{  }));

		cartas.Add (new Carta (108, "Venohunter", 		"Nature53", Elemento.Nature, TipoCarta.Monster,     1,0, 1600,980,  5,0,Spells.GetSpellByNome("Leaf Blade"), new List<Fusion>{  }));
		cartas.Add (new Carta (109, "Draxxas", 		    "Water52", Elemento.Water, TipoCarta.Monster,     1,0, 1800,780,  5,0,Spells.GetSpellByNome("Water Splash"), new List<Fusion>{  }));
		cartas.Add (new Carta (110, "Belatrix", 		"Water53", Elemento.Water, TipoCarta.Monster,     1,0, 1700,850,  5,0,Spells.GetSpellByNome("Healing Wave"), new List<Fusion>{  }));

		cartas.Add (new Carta (111, "Flamiz", 		    "Fire54", Elemento.Fire, TipoCarta.Monster,     1,0, 1650,950,  5,0,Spells.GetSpellByNome("Fire Wall"), new List<Fusion>{  }));

		cartas.Add (new Carta (112, "Myx", 		        "Dark10", Elemento.Dark, TipoCarta.Monster,     1,0, 75,35,    1,0,Spells.GetSpellByNome("Clone"), new List<Fusion>{  }));
		cartas.Add (new Carta (113, "Clynx", 		    "Dark37", Elemento.Dark, TipoCarta.Monster,     1,0, 450,140,  3,0,     Spells.GetSpellByNome("Clone"), new List<Fusion>{  }));
		cartas.Add (new Carta (114, "Clonyx", 		    "Dark46", Elemento.Dark, TipoCarta.Monster,     1,0, 880,300,  4,0,Spells.GetSpellByNome("Clone"), new List<Fusion>{  }));

		cartas.Add (new Carta (115, "Vultor", 		    "Dark54", Elemento.Dark, TipoCarta.Monster,     1,0, 1500,1150,   5,0,Spells.GetSpellByNome("Curse"), new List<Fusion>{  }));

		cartas.Add (new Carta (116, "Fieffa", 		    "Fire19", Elemento.Fire, TipoCarta.Monster,     1,0, 65,50,    1,0,Spells.GetSpellByNome("Ember"), new List<Fusion>{  }));
		cartas.Add (new Carta (117, "Spirita", 		    "Fire29", Elemento.Fire, TipoCarta.Monster,     1,0, 130,70,  2,0,Spells.GetSpellByNome("Flame Star"), new List<Fusion>{  }));
		cartas.Add (new Carta (118, "Slateon", 		    "Fire42", Elemento.Fire, TipoCarta.Monster,     1,0, 680,550,  4,0,Spells.GetSpellByNome("Ember"), new List<Fusion>{  }));
		cartas.Add (new Carta (119, "Slawrath", 		"Fire55", Elemento.Fire, TipoCarta.Monster,     1,0, 1460,1180,  5,0,Spells.GetSpellByNome("Ember"), new List<Fusion>{  }));

		cartas.Add (new Carta (120, "Vemy", 		    "Nature19", Elemento.Nature, TipoCarta.Monster,     1,0, 60,45,    1,0,Spells.GetSpellByNome("Poison Sting"), new List<Fusion>{  }));
		cartas.Add (new Carta (121, "Venoclaw", 		"Nature47", Elemento.Nature, TipoCarta.Monster,     1,0, 760,410,    4,0,Spells.GetSpellByNome("Poison Sting"), new List<Fusion>{  }));
		cartas.Add (new Carta (122, "Chimpa", 		    "Nature54", Elemento.Nature, TipoCarta.Monster,     1,0, 1850,720,   5,0,Spells.GetSpellByNome("Restore"), new List<Fusion>{  }));

		cartas.Add (new Carta (123, "Pingoo", 		    "Water10", Elemento.Water, TipoCarta.Monster,     1,0, 85,30,    1,0,Spells.GetSpellByNome("Geyser"), new List<Fusion>{  }));
		cartas.Add (new Carta (124, "Pingloo", 		    "Water20", Elemento.Water, TipoCarta.Monster,     1,0, 180,45,    2,0,Spells.GetSpellByNome("Geyser"), new List<Fusion>{  }));
		cartas.Add (new Carta (125, "Belix", 		    "Water46", Elemento.Water, TipoCarta.Monster,     1,0, 850,320,    4,0,Spells.GetSpellByNome("Healing Wave"), new List<Fusion>{  }));
		// The last card added, which makes 127 entries in cartas, indexed 0 to 126.
		cartas.Add (new Carta (126, "Wyrmor", 		    "Water54", Elemento.Water, TipoCarta.Monster,     1,0, 1900,680,   5,0,Spells.GetSpellByNome("Blizzard"), new List<Fusion>{  }));


		//------------------- FUSãO -------------------------

		//Nivel 2

		fusions.Add(new Fusion("Fire11","Fire11","Fire21"));

		//Nivel 3

		fusions.Add(new Fusion("Fire15","Fire15","Fire29"));
		// Rules are tested in the order they are added. A pair of one code with itself, like the
		// "Fire15","Fire15" rule just above, only matches when both cards have that same
		// Descricao.
		fusions.Add(new Fusion("Fire11","Fire15","Fire23"));
		fusions.Add(new Fusion("Fire12","Fire14","Fire24"));
		fusions.Add(new Fusion("Fire13","Fire15","Fire22"));
		fusions.Add(new Fusion("Fire17","Fire17","Fire27"));
		fusions.Add(new Fusion("Fire16","Fire16","Fire26"));
		fusions.Add(new Fusion("Fire18","Fire18","Fire28"));
		// Two different pairs can give the same result. This rule and the "Fire13","Fire15" rule
		// both produce "Fire22". GetResultadoFusao still returns one result per pair, taken from
		// the first matching rule.
		fusions.Add(new Fusion("Fire19","Fire19","Fire22"));

		//Nivel 4

		fusions.Add(new Fusion("Fire21","Fire21","Fire31"));
		// One code can take part in several rules. "Fire22" is paired with itself here and with
		// "Fire26" on the next line, so GetFusoes for that card returns both rules, with the
		// card's name moved into Nome1.
		fusions.Add(new Fusion("Fire22","Fire22","Fire39"));
		fusions.Add(new Fusion("Fire22","Fire26","Fire36"));
		fusions.Add(new Fusion("Fire26","Fire26","Fire36"));
		fusions.Add(new Fusion("Fire26","Fire29","Fire36"));
		fusions.Add(new Fusion("Fire21","Fire23","Fire32"));
		fusions.Add(new Fusion("Fire24","Fire27","Fire37"));
		fusions.Add(new Fusion("Fire27","Fire27","Fire37"));
		fusions.Add(new Fusion("Fire28","Fire28","Fire38"));
		// A code that is only produced by earlier rules ("Fire39") is used as an input here. This
		// lets results be chained through further fusions.
		fusions.Add(new Fusion("Fire39","Fire39","Fire43"));
		fusions.Add(new Fusion("Fire38","Fire37","Fire42"));
		fusions.Add(new Fusion("Fire31","Fire31","Fire41"));
		fusions.Add(new Fusion("Fire37","Fire37","Fire52"));
		fusions.Add(new Fusion("Fire32","Fire36","Fire51"));
		fusions.Add(new Fusion("Fire31","Fire36","Fire51"));
		fusions.Add(new Fusion("Fire31","Fire37","Fire52"));
		fusions.Add(new Fusion("Fire38","Fire36","Fire51"));
		fusions.Add(new Fusion("Fire39","Fire38","Fire43"));

		//Nivel 5

		fusions.Add(new Fusion("Fire51","Fire43","Fire53"));
		fusions.Add(new Fusion("Fire41","Fire52","Fire54"));
		fusions.Add(new Fusion("Fire51","Fire52","Fire54"));
		fusions.Add(new Fusion("Fire43","Fire41","Fire53"));
		// "Fire55" appears only as a result, never among the two input names. TestarCartaFusao for
		// a card whose Descricao is "Fire55" therefore returns false.
		fusions.Add(new Fusion("Fire42","Fire42","Fire55"));
		fusions.Add(new Fusion("Fire42","Fire43","Fire55"));

		// The Water rules begin here without level comments. They are stored in the same flat list
		// as every other element, and nothing checks that the two inputs and the result share an
		// element.
		fusions.Add(new Fusion("Water11","Water11","Water21"));
		fusions.Add(new Fusion("Water10","Water10","Water20"));
		fusions.Add(new Fusion("Water10","Water15","Water20"));
		fusions.Add(new Fusion("Water15","Water15","Water27"));
		fusions.Add(new Fusion("Water11","Water15","Water21"));
		fusions.Add(new Fusion("Water13","Water13","Water23"));
		fusions.Add(new Fusion("Water14","Water15","Water22"));
		fusions.Add(new Fusion("Water13","Water14","Water24"));
		fusions.Add(new Fusion("Water12","Water14","Water25"));
		fusions.Add(new Fusion("Water12","Water11","Water26"));
		fusions.Add(new Fusion("Water18","Water18","Water28"));
		fusions.Add(new Fusion("Water18","Water19","Water29"));
		fusions.Add(new Fusion("Water19","Water19","Water29"));

		// The split into blocks here is only for reading. Matching never uses a rule's position
		// except to break ties between rules that fit the same pair.
		fusions.Add(new Fusion("Water21","Water21","Water31"));
		fusions.Add(new Fusion("Water20","Water29","Water39"));
		fusions.Add(new Fusion("Water24","Water25","Water35"));
		fusions.Add(new Fusion("Water23","Water23","Water33"));
		fusions.Add(new Fusion("Water26","Water24","Water33"));
		fusions.Add(new Fusion("Water29","Water21","Water31"));
		fusions.Add(new Fusion("Water28","Water28","Water38"));
		fusions.Add(new Fusion("Water29","Water29","Water39"));
		fusions.Add(new Fusion("Water27","Water27","Water34"));
		fusions.Add(new Fusion("Water22","Water22","Water32"));

		// Rules are looked up by exact string. A code that no card carries as its Descricao is
		// accepted here, but it would never match a card.
		fusions.Add(new Fusion("Water33","Water33","Water45"));
		fusions.Add(new Fusion("Water31","Water31","Water46"));
		fusions.Add(new Fusion("Water31","Water35","Water42"));
		fusions.Add(new Fusion("Water34","Water33","Water45"));
		fusions.Add(new Fusion("Water33","Water35","Water41"));
		fusions.Add(new Fusion("Water31","Water33","Water51"));
		fusions.Add(new Fusion("Water38","Water39","Water45"));
		fusions.Add(new Fusion("Water32","Water32","Water43"));
		fusions.Add(new Fusion("Water32","Water34","Water45"));

		// Each of these rules produces a result whose code appears only as a result in the Water
		// rules.
		fusions.Add(new Fusion("Water41","Water45","Water52"));
		fusions.Add(new Fusion("Water42","Water51","Water53"));
		fusions.Add(new Fusion("Water43","Water42","Water53"));
		fusions.Add(new Fusion("Water41","Water43","Water52"));
		fusions.Add(new Fusion("Water46","Water46","Water53"));
		fusions.Add(new Fusion("Water42","Water46","Water53"));
		fusions.Add(new Fusion("Water43","Water43","Water54"));
		fusions.Add(new Fusion("Water43","Water45","Water54"));

		//------------------------------

		//Nivel 2

		fusions.Add(new Fusion("Nature11","Nature11","Nature21"));

		//Nivel 3

		fusions.Add(new Fusion("Nature13","Nature13","Nature26"));
		fusions.Add(new Fusion("Nature12","Nature13","Nature23"));
		fusions.Add(new Fusion("Nature17","Nature17","Nature22"));
		fusions.Add(new Fusion("Nature14","Nature13","Nature23"));
		fusions.Add(new Fusion("Nature17","Nature12","Nature24"));
		// The result "Nature18" of this rule is itself an input two rules later and again in the
		// Nature level 4 rules. This forms a chain that starts from two level 1 codes.
		fusions.Add(new Fusion("Nature15","Nature16","Nature18"));
		fusions.Add(new Fusion("Nature15","Nature15","Nature25"));
		fusions.Add(new Fusion("Nature19","Nature18","Nature26"));
		// "Nature18" paired with itself yields "Nature32". The same result also comes from
		// "Nature22" with "Nature23" further down, so a result can be reached by more than one
		// route.
		fusions.Add(new Fusion("Nature18","Nature18","Nature32"));

		//Nivel 4

		fusions.Add(new Fusion("Nature21","Nature21","Nature31"));
		fusions.Add(new Fusion("Nature22","Nature23","Nature32"));
		fusions.Add(new Fusion("Nature22","Nature22","Nature34"));
		fusions.Add(new Fusion("Nature22","Nature24","Nature34"));
		fusions.Add(new Fusion("Nature18","Nature23","Nature42"));
		fusions.Add(new Fusion("Nature25","Nature25","Nature35"));
		fusions.Add(new Fusion("Nature25","Nature21","Nature31"));
		fusions.Add(new Fusion("Nature26","Nature26","Nature33"));
		fusions.Add(new Fusion("Nature31","Nature31","Nature41"));
		fusions.Add(new Fusion("Nature35","Nature35","Nature44"));
		fusions.Add(new Fusion("Nature31","Nature35","Nature44"));
		fusions.Add(new Fusion("Nature31","Nature34","Nature51"));
		fusions.Add(new Fusion("Nature34","Nature34","Nature51"));
		fusions.Add(new Fusion("Nature32","Nature42","Nature51"));
		fusions.Add(new Fusion("Nature33","Nature33","Nature43"));
		fusions.Add(new Fusion("Nature44","Nature44","Nature54"));

		//Nivel 5

		fusions.Add(new Fusion("Nature41","Nature44","Nature52"));
		fusions.Add(new Fusion("Nature43","Nature51","Nature53"));
		fusions.Add(new Fusion("Nature41","Nature43","Nature52"));
		fusions.Add(new Fusion("Nature44","Nature51","Nature53"));
		// "Nature47" is used here as an input paired with itself and, on the next line, with
		// "Nature51". Both give "Nature53", which the "Nature43","Nature51" rule above also
		// produces.
		fusions.Add(new Fusion("Nature47","Nature47","Nature53"));
		fusions.Add(new Fusion("Nature47","Nature51","Nature53"));
		fusions.Add(new Fusion("Nature44","Nature43","Nature54"));

		//-------------------

		//Nivel2

		fusions.Add(new Fusion("Dark10","Dark10","Dark27"));

		//Nivel 3

		fusions.Add(new Fusion("Dark11","Dark11","Dark21"));
		// The Dark level 3 rules mix same-card pairs and mixed pairs. For example, "Dark15" with
		// "Dark11" on a later line gives the same result as "Dark11" with itself.
		fusions.Add(new Fusion("Dark15","Dark15","Dark26"));
		fusions.Add(new Fusion("Dark15","Dark19","Dark27"));
		fusions.Add(new Fusion("Dark15","Dark11","Dark21"));
		fusions.Add(new Fusion("Dark12","Dark12","Dark22"));
		fusions.Add(new Fusion("Dark13","Dark13","Dark23"));
		fusions.Add(new Fusion("Dark16","Dark16","Dark25"));
		fusions.Add(new Fusion("Dark13","Dark14","Dark24"));
		fusions.Add(new Fusion("Dark19","Dark19","Dark24"));
		fusions.Add(new Fusion("Dark17","Dark13","Dark23"));
		fusions.Add(new Fusion("Dark18","Dark12","Dark22"));

		//Nivel 4

		fusions.Add(new Fusion("Dark21","Dark21","Dark31"));
		fusions.Add(new Fusion("Dark22","Dark22","Dark34"));
		fusions.Add(new Fusion("Dark23","Dark23","Dark33"));
		fusions.Add(new Fusion("Dark25","Dark25","Dark35"));
		fusions.Add(new Fusion("Dark24","Dark22","Dark32"));
		fusions.Add(new Fusion("Dark26","Dark26","Dark36"));
		fusions.Add(new Fusion("Dark27","Dark27","Dark37"));
		fusions.Add(new Fusion("Dark27","Dark26","Dark33"));
		// The result "Dark42" of this rule is used again in several level 5 rules below, in both
		// input positions.
		fusions.Add(new Fusion("Dark32","Dark32","Dark42"));
		fusions.Add(new Fusion("Dark37","Dark37","Dark46"));
		fusions.Add(new Fusion("Dark31","Dark31","Dark41"));
		fusions.Add(new Fusion("Dark31","Dark32","Dark51"));
		fusions.Add(new Fusion("Dark35","Dark35","Dark45"));
		fusions.Add(new Fusion("Dark33","Dark35","Dark51"));
		fusions.Add(new Fusion("Dark34","Dark34","Dark43"));
		fusions.Add(new Fusion("Dark34","Dark32","Dark41"));
		fusions.Add(new Fusion("Dark36","Dark31","Dark41"));

		//Nivel 5

		fusions.Add(new Fusion("Dark41","Dark43","Dark52"));
		fusions.Add(new Fusion("Dark46","Dark46","Dark53"));
		fusions.Add(new Fusion("Dark46","Dark51","Dark53"));
		fusions.Add(new Fusion("Dark45","Dark42","Dark53"));
		fusions.Add(new Fusion("Dark51","Dark41","Dark52"));
		fusions.Add(new Fusion("Dark51","Dark42","Dark53"));
		// "Dark42" paired with itself gives "Dark54", and "Dark42" with "Dark41" on the next line
		// gives the same result. Both rules match regardless of which card is passed first.
		fusions.Add(new Fusion("Dark42","Dark42","Dark54"));
		fusions.Add(new Fusion("Dark42","Dark41","Dark54"));
	}
	// Use this for initialization
	void Start () {
		// Starts Unity's asynchronous unload of assets nothing references any more. The returned
		// operation is not kept, so the unload carries on after Start returns.
		Resources.UnloadUnusedAssets ();

	}
	
	// Update is called once per frame
	void Update () {

		
	}

	/// <summary>
	/// Returns the first card whose Descricao equals nome, using case-sensitive ordinal string
	/// equality. It returns null when no card matches. This is the same field the fusion lookups
	/// compare against.
	/// </summary>
	public static Carta GetCartaPorNome(string nome)
	{
		// List.Find walks cartas from index 0 and stops at the first match.
		return cartas.Find (delegate (Carta Carta) //busca um nome dentro do serieEvolutiva
			{
				return Carta.Descricao == nome; //retorna a carta do nome da serie equivalente
			});
	}

	/// <summary>
	/// Like GetCartaPorNome, but matches on Nome instead of Descricao. It also returns null when
	/// nothing matches and the first match when names repeat.
	/// </summary>
	public static Carta FindCartaPorNome(string nome)
	{
		return cartas.Find (delegate (Carta Carta)
			{
				return Carta.Nome == nome;
			});
	}


	/// <summary>
	/// Collects every rule in which the card is either input, then reorders each collected rule so
	/// that the card's own Descricao is in Nome1 and its partner in Nome2. Callers can then read
	/// the partner from Nome2 without checking both sides.
	/// </summary>
	public static List<Fusion> GetFusoes(Carta carta)
	{

		// FindAll builds a new list, but its elements are the same Fusion objects stored in
		// fusions. Fusion is compared with null below, so it is a reference type.
		List<Fusion> lista = fusions.FindAll (delegate (Fusion f)
			{
				return f.Nome1 == carta.Descricao || f.Nome2 == carta.Descricao;
			});

		// The reorder writes into those shared Fusion objects, which changes the stored order in
		// fusions itself. Suppose a rule holds "Fire11","Fire15" and is fetched for a card whose
		// Descricao is "Fire15". Nome1 "Fire11" differs from it, so Nome2 becomes "Fire11" and
		// Nome1 becomes "Fire15". A same-card pair is left as it is.
		foreach (Fusion f in lista) {
			if (f != null && f.Nome1 != carta.Descricao) {
				// Nome1 has to be copied into Nome2 before Nome1 is overwritten. In the other
				// order, both fields would end up holding the card's name.
				f.Nome2 = f.Nome1;
				f.Nome1 = carta.Descricao;
			}
		}

		// When the card is in no rule, FindAll returns an empty list, and that empty list is what
		// comes back.
		if (lista != null) {
			return lista;
		} else {
			return new List<Fusion> ();
		}
	}

	/// <summary>
	/// Returns true when at least one rule names c1 as either input, whatever the partner card. It
	/// does not check that a partner is available.
	/// </summary>
	public static bool TestarCartaFusao(Carta c1)//Teste de carta para efetuar fusão
	{
		// Find returns the first matching rule or null. Contains then checks that result against
		// fusions, which holds no null entries, so it is true only when a match was found. For a
		// card whose Descricao is "Fire11", the very first rule matches.
		return fusions.Contains(fusions.Find (delegate (Fusion f)
			{
				return f.Nome1 == c1.Descricao || f.Nome2 == c1.Descricao;
			}));
	}

	/// <summary>
	/// Returns NomeResultado of the first rule whose two inputs are c1 and c2 in either order. The
	/// stored order can be swapped by GetFusoes without affecting this result. Callers should first
	/// make sure the pair has a rule.
	/// </summary>
	public static string GetResultadoFusao(Carta c1,Carta c2)
	{
		Fusion j= fusions.Find (delegate (Fusion f)
			{
				// && binds tighter than ||, so this reads as two alternatives: (c1, c2) as stored,
				// or (c2, c1). For c1 "Fire15" and c2 "Fire11", the rule "Fire11","Fire15" fails
				// the first test and matches the second.
				return f.Nome1 == c1.Descricao && f.Nome2 == c2.Descricao ||
					f.Nome1 == c2.Descricao && f.Nome2 == c1.Descricao;

			});

		// When no rule fits the pair, Find returns null and reading NomeResultado throws a
		// NullReferenceException.
		return j.NomeResultado;
	}
}
