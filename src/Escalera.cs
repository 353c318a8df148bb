/*
 * A stair trigger that sends climbing messages to the player on entry and undoes the Derecha mode
 * on exit.
 */
using UnityEngine;

public class Escalera : MonoBehaviour
{
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
   
            col.gameObject.SendMessage("Derecha");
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
            col.gameObject.SendMessage("DerechaFalso");
            col.gameObject.SendMessage("ActivadorYDesactivadorDeBotonesDeEscalar");
        }
    }



}
