/*
 * Level exit: player contact plays the win animation, then Victoria shows the victory screen four
 * seconds later.
 */
using UnityEngine;

public class PasadordeNiveles : MonoBehaviour
{

    void OnCollisionEnter2D(Collision2D obj)
    {
        if (obj.transform.tag == "Player")
        {
            PlayerController.instance.FuncionAnimarGanar();
            Invoke("Victoria", 4f);
        }
    }

    public void Victoria()
    {
        CanvasScript.instance.FuncionVictoria();
    }
}
