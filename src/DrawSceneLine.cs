/*
 * In the editor, while the object is selected, draws a cyan line with spheres of radius 0.15
 * between from and to. Nothing is drawn if either end is null.
 */
using UnityEngine;

public class DrawSceneLine : MonoBehaviour
{
    public Transform from, to;
    void OnDrawGizmosSelected()
    {
        if (from != null && to != null)
        {
            Gizmos.color = Color.cyan;
            Gizmos.DrawLine(from.position, to.position);
            Gizmos.DrawSphere(from.position, 0.15f);
            Gizmos.DrawSphere(to.position, 0.15f);
        }
    }
}
