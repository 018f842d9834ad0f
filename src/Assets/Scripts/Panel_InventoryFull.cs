/*
 * Moves the player from the inventory-full popup to the Deck_Novo scene, restoring shop state
 * first when needed.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class Panel_InventoryFull : Panel_Script
{

    // Start is called before the first frame update
    void Start()
    {
        
    }

    // Update is called once per frame
    void Update()
    {
        
    }

    public void GoDeck()
    {
        // Leaving the shop unloads it, reruns the account's level test and restores the account
        // panel's initial canvas sort order.
        if (SceneManager.GetActiveScene().name == "Shop")
        {
            SceneManager.UnloadScene("Shop");
            Conta.conta.TestarLevel();
            Conta.conta.panel_conta_ui.canvas.sortingOrder = Conta.conta.panel_conta_ui.sort_order_inicial;
           }

        // Inside Deck_Novo nothing is loaded and the popup stays active.
        if (SceneManager.GetActiveScene().name != "Deck_Novo")
        {
            this.gameObject.SetActive(false);
            Server_Script.server.Loading(true);

            Som.som.popup.Play();
            // This restores normal time scale before the async load starts.
            Time.timeScale = 1;
            SceneManager.LoadSceneAsync("Deck_Novo");
        }

    }

}
