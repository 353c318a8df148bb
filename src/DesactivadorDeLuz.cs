/*
 * Lowers the intensity of the object tagged "LuzPrincipal" while the player is inside this trigger
 * and raises it again on exit. Each change runs as a coroutine of 23 steps of 0.04, which adds up
 * to 0.92, with at least 0.01 s between steps.
 */
using UnityEngine;
using System.Collections;

public class DesactivadorDeLuz : MonoBehaviour
{
    private GameObject LuzPrincipal;

    void Start()
    {
        // The light is looked up once by tag, so it must exist when Start runs and must carry a
        // Light component.
        LuzPrincipal = GameObject.FindWithTag("LuzPrincipal");
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            StartCoroutine(BajarLuz());
        }
    }

    void OnTriggerExit2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            StartCoroutine(AumentarLuz());
        }
    }

    public IEnumerator AumentarLuz()
    {
        StopCoroutine(BajarLuz());
        for (int i = 0; i < 23; i++)
        {
            yield return new WaitForSeconds(.01f);
            // Each step changes the current intensity rather than setting a target, so the final
            // level depends on where the light stood when the coroutine began.
            LuzPrincipal.GetComponent<Light>().intensity = LuzPrincipal.GetComponent<Light>().intensity + 0.04f;
        }

    }

    public IEnumerator BajarLuz()
    {
        StopCoroutine(AumentarLuz());
        for (int i = 0; i < 23; i++)
        {
            yield return new WaitForSeconds(.01f);
            LuzPrincipal.GetComponent<Light>().intensity = LuzPrincipal.GetComponent<Light>().intensity - 0.04f;
        }
    }
}
