/*
 * A balloon that stays put until the player lands on top, then glides toward a target point at a
 * fixed speed and stops there.
 */
using UnityEngine;

public class GloboMovil : MonoBehaviour
{

    public Transform target;
    public float speed;
    public bool SeActivo;

    void Start()
    {
        if (target != null)
        {
            // Detaching the target keeps it fixed in the world instead of moving with the balloon.
            target.parent = null;
        }
    }

    void FixedUpdate()
    {
        if (target != null && SeActivo == true)
        {
            // In FixedUpdate Time.deltaTime is the fixed step: speed 2 with a 0.02 s step moves
            // 0.04 units.
            float step = speed * Time.deltaTime; // calculate distance to move
            transform.position = Vector3.MoveTowards(transform.position, target.position, step);
        }

        if (target != null && transform.position == target.position)
        {
            speed = 0;

        }

    }

    void OnCollisionEnter2D(Collision2D obj)
    {

        if (obj.transform.tag == "Player")
        {
            float YOffset = 0.9f;

            // Only a player more than 0.9 units above the balloon activates it.
            if (transform.position.y + YOffset < obj.transform.position.y )
            {
                SeActivo = true;
            }

        }
    }
}
