/*
 * Moves an enemy up and down along y within movimiento of its starting y while it is on screen.
 * mirandoDerecha stands for moving upward. A single stomp, a contact with a player in estados 2, a
 * special attack or a "Pelota" hit kills it. Each kill sets variablemuerto, plays "Muerto" and
 * runs Invocador at 0.19 s and Caida at 0.2 s. The object is then destroyed after 1 s.
 * EstaInvisible, driven by the visibility callbacks, keeps the enemy still while it is off screen.
 */
using UnityEngine;

public class ControlEnemigoMejoradoY : MonoBehaviour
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

    public GameObject EfectoAtacado;
    public int Accion;

    public float YOffset = 0.3f; public bool variablemuerto;

    // Use this for initialization
    void Start()
    {
        // The patrol centre is the start y. With movimiento 2 and a start y of 5, the enemy turns
        // above 7 and below 3.
        posicionInicial = transform.position.y;
        rb2d = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        EstaInvisible = true;
        rb2d.velocity = new Vector3(0, 0, 0);
    }

    void FixedUpdate()
    {
        // Only a living enemy on screen moves; a living one off screen is stopped below.
        if (!EstaInvisible && !variablemuerto)
        {
            if (mirandoDerecha == true)
            {
                if (transform.position.y > posicionInicial + movimiento)
                {
                    mirandoDerecha = false;
                    // The sprite is mirrored along x each time the vertical direction flips. On
                    // this step no velocity is written, so the old one carries the enemy one step
                    // further.
                    transform.localScale = new Vector3(-Escala, (Escala), 0);


                }
                else
                {
                    // Only the y velocity is set, and any x velocity from physics is kept.
                    rb2d.velocity = new Vector3(rb2d.velocity.x, velocidad, 0);
                }
            }
            else //mirando izquierda
            {
                if (transform.position.y < posicionInicial - movimiento)
                {
                    mirandoDerecha = true;
                    transform.localScale = new Vector3((Escala), (Escala), 0);
                }
                else
                {
                    rb2d.velocity = new Vector3(rb2d.velocity.x, -velocidad, 0);
                }
            }
        }
        else
        {
            // A dead enemy is left to fall under the gravity Caida gives it.
            if (!variablemuerto)
            {
                rb2d.velocity = new Vector3(0, 0, 0);
            }
        }
    }

    /// <summary>
    /// A ball hit kills the enemy at once. The ball gets EnemyJump and is destroyed 0.02 s later.
    /// </summary>
    void OnCollisionEnter2D(Collision2D obj)
    {
        if (obj.transform.tag == "Pelota")
        {
            if (!variablemuerto)
            {
                obj.gameObject.SendMessage("EnemyJump");
                Instantiate(EfectoAtacado, transform.position, Quaternion.identity);

                variablemuerto = true;

                Destroy(obj.gameObject, 0.02f);
                Invoke("Invocador", 0.19f);
                anim.SetBool("Muerto", true);

                Invoke("Caida", 0.2f);


                Destroy(gameObject, 1f);
            }
        }
    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (!variablemuerto)
            {
                // The stomp threshold follows the enemy's current y as it moves. The player must
                // be above y plus YOffset, alive, not recovering, able to move, in estados 1 and
                // not in a special attack.
                if (transform.position.y + YOffset < col.transform.position.y && !PlayerController.instance.anim.GetBool("AtaqueEspecial") && !PlayerController.instance.PioneroMuerto && !PlayerController.instance.Recuperandose && PlayerController.instance.movement == true && PlayerController.instance.estados == 1)
                {
                    col.SendMessage("EnemyJump");
                    Instantiate(EfectoAtacado, transform.position, Quaternion.identity);

                    variablemuerto = true;
                    Invoke("Invocador", 0.19f);
                    anim.SetBool("Muerto", true);

                    Invoke("Caida", 0.2f);


                    Destroy(gameObject, 1f);
                }
                else
                {
                    // Contact with a player in estados 2 kills the enemy regardless of height.
                    if (PlayerController.instance.estados == 2)
                    {
                        Instantiate(EfectoAtacado, transform.position, Quaternion.identity);
                        variablemuerto = true;
                        Invoke("Invocador", 0.19f);
                        anim.SetBool("Muerto", true);

                        Invoke("Caida", 0.2f);


                        Destroy(gameObject, 1f);
                    }
                    else
                    {
                        // A special attack kills the enemy from any side and bounces the player.
                        if (PlayerController.instance.anim.GetBool("AtaqueEspecial"))
                        {
                            Instantiate(EfectoAtacado, transform.position, Quaternion.identity);
                            col.SendMessage("EnemyJump");
                            variablemuerto = true;
                            Invoke("Invocador", 0.19f);
                            anim.SetBool("Muerto", true);

                            Invoke("Caida", 0.2f);


                            Destroy(gameObject, 1f);
                        }
                        else
                        {
                            if (!PlayerController.instance.anim.GetBool("LeyendoBiblia"))
                            {
                                // Any other contact from below the threshold knocks the player
                                // back using the enemy's x and deals Daño.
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

    /// <summary>
    /// Runs 0.19 s after death. It drops Biblia and particulas and reports Accion to SaveManager.
    /// </summary>
    void Invocador()
    {
        Instantiate(this.Biblia, transform.position, Quaternion.identity);
        Instantiate(particulas, transform.position, Quaternion.identity);
        SaveManager.instance.AumentadorDeAcciones(Accion);
    }
    /// <summary>
    /// The collider becomes a trigger and the body becomes dynamic with gravity scale 25, so the
    /// corpse drops through the level before it is destroyed at 1 s.
    /// </summary>
    void Caida()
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
    /// Velocity is cleared on leaving view even after death.
    /// </summary>
    void OnBecameInvisible()
    {
        EstaInvisible = true;
        rb2d.velocity = new Vector3(0, 0, 0);
    }


}
