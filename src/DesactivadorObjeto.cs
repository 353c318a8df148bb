/*
 * Hides objeto while the player is inside this trigger and shows it again when the player leaves.
 */
using UnityEngine;

public class DesactivadorObjeto : MonoBehaviour
{
    public GameObject objeto;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            objeto.SetActive(false);
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            objeto.SetActive(true);
        }
    }
}
