/*
 * A collectible star: a living player touching it spawns an effect, adds one to both canvas star
 * counters, refreshes the bar and the display, and removes its parent.
 */
using UnityEngine;

public class EstrellaPuntoController : MonoBehaviour
{

    public GameObject Destruido;

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player" && !(PlayerController.instance.PioneroMuerto))
        {
            Instantiate(Destruido, transform.position, Quaternion.identity);
            // The counters rise before the two display calls so those calls show the new totals.
            CanvasScript.instance.PuntosParaEstrella++;
            CanvasScript.instance.PuntosParaEstrellaDeVictoria++;
            CanvasScript.instance.ActivadordeAnimacionBarraEstrellas();
            CanvasScript.instance.MostradorEstrellaCanvas();            
            // Destroying the parent also removes this child trigger.
            Destroy(transform.parent.gameObject);
        }
    }

}
