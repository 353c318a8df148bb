/*
 * Moves an enemy back and forth along x within movimiento of its starting x while it is on screen.
 * It also settles what happens when it touches the player or a "Pelota" object. Every kill path
 * sets variablemuerto and plays the "Muerto" animation. It then schedules Invocador at 0.19 s and
 * Caida or Caida2 at 0.2 s, and destroys the object after 1 s. variablemuerto halts the patrol and
 * blocks further hits. It also keeps FixedUpdate from zeroing the velocity of a falling corpse.
 * OnBecameVisible and OnBecameInvisible toggle EstaInvisible so that only an enemy on screen
 * moves.
 */
using UnityEngine;

public class ControlEnemigoMejorado : MonoBehaviour
{
    public float velocidad = 1f;
    public float movimiento = 2f;
    public float posicionInicial;
    public bool mirandoDerecha = true;
    public float Daño = 15f;
    public float Escala = 0.5f;
    public bool EstaInvisible = true;

    private Rigidbody2D rb2d;
    private Animator anim;
    public GameObject Biblia;
    public GameObject particulas;

    public bool variable;

    public GameObject EfectoAtacado;
    public int Accion;

    public float YOffset = 0.3f; public bool variablemuerto;

    // Use this for initialization
    void Start()
    {
        // The patrol centre is taken once from the start position. With movimiento 2 and a start x
        // of 10, the enemy turns past x 12 and below x 8.
        posicionInicial = transform.position.x;
        rb2d = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        // variable records whether the body started kinematic, and the stomp path reads it later.
        if (rb2d.isKinematic)
        {
            variable = true;
        }
        // EstaInvisible is forced true, so the enemy stays still until OnBecameVisible reports
        // that it is on screen.
        EstaInvisible = true;
        rb2d.velocity = new Vector3(0, 0, 0);
    }

    void FixedUpdate()
    {
        // Only a living enemy on screen patrols; a living one off screen is stopped below.
        if (!EstaInvisible && !variablemuerto)
        {
            if (mirandoDerecha == true)
            {
                // On the step that flips direction no velocity is written. The old velocity
                // carries the enemy one more step before it heads back.
                if (transform.position.x > posicionInicial + movimiento)
                {
                    mirandoDerecha = false;
                    // The negative x scale mirrors the sprite to face left.
                    transform.localScale = new Vector3(-Escala, (Escala), 0);


                }
                else
                {
                    rb2d.velocity = new Vector3(velocidad, rb2d.velocity.y, 0);
                }
            }
            else //mirando izquierda
            {
                if (transform.position.x < posicionInicial - movimiento)
                {
                    mirandoDerecha = true;
                    transform.localScale = new Vector3((Escala), (Escala), 0);
                }
                else
                {
                    rb2d.velocity = new Vector3(-velocidad, rb2d.velocity.y, 0);
                }
            }
        }
        else
        {
            // A dead enemy's velocity is left alone, so the fall set up by Caida2 is not cancelled
            // each physics step.
            if (!variablemuerto)
            {
                rb2d.velocity = new Vector3(0, 0, 0);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (!variablemuerto)
            {
                // A stomp needs the enemy's y plus YOffset to be below the player's y. With the
                // enemy at y 1 and YOffset 0.3, a player at 1.5 counts as above. The player must
                // also be alive, not recovering, able to move, in estados 1 and not in a special
                // attack.
                if (transform.position.y + YOffset < col.transform.position.y && !PlayerController.instance.anim.GetBool("AtaqueEspecial") && !PlayerController.instance.PioneroMuerto && !PlayerController.instance.Recuperandose && PlayerController.instance.movement == true && PlayerController.instance.estados == 1)
                {
                    col.SendMessage("EnemyJump");
                    Instantiate(EfectoAtacado, transform.position, Quaternion.identity);
                    Invoke("Invocador", 0.19f);
                    anim.SetBool("Muerto", true);

                    // Both branches schedule Caida and destruction. The only difference is that a
                    // body that started kinematic is made dynamic first.
                    if (variable == true)
                    {
                        rb2d.isKinematic = false;

                        // Caida only turns the collider into a trigger and leaves gravity
                        // unchanged.
                        Invoke("Caida", 0.2f);

                        Destroy(gameObject, 1f);
                    }
                    else
                    {
                        Invoke("Caida", 0.2f);

                        Destroy(gameObject, 1f);
                    }

                    // This flag stops any later trigger or collision from hitting the enemy again
                    // during the 1 s before it is destroyed.
                    variablemuerto = true;
                }
                else
                {
                    // When the player is in estados 2, any contact kills the enemy, whatever the
                    // height.
                    if (PlayerController.instance.estados == 2)
                    {
                        Instantiate(EfectoAtacado, transform.position, Quaternion.identity);
                        variablemuerto = true;
                        Invoke("Invocador", 0.19f);
                        anim.SetBool("Muerto", true);
                        

                        Invoke("Caida2", 0.2f);


                        Destroy(gameObject, 1f);
                    }
                    else
                    {

                        // A player in special attack kills the enemy from any side and still gets
                        // the EnemyJump bounce.
                        if (PlayerController.instance.anim.GetBool("AtaqueEspecial"))
                        {
                            variablemuerto = true;
                            col.SendMessage("EnemyJump");
                            Instantiate(EfectoAtacado, transform.position, Quaternion.identity);
                            Invoke("Invocador", 0.19f);
                            anim.SetBool("Muerto", true);

                            Invoke("Caida2", 0.2f);


                            Destroy(gameObject, 1f);
                        }
                        else
                        {
                            if (!PlayerController.instance.anim.GetBool("LeyendoBiblia"))
                            {
                                // A side contact hurts the player. The enemy's x goes to
                                // EnemyKnockBack, then Daño goes to DañoRecibido.
                                if (transform.position.y + YOffset > col.transform.position.y && !PlayerController.instance.anim.GetBool("AtaqueEspecial") && !PlayerController.instance.anim.GetBool("LeyendoBiblia") && !PlayerController.instance.PioneroMuerto && !PlayerController.instance.Recuperandose && PlayerController.instance.movement == true && PlayerController.instance.estados == 1)
                                {
                                    col.SendMessage("EnemyKnockBack", transform.position.x);
                                    col.SendMessage("DañoRecibido", Daño);
                                }
                            }
                        }
                    }
                }

            }
        }

    }


    void OnCollisionEnter2D(Collision2D obj)
    {
        // A "Pelota" hit kills the enemy once. The ball is sent EnemyJump and destroyed 0.02 s
        // later.
        if (obj.transform.tag == "Pelota")
        {
            if (!variablemuerto)
            {
                variablemuerto = true;

                Instantiate(EfectoAtacado, transform.position, Quaternion.identity);

                obj.gameObject.SendMessage("EnemyJump");
                Destroy(obj.gameObject, 0.02f);
                Invoke("Invocador", 0.19f);
                anim.SetBool("Muerto", true);
                Invoke("Caida2", 0.2f);


                Destroy(gameObject, 1f);
            }
        }

    }

    /// <summary>
    /// Runs 0.19 s after a kill, before Caida at 0.2 s and destruction at 1 s. It spawns Biblia and
    /// particulas and reports Accion to SaveManager.
    /// </summary>
    void Invocador()
    {
        Instantiate(this.Biblia, transform.position, Quaternion.identity);
        Instantiate(particulas, transform.position, Quaternion.identity);
        SaveManager.instance.AumentadorDeAcciones(Accion);
    }

    void Caida()
    {
        GetComponent<Collider2D>().isTrigger = true;
    }

    /// <summary>
    /// The collider becomes a trigger and the body becomes dynamic with gravity scale 25, so the
    /// corpse passes through geometry and drops quickly until it is destroyed.
    /// </summary>
    void Caida2()
    {
        GetComponent<Collider2D>().isTrigger = true;
        rb2d.isKinematic = false;
        rb2d.gravityScale = 25.0f;
    }

    void OnBecameVisible()
    {
        EstaInvisible = false;
    }

    /// <summary>
    /// Velocity is cleared on leaving view even when the enemy is dead.
    /// </summary>
    void OnBecameInvisible()
    {
        EstaInvisible = true;
        rb2d.velocity = new Vector3(0, 0, 0);
    }


}
