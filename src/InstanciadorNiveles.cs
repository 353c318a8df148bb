/*
 * On each enable, spawns the player prefab chosen in the save state, then a Canvas and an
 * EventSystem, all loaded from Resources at this object's position.
 */
using UnityEngine;

public class InstanciadorNiveles : MonoBehaviour
{

    void OnEnable()
    {
        // Runs on every enable, so disabling and re-enabling the object spawns another full set.
        intanciadorDeNiveles();
    }

    public void intanciadorDeNiveles()
    {

        // Values 0 to 3 pick one of four prefabs; any other value spawns no player, yet the Canvas
        // and EventSystem below are still created.
        if (SaveManager.instance.state.PersonajeElegido == 0)
        {
            print("entro a lo que necesito");

            GameObject temp;
            temp = Instantiate(Resources.Load("Jugador"), transform.position, Quaternion.identity) as GameObject;

            temp.transform.position += new Vector3(0, 0, 0);
        }
        else if (SaveManager.instance.state.PersonajeElegido == 1)
        {
            GameObject temp;
            temp = Instantiate(Resources.Load("JugadorMoreno"), transform.position, Quaternion.identity) as GameObject;

            temp.transform.position += new Vector3(0, 0, 0);

        }
        else if (SaveManager.instance.state.PersonajeElegido == 2)
        {
            GameObject temp;
            temp = Instantiate(Resources.Load("JugadorCatira"), transform.position, Quaternion.identity) as GameObject;

            temp.transform.position += new Vector3(0, 0, 0);

        }
        else if (SaveManager.instance.state.PersonajeElegido == 3)
        {

            GameObject temp;
            temp = Instantiate(Resources.Load("JugadorMorena"), transform.position, Quaternion.identity) as GameObject;

            temp.transform.position += new Vector3(0, 0, 0);
        }


        // Created after the player, whichever branch was taken.
        Instantiate(Resources.Load("Canvas"), transform.position, Quaternion.identity);

        Instantiate(Resources.Load("EventSystem"), transform.position, Quaternion.identity);

    }
}
