/*
 * Holds references for an inventory panel (text, card scroll, card list); its Start and SetPainel
 * bodies are empty.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class Panel_Inventory : MonoBehaviour
{
    public Text txt_inventory;
    public Scroll_Cartas scroll_inventory;
    public List<Carta> inventory;

    public void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }
    public void SetPainel()
    {
    }
   
}
