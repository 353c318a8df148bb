/*
 * Ammo pickup whose amount comes from saved state. Its sprite and break effect depend on the
 * chosen character. When a living player touches it, it adds ammo and removes its parent object.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;

public class PelotaPuntoController : MonoBehaviour
{   
    public GameObject[] Destruido;
    public Sprite[] MostradorPelota;
    public int Variable;
    public int VariableMuniciones;
    void Start()
    {
        // Read only once, so later save changes do not alter this pickup.
        VariableMuniciones = SaveManager.instance.state.RecargadoresMuniciones;

      
        ConfiguradorVisualizacion();

    }
    //Funciones
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            if(PlayerController.instance.PioneroMuerto==false)
            {
                // Variable matches the sprite index, so Destruido needs an entry for each
                // character from 0 to 3.
                Instantiate(Destruido[Variable], transform.position, Quaternion.identity);

                PlayerController.instance.Municiones += VariableMuniciones;
              

                // Called after the ammo count is updated.
                PlayerController.instance.FuncionesMuniciones();
                // The parent is destroyed, so this pickup must sit under a parent object, and its
                // siblings go with it.
                Destroy(transform.parent.gameObject);
            }



        }
    }

    public void ConfiguradorVisualizacion()
    {
        // Values outside 0 to 3 leave both the sprite and Variable unchanged.
        if (SaveManager.instance.state.PersonajeElegido == 0)
        {
            GetComponent<SpriteRenderer>().sprite = MostradorPelota[0];
            Variable = 0;
        }
        else if (SaveManager.instance.state.PersonajeElegido == 1)
        {
            GetComponent<SpriteRenderer>().sprite = MostradorPelota[1];
            Variable = 1;
        }
        else if (SaveManager.instance.state.PersonajeElegido == 2)
        {
            GetComponent<SpriteRenderer>().sprite = MostradorPelota[2];
            Variable = 2;
        }
        else if (SaveManager.instance.state.PersonajeElegido == 3)
        {
            GetComponent<SpriteRenderer>().sprite = MostradorPelota[3];
            Variable = 3;
        }
    }
}
