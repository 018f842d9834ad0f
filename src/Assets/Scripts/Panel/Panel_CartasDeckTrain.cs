using UnityEngine;

public class Panel_CartasDeckTrain : Panel_Script
{
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {

    }

    public void Yes()
    {
        // Requires the static Deck_Menu2.deck_menu to be set first.
        Deck_Menu2.deck_menu.Train(true);
        gameObject.SetActive(false);
    }

    public void No()
    {
        Fechar();
    }
}
