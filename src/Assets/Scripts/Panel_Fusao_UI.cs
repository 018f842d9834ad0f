/*
 * Shows a fusion as three card visuals: two ingredient cards at maximum level and the resulting
 * card without that change. SetFusion stores the fusion and then calls CriarCartas. On the first
 * call, while carta_ui is empty, CriarCartas builds the three visuals under the pos slots; after
 * that it only refreshes them. SetCarta turns each card name into a visual.
 */
using System.Collections.Generic;
using UnityEngine;

public class Panel_Fusao_UI : MonoBehaviour
{
    public GameObject[] pos;
    public List<Carta_UI_Visual> carta_ui;
    public Fusion fusion;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
        
    }


    /// <summary>
    /// The fusion is stored first because both branches of CriarCartas read its three names.
    /// </summary>
    public void SetFusion(Fusion fusion)
    {
        this.fusion = fusion;

        CriarCartas();
    }
    public void CriarCartas()
    {
        // An empty list marks the first build. A filled list is reused, so it must already hold
        // three visuals.
        if(carta_ui.Count<1)
        {
            carta_ui = new List<Carta_UI_Visual>();

            for (int i = 0; i < 3; i++)
            {
                //cria o ui instancia do prefab

                GameObject carta_ui_instancia = Instantiate(UI_Manager.ui_manager.carta_prefab);
                // With worldPositionStays false, the instance keeps its prefab-local layout inside
                // the slot. Zeroing anchoredPosition then puts it on the slot's anchor.
                carta_ui_instancia.transform.SetParent(pos[i].transform, false);
                carta_ui_instancia.transform.GetComponent<RectTransform>().anchoredPosition = Vector3.zero;

                // The interactive Carta_UI component is removed, leaving a display-only card.
                Carta_UI carta_script = carta_ui_instancia.GetComponent<Carta_UI>();

                carta_script.events.enabled = false;
                if (carta_script != null)
                    Destroy(carta_script);

                // The search includes inactive children, so the visual is found even if disabled
                // in the prefab.
                carta_ui.Add(carta_ui_instancia.GetComponentInChildren<Carta_UI_Visual>(true));

                carta_ui[i].AjustarTamanho();
                carta_ui[i].Deck.enabled = false;

                // The index sets the role: 0 is the first ingredient, 1 the second, 2 the result.
                // Only the ingredients get maxLevel true.
                if (i == 0)
                    SetCarta(fusion.Nome1, carta_ui[i], true);

                if (i == 1)
                    SetCarta(fusion.Nome2, carta_ui[i], true);

                if (i == 2)
                    SetCarta(fusion.NomeResultado, carta_ui[i], false);


            }
        }
        else
        {
            // update das cartas
            for (int i = 0; i < 3; i++)
            {
                if (i == 0)
                    SetCarta(fusion.Nome1, carta_ui[i], true);

                if (i == 1)
                    SetCarta(fusion.Nome2, carta_ui[i], true);

                if (i == 2)
                    SetCarta(fusion.NomeResultado, carta_ui[i], false);

            }
        }


    }
    public void SetCarta(string nome,Carta_UI_Visual carta_visual,bool maxLevel)
    {


        // This builds a new Carta from the catalogue entry found by name. The max-level step below
        // then works on that object.
        Carta copia = new Carta(Lista_Cartas.GetCartaPorNome(nome));
        if(maxLevel)
        copia = Carta.CartaSetMaxLevel(copia);

        carta_visual.SetCartaVisual(copia, true,true,string.Empty,"panelFusao",true);

     
    }
}
