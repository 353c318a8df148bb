/*
 * An interaction point that checks the player's inventory for a required item and, if enough is
 * held, swaps fake ropes for working ones and enables the machinery's moving platform. Entering
 * shows the hand icon and re-arms a one-shot latch; while the player stays inside and the canvas
 * flag ManoClickbool is set, Verificar runs once per entry. If the item is missing or short, the
 * missions panel opens with id, cantidad and texto instead. After activation the icon is no longer
 * touched and the latch stays set, so the check does not run again.
 */
using UnityEngine;

public class InteractividadCuerda : MonoBehaviour
{

    private Animator anim;
    public int id;
    public int cantidad;
    /// <summary>
    /// One-shot latch: set after Verificar runs and cleared only by entry or exit while not yet
    /// activated.
    /// </summary>
    public bool variable;
    public string texto;
    public string variableString;
    public GameObject Estrella;
    public float offsetX, offsetY;
    public bool SeActivo;
    public GameObject CuerdasFalsas, CuerdasBuenas, Maquinaria;




    void OnTriggerStay2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player" && CanvasScript.instance.ManoClickbool)
        {
            // The sound plays on every physics step that meets the condition, not just once; only
            // Verificar is latched.
            PlayerController.instance.SonidoDeInteractuar();
            if (!variable)
            {
                Verificar();
                // Set after Verificar returns, so once it has activated the objects the latch is
                // never cleared again, because exit then skips the reset.
                variable = true;
            }




        }
    }

    void OnTriggerEnter2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player" && !SeActivo)
        {
            CanvasScript.instance.ManoClick.SetActive(true);
            variable = false;

        }
    }

    void OnTriggerExit2D(Collider2D other)
    {
        if (other.gameObject.tag == "Player" && !SeActivo)
        {
            CanvasScript.instance.ManoClick.SetActive(false);
            variable = false;

        }
    }

    public void Verificar()
    {
        // Inventory sizes 0 to 3 are handled one by one; a larger inventory matches no branch and
        // nothing happens.
        if (InventarioManager.instance.inventario.Count == 0)
        {
            CanvasScript.instance.AbrirMisiones(id, cantidad, texto);


        }
        else if (InventarioManager.instance.inventario.Count == 1)
        {
            // The item is matched by name against variableString and the amount needed is
            // cantidad. Example: with cantidad 3, a held amount of 5 activates and a held amount
            // of 2 opens the missions panel.
            if (InventarioManager.instance.inventario[0].name == variableString)
            {
                if (InventarioManager.instance.inventario[0].cantidad >= cantidad)
                {
                    activadorObjetos();
                    // The name passed for removal comes from the database entry at index id, not
                    // from variableString, so id must index the item that variableString names.
                    InventarioManager.instance.EleminarAlgoDelInventario(id, cantidad, InventarioManager.instance.baseDatos.baseDatos[id].name);
                    PlayerController.instance.funcionBolsito();


                }

                else
                {

                    CanvasScript.instance.AbrirMisiones(id, cantidad, texto);
                }

            }


            else if (InventarioManager.instance.inventario[0].name != variableString)
            {

                CanvasScript.instance.AbrirMisiones(id, cantidad, texto);

            }

            else
            {
                CanvasScript.instance.AbrirMisiones(id, cantidad, texto);

            }

        }

        else if (InventarioManager.instance.inventario.Count == 2)
        {
            // Slots are searched in order and the first match decides: a short stack in slot 0
            // opens the missions panel even if slot 1 holds more of the same name.
            if (InventarioManager.instance.inventario[0].name == variableString)
            {
                if (InventarioManager.instance.inventario[0].cantidad >= cantidad)
                {
                    activadorObjetos();
                    InventarioManager.instance.EleminarAlgoDelInventario(id, cantidad, InventarioManager.instance.baseDatos.baseDatos[id].name);
                    PlayerController.instance.funcionBolsito();

                }
                else
                {

                    CanvasScript.instance.AbrirMisiones(id, cantidad, texto);
                }

            }




            else if (InventarioManager.instance.inventario[1].name == variableString)
            {

                if (InventarioManager.instance.inventario[1].cantidad >= cantidad)
                {
                    activadorObjetos();
                    InventarioManager.instance.EleminarAlgoDelInventario(id, cantidad, InventarioManager.instance.baseDatos.baseDatos[id].name);
                    PlayerController.instance.funcionBolsito();
                }
                else
                {

                    CanvasScript.instance.AbrirMisiones(id, cantidad, texto);
                }

            }

            else if (InventarioManager.instance.inventario[0].name != variableString && InventarioManager.instance.inventario[1].name != variableString)
            {

                CanvasScript.instance.AbrirMisiones(id, cantidad, texto);

            }


            else
            {

                CanvasScript.instance.AbrirMisiones(id, cantidad, texto);
            }

        }

        else if (InventarioManager.instance.inventario.Count == 3)
        {

            if (InventarioManager.instance.inventario[0].name == variableString)
            {
                if (InventarioManager.instance.inventario[0].cantidad >= cantidad)
                {
                    activadorObjetos();
                    InventarioManager.instance.EleminarAlgoDelInventario(id, cantidad, InventarioManager.instance.baseDatos.baseDatos[id].name);
                    PlayerController.instance.funcionBolsito();

                }
                else
                {

                    CanvasScript.instance.AbrirMisiones(id, cantidad, texto);
                }

            }




            else if (InventarioManager.instance.inventario[1].name == variableString)
            {

                if (InventarioManager.instance.inventario[1].cantidad >= cantidad)
                {
                    activadorObjetos();
                    InventarioManager.instance.EleminarAlgoDelInventario(id, cantidad, InventarioManager.instance.baseDatos.baseDatos[id].name);
                    PlayerController.instance.funcionBolsito();
                }
                else
                {

                    CanvasScript.instance.AbrirMisiones(id, cantidad, texto);
                }

            }


            else if (InventarioManager.instance.inventario[2].name == variableString)
            {

                if (InventarioManager.instance.inventario[2].cantidad >= cantidad)
                {
                    activadorObjetos();
                    InventarioManager.instance.EleminarAlgoDelInventario(id, cantidad, InventarioManager.instance.baseDatos.baseDatos[id].name);
                    PlayerController.instance.funcionBolsito();
                }
                else
                {

                    CanvasScript.instance.AbrirMisiones(id, cantidad, texto);
                }

            }

            else if (InventarioManager.instance.inventario[0].name != variableString && InventarioManager.instance.inventario[1].name != variableString && InventarioManager.instance.inventario[2].name != variableString)
            {

                // Reached only when no slot holds the item.
                CanvasScript.instance.AbrirMisiones(id, cantidad, texto);

            }

        }


    }

    void activadorObjetos()
    {
        CuerdasBuenas.SetActive(true);
        CuerdasFalsas.SetActive(false);
        // Needs a PlataformaMovil component on Maquinaria; SeActivo then stops entry and exit from
        // changing the icon or the latch.
        Maquinaria.GetComponent<PlataformaMovil>().enabled = true;
        SeActivo = true;
    }


}
