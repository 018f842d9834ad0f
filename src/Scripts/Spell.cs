/*
 * Data types for spells and the buffs they apply. Each constructor copies its fields and
 * immediately loads the effect prefab from Resources by NomeEfeito. Icons load only on request, by
 * Nome. A Spell takes its colour from the element colour table, and GetValorNivel scales its value
 * by level.
 */
using UnityEngine;

public class Buff
{
    public string Nome;
    public string Descricao;
    public string NomeEfeito;
    public Elemento Elemento;
    public TipoSpell Tipo;
    public int Valor;
    public bool EveryTurn;
    public bool Primeiro;
    public int Duracao;
    /// <summary>
    /// Starts equal to Duracao in both constructors.
    /// </summary>
    public int DuracaoAtual;
    public GameObject Efeito;
    public Sprite Icone;
    public Buff(string Nome, string Descricao, string NomeEfeito, Elemento Elemento, TipoSpell Tipo, int Valor, int Duracao, bool EveryTurn, bool Primeiro)
    {
        this.Nome = Nome;
        this.Descricao = Descricao;
        this.NomeEfeito = NomeEfeito;
        this.Elemento = Elemento;
        this.Tipo = Tipo;
        this.Valor = Valor;
        this.Duracao = Duracao;
        DuracaoAtual = this.Duracao;
        this.EveryTurn = EveryTurn;
        this.Primeiro = Primeiro;
        LoadEfeito();
    }

    public Buff(Buff buff)
    {
        this.Nome = buff.Nome;
        this.Descricao = buff.Descricao;
        this.NomeEfeito = buff.NomeEfeito;
        this.Elemento = buff.Elemento;
        this.Tipo = buff.Tipo;
        this.Valor = buff.Valor;
        this.Primeiro = buff.Primeiro;
        this.Duracao = buff.Duracao;
        // The copy restarts at full duration instead of taking the source's DuracaoAtual.
        DuracaoAtual = buff.Duracao;
        this.EveryTurn = buff.EveryTurn;
        this.Efeito = buff.Efeito;
        this.Icone = buff.Icone;
        // Replaces the copied Efeito with a fresh Resources load of the same name.
        LoadEfeito();
    }

    public GameObject LoadEfeito()
    {
        // Buff effects are looked up directly under Spells/, unlike spell effects under
        // Spells/Prefabs/.
        Efeito = Resources.Load<GameObject>("Spells/" + NomeEfeito);
        return Efeito;
    }
    public Sprite LoadIcone()
    {
        Icone = Resources.Load<Sprite>("Spells/Icones_Buffs/" + Nome);
        return Icone;
    }
}

public class Spell
{
    public string Nome;
    public string Descricao;
    public string NomeEfeito;
    public Elemento Elemento;
    public TipoSpell Tipo;
    public int Valor;
    public int Nivel;
    public int BuffValor;
    public int Cooldown;
    public int CooldownAtual;
    public GameObject Efeito;
    public CastSpell Cast;
    public Buff Buff;

    public Sprite Icone;

    public Color cor;


    public Spell(string Nome, string Descricao, string NomeEfeito, int Nivel, Elemento Elemento, TipoSpell Tipo, CastSpell Cast, int Cooldown, int Valor, int BuffValor)
    {
        this.Nome = Nome;
        this.Descricao = Descricao;
        this.NomeEfeito = NomeEfeito;
        this.Elemento = Elemento;
        this.Tipo = Tipo;
        this.Cooldown = Cooldown;
        CooldownAtual = Cooldown;
        this.Valor = Valor;
        this.BuffValor = BuffValor;
        this.Nivel = Nivel;
        this.Cast = Cast;
        Buff = null;

        // The element's enum value indexes the colour table, so `Elementos.elem` must exist before
        // any spell is built.
        cor = Elementos.elem.cor_elementos[(int)Elemento];

        LoadEfeito();
    }

    public Spell(string Nome, string Descricao, string NomeEfeito, int Nivel, Elemento Elemento, TipoSpell Tipo, CastSpell Cast, int Cooldown, int Valor, int BuffValor, Buff Buff)
    {
        this.Nome = Nome;
        this.Descricao = Descricao;
        this.NomeEfeito = NomeEfeito;
        this.Elemento = Elemento;
        this.cor = Elementos.elem.cor_elementos[(int)Elemento];
        this.Nivel = Nivel;
        this.Tipo = Tipo;
        this.Cooldown = Cooldown;
        CooldownAtual = Cooldown;
        this.Valor = Valor;
        this.BuffValor = BuffValor;
        this.Cast = Cast;
        this.Buff = Buff;

        LoadEfeito();
    }

    public Spell(Spell spell)
    {
        this.Nome = spell.Nome;
        this.Descricao = spell.Descricao;
        this.NomeEfeito = spell.NomeEfeito;
        this.Elemento = spell.Elemento;
        this.Tipo = spell.Tipo;
        this.Cooldown = spell.Cooldown;
        // Reads the Cooldown just copied, so the copy starts at full cooldown rather than at the
        // source's remaining cooldown.
        CooldownAtual = Cooldown;
        this.Valor = spell.Valor;
        this.BuffValor = spell.BuffValor;
        this.Cast = spell.Cast;
        this.Efeito = spell.Efeito;
        // Buff is a class, so the copy shares the same Buff object as the source.
        this.Buff = spell.Buff;
        this.Icone = spell.Icone;
        this.cor = spell.cor;
        Nivel = spell.Nivel;
        LoadEfeito();

    }
    public GameObject LoadEfeito()
    {
        Efeito = Resources.Load<GameObject>("Spells/Prefabs/" + NomeEfeito);
        return Efeito;
    }
    public Sprite LoadIcone()
    {
        Icone = Resources.Load<Sprite>("Spells/Icones/" + Nome);
        return Icone;
    }

    /// <summary>
    /// Level 1 gives the base Valor and each level above adds BuffValor: Valor 20, BuffValor 5,
    /// Nivel 3 gives 20 + 5 × 2 = 30.
    /// </summary>
    public int GetValorNivel()
    {
        return Valor + (BuffValor * (Nivel - 1));
    }
}
