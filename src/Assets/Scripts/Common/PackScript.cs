/*
 * Fills a pack's text with a fixed count of 4 cards, using the localized word with a capital
 * letter, and lists n_stones of each of four elemental stones, one per line.
 */
using UnityEngine;
using UnityEngine.UI;

public class PackScript : MonoBehaviour
{
    public Text txt_cards, txt_stones;
    public int n_stones;

    // Use this for initialization
    void Start ()
    {
        string cards = Lingua.lingua.GetString("cards", "Cards");
        // Only the first letter is uppercased, e.g. "cards" becomes "4 Cards".
        txt_cards.text = 4 + " " + (char.ToUpper(cards[0]) + cards.Substring(1));
        txt_stones.text = Lingua.lingua.GetString("elementalStones", "Elemental Stones") + "\n\nx" + n_stones + " " + Lingua.lingua.GetString("nature", "Nature") + "\nx" + n_stones + " " + Lingua.lingua.GetString("fire", "Fire") + "\nx" + n_stones + " " + Lingua.lingua.GetString("water", "Water") + "\nx" + n_stones + 
            " " + Lingua.lingua.GetString("dark", "Dark");
    }
	
	// Update is called once per frame
	void Update () {
	
	}
}
