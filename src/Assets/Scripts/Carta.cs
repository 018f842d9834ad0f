/*
 * Models a card and holds the game's card formulas. A Carta is built from raw values, copied from
 * another card, or taken from the Lista_Cartas template with the same name. Static helpers then
 * compute XP curves, level caps, gold value, upgrade XP, costs, strength and final stats. The
 * level and stat helpers change the card passed in and return that same instance.
 * CalcularStatsCarta must run again after any level, upgrade, trait or percent_buff change before
 * Dano and Vida reflect it.
 */
using System.Collections.Generic;
using UnityEngine;

public class Fusion
{
	public string Nome1, Nome2, NomeResultado;
	public Fusion(string Nome1, string Nome2, string NomeResultado)
	{
		this.Nome1 = Nome1;
		this.Nome2 = Nome2;
		this.NomeResultado = NomeResultado;
	}

	public Fusion()
	{
	}

}

public class Carta
{
	public int ID; //O ID é relacionado a Lista_Cartas.
	public int Nivel, Xp, Vida, Dano, Estrelas, Upgrades,Dano_Boost, Vida_Boost;
	public string Nome, Descricao;
	public Jogador jogador;
	public TipoCarta Tipo;
	public Sprite Sprite, Item, Shard;
	public Elemento Elemento;
	public Spell Spell;
	public List<Fusion> Fusions;
	public bool deck = true;
    public float percent_buff = 1f;

	public Carta(int ID, string nome, string descricao, Elemento elemento, TipoCarta tipo, int nivel, int xp, int vida, int dano, int estrelas, int upgrades,  Spell spell, List<Fusion> fusions)
	{
		this.ID = ID;
		this.Nome = nome;
		this.Descricao = descricao;
		this.Elemento = elemento;
		this.Tipo = tipo;
		this.Nivel = nivel;
		this.Xp = xp;
		this.Vida = vida;
		this.Dano = dano;
		this.Estrelas = estrelas;
		this.Upgrades = upgrades;
		this.Fusions = fusions;
		this.Spell = spell;
	}

	/// <summary>
	/// Copies field by field; Fusions and Sprite are references, so the copy shares them with the
	/// source, while Dano_Boost, Vida_Boost and percent_buff start at their defaults.
	/// </summary>
	public Carta(Carta carta)
	{
		this.ID = carta.ID;
		Nome = carta.Nome;
		deck = carta.deck;
		jogador = carta.jogador;
		Descricao = carta.Descricao;
		Elemento = carta.Elemento;
		Tipo = carta.Tipo;
		Nivel = carta.Nivel;
		Xp = carta.Xp;
		Vida = carta.Vida;
		Dano = carta.Dano;
		Estrelas = carta.Estrelas;
		Upgrades = carta.Upgrades;
		Sprite = carta.Sprite;
		Fusions = carta.Fusions;
		Spell = carta.Spell;
	}

    public Carta(Carta carta, bool deck, Jogador j)
    {
        this.ID = carta.ID;
        this.deck = deck;
        jogador = j;
        Nome = carta.Nome;
        Descricao = carta.Descricao;
        Elemento = carta.Elemento;
        Tipo = carta.Tipo;
        Nivel = carta.Nivel;
        Xp = carta.Xp;
        Vida = carta.Vida;
        Dano = carta.Dano;
        Estrelas = carta.Estrelas;
        Upgrades = carta.Upgrades;
        Sprite = carta.Sprite;
        Fusions = carta.Fusions;
        Spell = carta.Spell;
    }

    /// <summary>
    /// Starts from a copy of the named template and overrides only Nivel and Upgrades, so Dano and
    /// Vida stay the template's base values until CalcularStatsCarta runs.
    /// </summary>
    public Carta(string nome, int nivel, int upgrades)
	{
		var aux = new Carta(Lista_Cartas.GetCartaPorNome(nome));
		this.ID = aux.ID;
		Nome = aux.Nome;
		Descricao = aux.Descricao;
		Elemento = aux.Elemento;
		Tipo = aux.Tipo;
		Nivel = nivel;
		Xp = aux.Xp;
		Vida = aux.Vida;
		Dano = aux.Dano;
		Estrelas = aux.Estrelas;
		Upgrades = upgrades;
		Sprite = aux.Sprite;
		Fusions = aux.Fusions;
		Spell = aux.Spell;
	}

	public void LoadSprite()
	{
		Sprite = Resources.Load<Sprite>(("Cartas/")+Descricao);
	}

	public void LoadItem()
	{
		Sprite = Resources.Load<Sprite>(("Cartas/Items/Item_")+Descricao);
	}

	public void LoadShard()
	{
		Sprite = Resources.Load<Sprite>(("Cartas/")+Nome+"_Shard");
	}

	public void UnloadSprite()
	{
		Sprite = null;
	}

	/// <summary>
	/// XP needed to leave the card's current level: 100 raised to 1 + 0.015 per level past 1,
	/// scaled by 1 + (Estrelas-1)/4, plus (Nivel-1)*(10*Estrelas-1). Level 1 at 1 star needs 100,
	/// level 2 at 1 star needs 107 + 9 = 116, and level 1 at 5 stars needs 200.
	/// </summary>
	static public int CalcularXpMax(Carta carta)
	{
		return (int)(Mathf.Pow(100,(carta.Nivel-1)*0.015f+1)*((carta.Estrelas-1)/4f+1)) + (carta.Nivel-1)*(10*(carta.Estrelas)-1);
	}

	static public int CalcularXpMax(int nivel, int estrelas)
	{
		return (int)(Mathf.Pow(100,(nivel-1)*0.015f+1)*((estrelas-1)/4f+1)) + (nivel-1)*(10*(estrelas)-1);
	}

	/// <summary>
	/// Ten levels per star, so a 3-star card caps at 30.
	/// </summary>
	static public int CalcularNivelMax(int estrelas)
	{
		return (estrelas)*10;
	}

	static public int CalcularUpgradeMax(int estrelas)
	{
		return 5;
	}

	static public Carta CartaSetMaxLevel (Carta c)
	{
		c.Nivel = CalcularNivelMax(c.Estrelas);
		return c;
	}

    /// <summary>
    /// Sums the thresholds of every level below Nivel plus the XP already held; a 1-star card at
    /// level 3 with 20 XP has 100 + 116 + 20 = 236.
    /// </summary>
    static public int CalcularXpTotal (Carta c)
    {
        int xp = 0;
        for(int i =1; i < c.Nivel; i++)
        {
            xp += CalcularXpMax(i, c.Estrelas);
        }
        return xp + c.Xp;
    }

	/// <summary>
	/// Adds xp, levelling up each time a threshold fills and stopping at the star cap. A 1-star
	/// card at level 1 with 40 XP, given 100, spends 60 to reach level 2 and keeps 40 of the 116
	/// that level needs.
	/// </summary>
	static public Carta CalcularNivelXpCartaTemp(Carta carta, int xp)
	{
		int xp_extra = 0;
		while(xp > 0)
		{
            if (xp + carta.Xp >= CalcularXpMax(carta))
            {
                if (carta.Xp >= CalcularXpMax(carta))
                {
                    carta.Xp -= CalcularXpMax(carta);
                    xp_extra = 0;
                }
                else
                {
                    // xp_extra is the zero or negative amount still missing from this level, so
                    // adding it below takes that much out of the incoming xp.
                    xp_extra = carta.Xp - CalcularXpMax(carta);
                    carta.Xp = 0;
                }

                xp += xp_extra;

                if (carta.Nivel < CalcularNivelMax(carta.Estrelas))
                {
                    carta.Nivel++;
                }
                else
                {
                    // Any xp left at the cap is dropped.
                    xp = 0;
                    xp_extra = 0;
                    carta.Nivel = CalcularNivelMax(carta.Estrelas);
                }
            }else
            {
                carta.Xp += xp;
                xp = 0;
            }
			
		}

		if(carta.Nivel >= CalcularNivelMax(carta.Estrelas))
		{
			carta.Nivel = CalcularNivelMax(carta.Estrelas);
			carta.Xp = 0;
		}

		return carta;
	}

	/// <summary>
	/// Turns stored Xp into levels with no cap inside the loop, then clamps Nivel and clears Xp. A
	/// 1-star card at level 1 with 230 XP goes to 130 at level 2, then 14 at level 3, which needs
	/// 132, so the loop ends.
	/// </summary>
	static public Carta CalcularNivelXpCarta(Carta carta)
	{
		while(carta.Xp >= CalcularXpMax(carta))
		{
			carta.Xp -= CalcularXpMax(carta);
			carta.Nivel += 1;
		}

		if(carta.Nivel >= CalcularNivelMax(carta.Estrelas))
		{
			carta.Nivel = CalcularNivelMax(carta.Estrelas);
			carta.Xp = 0;
		}

		return carta;
	}

	/// <summary>
	/// Reads only its argument, not this. Tiers add up, so a 5-star card gets the base and all
	/// three extra blocks. The integer halves truncate: 1 star, level 1, Dano 10, Vida 20, with no
	/// upgrades or spell, gives 5 + 10 + 0 + 26 = 41.
	/// </summary>
	public int CalcularGoldCarta(Carta carta)
	{
		int gc = 0;
		gc += carta.Dano/2;
		gc += carta.Vida/2;
		gc += (carta.Estrelas-1)*450;
		gc += (carta.Nivel)*26;
		gc += (carta.Upgrades)*100;
		if(carta.Spell != null)
		{
			gc += 50;
		}
		if(carta.Estrelas >= 3)
		{
			gc += carta.Dano/4;
			gc += carta.Vida/4;
			gc += (carta.Nivel)*30;
			gc += (carta.Upgrades)*100;
		}
		if(carta.Estrelas >= 4)
		{
			gc += carta.Dano/3;
			gc += carta.Vida/3;
			gc += (carta.Nivel)*40;
			gc += (carta.Upgrades)*150;
		}
		if(carta.Estrelas >= 5)
		{
			gc += carta.Dano;
			gc += carta.Vida;
			gc += (carta.Nivel)*50;
			gc += (carta.Upgrades)*200;
		}
		return gc;
	}


	/// <summary>
	/// Each star tier multiplies the running total before adding its own terms, so a 5-star card is
	/// scaled by 1.1, then 1.8, then 2; the spell's Valor comes after and is not scaled.
	/// </summary>
	static public int CalcularUpgradeXP(Carta carta)
	{
		int Upgradexp = 0;
		Upgradexp += carta.Dano/6;
		Upgradexp += carta.Vida/6;
		Upgradexp += (carta.Estrelas-1)*190;
		Upgradexp += (carta.Nivel)*26*carta.Estrelas;
		Upgradexp += (carta.Upgrades)*140;
		if(carta.Estrelas >= 3)
		{
			Upgradexp = (int)(Upgradexp * 1.1f);
			Upgradexp += (carta.Nivel)*10;
		}
		if(carta.Estrelas >= 4)
		{
			Upgradexp = (int)(Upgradexp * 1.8f);
			Upgradexp += (carta.Nivel)*50;
			Upgradexp += (carta.Upgrades)*140;
		}
		if(carta.Estrelas >= 5)
		{
			Upgradexp = (int)(Upgradexp * 2f);
			Upgradexp += (carta.Nivel)*80;
			Upgradexp += (carta.Upgrades)*200;
		}

		if(carta.Spell != null)
		{
			Upgradexp += carta.Spell.Valor;
		}
		return Upgradexp;
	}

	static public int CalcularCustoUpgrade(Carta carta)
	{
		int custo = 0;
		custo += carta.Dano/4;
		custo += carta.Vida/4;
		custo += (carta.Estrelas-1)*180;
		custo += (carta.Nivel)*30 ;

		if(carta.Spell != null)
		{
			custo += carta.Spell.Valor;
		}
		return custo;
	}

	public int CalcularForcaCarta(Carta carta)
	{
		int forcaCarta = 0;
		forcaCarta += Mathf.FloorToInt((carta.Dano + carta.Dano_Boost)/2);
		forcaCarta += Mathf.FloorToInt((carta.Vida + carta.Vida_Boost)/2);
		forcaCarta += carta.Estrelas*100;
		forcaCarta += carta.Nivel*13;
		if(carta.Spell != null)
		{
			forcaCarta += carta.Spell.Valor/4;
		}
		forcaCarta += carta.Upgrades * 42;
		return forcaCarta;
	}

	public int CalcularForcaBoost(Carta carta)
	{
		int boost = 0;
		boost += Mathf.CeilToInt(carta.Dano_Boost/2f);
		boost += Mathf.CeilToInt(carta.Vida_Boost/2f);
		return boost;
	}

	/// <summary>
	/// (200 * Estrelas) raised to 1 + 0.22 per upgrade: 1 star costs 200 with no upgrades and about
	/// 641 with one.
	/// </summary>
	static public int CalcularCustoEnchant(Carta carta)
	{
		return (int)Mathf.Pow((float)(200 * carta.Estrelas), 1f+carta.Upgrades*0.22f);
	}

	/// <summary>
	/// Equals (Upgrades+1) * (2*Estrelas+2): 3 stars cost 8 at 0 upgrades and 16 at 1.
	/// </summary>
	static public int CalcularCustoPedras(Carta carta)
	{
		return (carta.Upgrades+1)*(3+(carta.Estrelas*2-1));
	}

	/// <summary>
	/// Rebuilds Dano and Vida from the template's base stats, not the card's current ones, so
	/// repeated calls do not compound. A name missing from Lista_Cartas leaves auxiliar null, and
	/// the stat lines then throw.
	/// </summary>
	static public Carta CalcularStatsCarta(Carta carta)
	{
		Carta auxiliar = Lista_Cartas.cartas.Find(C => C.Nome == carta.Nome);
		float taxa = 1;

		if(carta.Estrelas == 4) {
			taxa = 0.9f;
		}
		if(carta.Estrelas == 5) {
			taxa = 0.8f;
		}
		// Each upgrade counts as three levels, with 4% of base Dano and 5% of base Vida per step.
		// Base Dano 100 at level 11 with no upgrades gives 140, or 132 at 5 stars.
		carta.Dano = (int)(auxiliar.Dano + auxiliar.Dano* ((carta.Nivel - 1 + (carta.Upgrades * 3)) * (0.04f*taxa)));
			carta.Vida = (int)(auxiliar.Vida + auxiliar.Vida* ((carta.Nivel - 1 + (carta.Upgrades * 3)) * (0.05f*taxa)));

        // Trait ids are the element name plus _dano or _vida, and the trait value is a percentage
        // of the stat just computed. When no trait matches, or the card lacks deck or a player,
        // the boost fields keep their earlier values.
        if(carta.deck && carta.jogador != null)
        {
            Trait aux_dano = carta.jogador.traits.Find(t => t.Id == Elementos.nomes_elementos[(int)carta.Elemento]+"_dano");
            Trait aux_vida = carta.jogador.traits.Find(t => t.Id == Elementos.nomes_elementos[(int)carta.Elemento] + "_vida");
            if (aux_dano != null)
            {
                carta.Dano_Boost = Mathf.CeilToInt(carta.Dano * (aux_dano.GetValorTrait() * 0.01f));
            }
            if (aux_vida != null)
            {
                carta.Vida_Boost = Mathf.CeilToInt(carta.Vida * (aux_vida.GetValorTrait() * 0.01f));
            }
        }

        // Applied after the boosts are set, so percent_buff does not scale Dano_Boost or
        // Vida_Boost.
        carta.Dano = (int)(carta.Dano * carta.percent_buff);
        carta.Vida = (int)(carta.Vida * carta.percent_buff);

        return carta;
	}

	static public List<Carta> DuplicarCartas(List<Carta> cartas)
	{
		List<Carta> aux = new List<Carta>();
		for(int i = 0; i < cartas.Count; i++)
		{
			aux.Add(new Carta(cartas[i]));
		}
		return aux;
	}

	static public int CalcularForcaCartas(List<Carta> cartas)
	{
		int forca_total = 0;

		foreach(Carta c in cartas)
		{
			forca_total += c.CalcularForcaCarta(c);
		}

		return forca_total;
	}
}
