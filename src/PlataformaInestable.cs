/*
 * Crumbling platform. A player landing from above hears a sound unless muted. Staying on it
 * schedules fall after fallDelay, which makes the body dynamic and the collider a trigger, so the
 * platform drops through the level. When variable is true, Respawn later restores the start
 * position and state.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class PlataformaInestable : MonoBehaviour {
    private Rigidbody2D rb2d;
    private EdgeCollider2D pc2d;

    public AudioClip sonido;

    private Vector3 start;
    public float fallDelay = 1f;
    public float respawnDelay = 5f;
    public bool variable;

    void Start()
    {
        rb2d = GetComponent<Rigidbody2D>();
        pc2d = GetComponent<EdgeCollider2D>();
        start = transform.position;
    }
 

    void OnCollisionEnter2D(Collision2D col)
    {
        if (col.gameObject.CompareTag("Player"))
        {
            // The player's pivot must be over half a unit above the platform's, so side or
            // underside contacts are ignored.
            if (col.transform.position.y > this.transform.position.y + 0.5f)
            {
                if (SaveManager.instance.state.SinSonido == false)
                {
                    GetComponent<AudioSource>().clip = sonido;
                    GetComponent<AudioSource>().Play();
                }
               
            }
           
        }
    }
    void OnCollisionStay2D(Collision2D col)
    {
        //If statement ensures that only the player will trigger the plataform to fall
        if (col.gameObject.CompareTag("Player"))
        {
           
            if (col.transform.position.y > this.transform.position.y + 0.5f)
            {
                // Stay fires every physics step, so a new call is queued each step; fall can run
                // repeatedly with the same result.
                Invoke("fall", fallDelay);
            }
            if (variable == true)
            {
                // This is not gated by the height check, so any player contact schedules a
                // respawn.
                Invoke("Respawn", fallDelay + respawnDelay);
            }
            
        }
    }

    void fall()
    {
        rb2d.isKinematic = false;
        // As a trigger, the falling platform no longer supports the player.
        pc2d.isTrigger = true;

        
    }

    void Respawn()
    {
        transform.position = start;
        rb2d.isKinematic = true;
        pc2d.isTrigger = false;
        // Clearing velocity lets the next fall start from rest.
        rb2d.velocity = Vector3.zero;
    }
}
