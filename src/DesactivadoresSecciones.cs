/*
 * Shows or hides Objeto depending on which side of this trigger's x the player is on when entering
 * and leaving. A player crossing rightwards enters from the left and leaves to the right, and both
 * steps activate Objeto. Crossing leftwards deactivates it.
 */
using UnityEngine;

public class DesactivadoresSecciones : MonoBehaviour {

    public GameObject Objeto;
	
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            // A player at exactly the trigger's x matches neither branch, so nothing changes.
            if(col.transform.position.x > this.transform.position.x)
            {
                Objeto.SetActive(false);
            }
            else if (col.transform.position.x < this.transform.position.x)
            {
                Objeto.SetActive(true);
            }
        }
    }

    private void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            // On exit the sides reverse: leaving to the left hides Objeto and leaving to the right
            // shows it.
            if (col.transform.position.x < this.transform.position.x)
            {
                Objeto.SetActive(false);
            }
            else if (col.transform.position.x > this.transform.position.x)
            {
                Objeto.SetActive(true);
            }
        }
    }
}
