/*
 * Describes one upgradable trait; the copy constructor clones a catalogue entry at a given level.
 * The bonus grows linearly with level, and each upgrade step costs one point more than the last.
 */
using UnityEngine;
using UnityEngine.UI;

public class Trait
{
    public string Nome;
    public string Desc;
    public string Tipo;
    public string Id;
    public int Nivel;
    public int NivelMax;
    public int Valor;
    public int Valor_Inc;
    public Elemento Elemento;

    public Trait(string Id, string Nome, string Desc, string Tipo, int Nivel, int NivelMax, int Valor, int Valor_Inc, Elemento Elemento)
    {
        this.Id = Id;
        this.Nome = Nome;
        this.Desc = Desc;
        this.Tipo = Tipo;
        this.Nivel = Nivel;
        this.NivelMax = NivelMax;
        this.Valor = Valor;
        this.Valor_Inc = Valor_Inc;
        this.Elemento = Elemento;
    }

    public Trait(Trait t, int nivel)
    {
        Id = t.Id;
        Nome = t.Nome;
        Desc = t.Desc;
        Tipo = t.Tipo;
        Nivel = nivel;
        NivelMax = t.NivelMax;
        Valor = t.Valor;
        Valor_Inc = t.Valor_Inc;
        Elemento = t.Elemento;
    }

    public Sprite LoadSprite()
    {
        return Resources.Load<Sprite>("Traits/" + Id);
    }

    public int GetValorTrait()
    {
        // Valor is not part of the result: Valor_Inc 2 at Nivel 3 gives 6.
        return Valor_Inc * Nivel;
    }

    public int GetCusto()
    {
        return GetCustoNivel(Nivel);
    }

    public int GetCustoNivel(int nivel)
    {
        // The step from level n costs n + 1, so the first upgrade costs 1.
        return nivel + 1;
    }

    public int GetCustoTotal()
    {
        // Sums the steps already taken: Nivel 4 gives 1+2+3+4 = 10.
        int a = 0;
        for(int i = 0; i < Nivel; i++)
        {
            a += GetCustoNivel(i);
        }
        return a;
    }
}
