/*
 * Moves the platform back and forth between its start point and the target's first position. The
 * target is reused as the current waypoint.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class PlataformaMovil : MonoBehaviour {
    public Transform target;
    public float speed;
    Vector3 start, end;
    // Use this for initialization
    void Start () {
        if (target != null)
        {
            // Unparenting keeps the target fixed in world space instead of moving with the
            // platform.
            target.parent = null;
            start = transform.position;
            end = target.position;
        }
    }

    // Update is called once per frame
    void FixedUpdate () {
        if (target != null)
        {
            var step = speed * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, target.position, step);
        }
        if (target != null && transform.position == target.position)
        {
            // MoveTowards lands exactly on the target, so the equality holds and the waypoint
            // swaps ends.
            target.position = (target.position == start) ? end : start;
        }
    }

}
