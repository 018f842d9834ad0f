/*
 * Groups the slots: Start numbers them by array index and applies the initial visibility.
 * MostrarSlots shows or hides them all, and while showing it tints each slot by matching the
 * dragged card's element against the enemy card in that slot.
 */
using UnityEngine;

public class Slots : MonoBehaviour
{
    public bool mostrar;

    public Slot[] slots;
    // Start is called before the first frame update
    void Start()
    {
        for (int i = 0; i < slots.Length; i++)
        {
            slots[i].id = i;
        }

        // Must run after the id loop, because MostrarSlots matches enemy cards by those ids.
        MostrarSlots(mostrar);
    }

    // Update is called once per frame
    void Update()
    {

    }

    public void MostrarSlots(bool mostrar)
    {
        for (int i = 0; i < slots.Length; i++)
        {
            // When hiding, no glow call follows; Slot.Mostrar already turns the glow off along
            // with the other images.
            slots[i].Mostrar(mostrar);
            if (mostrar)
            {
                // Finds the enemy field card whose slot id equals this index; requires
                // `Combate.combate.dragged` to be set whenever slots are shown.
                Carta_UI c = Combate.combate.inimigo.campo_ui.Find(p => p.slot.id == i);
                if (c != null)
                {
                    // A counter value above 1 gives a green glow and below 1 a red one; exactly 1
                    // gives none. For example 1.5 is green and 0.5 is red.
                    if (Elementos.CalcularCounter(Combate.combate.dragged.elemento, c.elemento) > 1)
                    {
                        slots[i].MostrarBrilho(true, true);
                    }
                    else if (Elementos.CalcularCounter(Combate.combate.dragged.elemento, c.elemento) < 1)
                    {
                        slots[i].MostrarBrilho(true, false);
                    }
                    else if (Elementos.CalcularCounter(Combate.combate.dragged.elemento, c.elemento) == 1)
                    {
                        slots[i].MostrarBrilho(false, false);
                    }
                }
                else
                {
                    slots[i].MostrarBrilho(false, false);
                }
            }
        }
    }
}
