/*
 * Enemy that chases the player inside visionRadius while PlayerController reports the player
 * alive. Touching the player hurts and knocks the player back, unless the player's animator has
 * LeyendoBiblia set, in which case the enemy dies instead. Death is guarded by Suiche: it plays
 * the "Muerto" animation, spawns a reward and particles after 0.19 s, and destroys the object at
 * 0.2 s. The reward index is rolled once in Start.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class Pecado : MonoBehaviour
{
    public float visionRadius;
    private Vector3 initialPosition;
    private Animator anim;

    public GameObject[] Premio;
    public GameObject particulas;
    public bool Suiche;
    public int rangoInt;
    public int Accion;

    public float Daño = 15f;
    public float velocidad = 1f;
    public GameObject player;
    // Start is called before the first frame update
    void Start()
    {
        // Found once at Start; Update reads player every frame, so an object tagged Player must
        // exist.
        player = GameObject.FindWithTag("Player");
        initialPosition = transform.position;
        anim = GetComponent<Animator>();
        Configurador();
    }

    // Update is called once per frame
    private void Update()
    {
        Vector3 newPosition = initialPosition;

        float distanceToTarget = Vector3.Distance(player.transform.position, transform.position);

        if (PlayerController.instance.PioneroMuerto == true)
        {
            newPosition = initialPosition;
        }
        else
        {
            if (distanceToTarget < visionRadius && PlayerController.instance.PioneroMuerto == false)
            {
                newPosition = player.transform.position;

                // Scaling by deltaTime makes velocidad units per second: at 1 and 60 fps the enemy
                // moves about 0.0167 per frame, and MoveTowards never overshoots the player.
                var step = velocidad * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, newPosition, step);

                if (transform.position.x < player.transform.position.x)
                {
                 
                }
                else if (transform.position.x > player.transform.position.x)
                {
                    
                }

                Debug.DrawLine(transform.position, newPosition, Color.green);
            }
        }



       
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        // Editor-only sphere showing the chase range.
        Gizmos.DrawWireSphere(this.transform.position, visionRadius);
    }
    //Daño
    private void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (PlayerController.instance.anim.GetBool("LeyendoBiblia") == true)
            {
                // Both trigger callbacks can reach this point; Suiche makes the death sequence run
                // once.
                if (Suiche == false)
                {
                    Suiche = true;
                    // Running at 0.19 s, before the 0.2 s destroy, lets the reward spawn at the
                    // enemy's spot while it still exists.
                    Invoke("Invocador", 0.19f);
                    anim.SetBool("Muerto", true);
                    Destroy(gameObject, 0.2f);
                }

            }
        }
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        if (col.transform.tag == "Player")
        {
            if (PlayerController.instance.anim.GetBool("LeyendoBiblia") == false)
            {
                if (PlayerController.instance.movement == true)
                {
                    if (PlayerController.instance.PioneroMuerto == false)
                    {
                        // OnTriggerStay2D fires every physics step, so this flag is what stops
                        // damage from repeating while the player overlaps the enemy.
                        if (PlayerController.instance.Recuperandose == false)
                        {
                            // The enemy's x is passed so the receiver can choose the knockback
                            // direction.
                            col.SendMessage("EnemyKnockBack", transform.position.x);
                            col.SendMessage("DañoRecibido", Daño);
                        }
                    }


                }
            }
            else if (PlayerController.instance.anim.GetBool("LeyendoBiblia") == true)
            {
                if (Suiche == false)
                {
                    Suiche = true;
                    Invoke("Invocador", 0.19f);
                    anim.SetBool("Muerto", true);
                    Destroy(gameObject, 0.2f);
                }

            }
        }
    }

    void Invocador()
    {
        // rangoInt is 0 to 2, so Premio needs at least three entries.
        Instantiate(Premio[rangoInt], transform.position, Quaternion.identity);
        Instantiate(particulas, transform.position, Quaternion.identity);
        SaveManager.instance.AumentadorDeAcciones(Accion);
    }

    public void funcion()
    {
        AudioManager.instance.FuncionDañoAEnemigo(2);
    }

    void Configurador()
    {
        // The integer overload excludes the upper bound, giving 0, 1 or 2.
        rangoInt = Random.Range(0, 3);
    }
}
