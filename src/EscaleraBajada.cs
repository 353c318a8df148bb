/*
 * A downward stair trigger that sends climbing messages to the player on entry and undoes the
 * Izquierda mode on exit.
 */
using UnityEngine;

public class EscaleraBajada : MonoBehaviour
{

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {

            col.gameObject.SendMessage("Izquierda");
            col.gameObject.SendMessage("DesactivadorKinematic");
            // The same buttons message is sent on entry and on exit, so the two events must stay
            // paired.
            col.gameObject.SendMessage("ActivadorYDesactivadorDeBotonesDeEscalar");
         
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            col.gameObject.SendMessage("IzquierdaFalso");
            col.gameObject.SendMessage("ActivadorYDesactivadorDeBotonesDeEscalar");
        }
    }
}
