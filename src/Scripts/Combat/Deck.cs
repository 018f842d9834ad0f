/*
 * Holds a player's card list and a name, and adds up figures over that list: strength, boosted
 * strength, life, damage, the most common element, and the strongest and weakest card. Depending
 * on the constructor, the given list is shared, copied, or copied card by card. CriarDeck and
 * DuplicarDeck make per-card copies through the Carta copy constructor.
 */
using UnityEngine;
using System.Collections.Generic;

public class Deck {
    public List<Carta> deck;

    public string Nome;
    public int Forca;
    public int Vida, Dano;

    public Deck() {
        this.deck = new List<Carta>();
    }

    public Deck(string nome) {
        this.deck = new List<Carta>();
        this.Nome = nome;
    }

    /// <summary>
    /// Copies the list but not the cards, so both decks hold the same Carta objects. Adding or
    /// removing a card in one list does not change the other.
    /// </summary>
    public Deck(Deck Deck) {
        this.deck = new List<Carta>(Deck.deck);
        this.Nome = Deck.Nome;
    }

    /// <summary>
    /// Keeps the caller's list itself, so changes made through either reference show up in both.
    /// </summary>
    public Deck(string nome, List<Carta> deck) {
        this.Nome = nome;
        this.deck = deck;
    }

    /// <summary>
    /// Builds a per-card copy of the given list through CriarDeck, and Nome is left unset.
    /// </summary>
    public Deck(List<Carta> deck) {
        CriarDeck(new Deck(null, deck));
    }

    public void AdicionarCarta(Carta carta) {
        this.deck.Add(carta);
    }

    public void RemoverCarta(Carta carta) {
        this.deck.Remove(carta);
    }

    public void CalcularForca() {
    }

    /// <summary>
    /// Replaces this deck's list with a new one that holds a new Carta built from each card of the
    /// source deck.
    /// </summary>
    public void CriarDeck(Deck deck) {
        this.deck = new List<Carta>();
        for (int i = 0; i < deck.deck.Count; i++) {
            this.deck.Add(new Carta(deck.deck[i]));
        }
    }

    /// <summary>
    /// Makes the same per-card copy as CriarDeck, but returns it as a new list and changes no Deck.
    /// </summary>
    public static List<Carta> DuplicarDeck(List<Carta> deck) {
        List<Carta> d = new List<Carta>();

        for (int i = 0; i < deck.Count; i++) {
            d.Add(new Carta(deck[i]));
        }

        return d;
    }

    public int CalcularForcaDeck() {
        int forca = 0;
        for (int i = 0; i < deck.Count; i++) {
            forca += deck[i].CalcularForcaCarta(deck[i]);
        }

        return forca;
    }

    public int CalcularForcaBoostDeck() {
        int forca = 0;
        for (int i = 0; i < deck.Count; i++) {
            forca += deck[i].CalcularForcaBoost(deck[i]);
        }

        return forca;
    }

    /// <summary>
    /// Works on the list passed in, not on this deck's own list. Each card adds its base life plus
    /// its life boost, and an empty list gives 0.
    /// </summary>
    public int CalcularVidaDeck(List<Carta> deck) {
        int v = 0;
        for (int i = 0; i < deck.Count; i++) {
            v += deck[i].Vida + deck[i].Vida_Boost;
        }

        return v;
    }

    public int CalcularDanoDeck(List<Carta> deck) {
        int d = 0;
        for (int i = 0; i < deck.Count; i++) {
            d += deck[i].Dano + deck[i].Dano_Boost;
        }

        return d;
    }

    public int CalcularVidaBoostDeck(List<Carta> deck) {
        int v = 0;
        for (int i = 0; i < deck.Count; i++) {
            v += deck[i].Vida_Boost;
        }

        return v;
    }

    public int CalcularDanoBoostDeck(List<Carta> deck) {
        int d = 0;
        for (int i = 0; i < deck.Count; i++) {
            d += deck[i].Dano_Boost;
        }

        return d;
    }

    /// <summary>
    /// Counts cards per element index, then picks the index with the highest count. Because the
    /// test is &gt;=, ties go to the higher index, so counts [2,0,2] pick index 2. An empty deck
    /// leaves every count at 0, so it returns the element with the last index.
    /// </summary>
    public Elemento GetElementoDeck() {
        int[] elementos = new int[Elementos.n_elementos];
        for (int i = 0; i < elementos.Length; i++) {
            elementos[i] = 0;
        }
        foreach (Carta c in this.deck) {
            elementos[(int)c.Elemento]++;
        }

        int maximo = 0;
        int melhorNum = 0;
        for (int i = 0; i < elementos.Length; i++) {
            if (elementos[i] >= maximo) {
                maximo = elementos[i];
                melhorNum = i;
            }
        }

        return Elementos.GetElementoPorNumero(melhorNum);
    }

    /// <summary>
    /// Returns null for an empty deck, or when no card's strength is above 0. When two cards tie,
    /// the first one found is kept.
    /// </summary>
    public Carta GetCartaMaisForte() {
        int maisForte = 0;
        Carta melhor = null;

        foreach(Carta c in this.deck) {
            if (c.CalcularForcaCarta(c) > maisForte) {
                maisForte = c.CalcularForcaCarta(c);
                melhor = c;
            }
        }

        return melhor;
    }

    /// <summary>
    /// Starts from 999999, so an empty deck returns null. When two cards tie, the first one found
    /// is kept.
    /// </summary>
    public Carta GetCartaMaisFraca() {
        int maisFraca = 999999;
        Carta worse = null;

        foreach(Carta c in deck) {
            if (c.CalcularForcaCarta(c) < maisFraca) {
                maisFraca = c.CalcularForcaCarta(c);
                worse = c;
            }
        }

        return worse;
    }
}
