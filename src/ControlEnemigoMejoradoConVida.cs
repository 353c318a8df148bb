/*
 * Moves an enemy back and forth along x like the plain enemy, but gives it hit points. Stomps,
 * special attacks and "Pelota" hits send TakeDamage to this same object. The enemy dies only when
 * hp reaches 0, while contact with a player in estados 2 still kills at once. TakeDamage shrinks
 * the health sprite to the fraction of hp left. Death follows the same timing as the other
 * enemies: Invocador at 0.19 s, Caida at 0.2 s and destruction at 1 s.
 */
using UnityEngine;

public class ControlEnemigoMejoradoConVida : MonoBehaviour
{

    public float velocidad = 1f;
    /// <summary>
    /// hp is refilled from MaxHp in Start. movimiento has no default here, so at 0 the enemy turns
    /// as soon as it passes its start x.
    /// </summary>
    public float movimiento, hp;
    public float posicionInicial;
    public bool mirandoDerecha = true;
    public float Escala = 0.5f;
    public float MaxHp = 100;
    public SpriteRenderer health;
    public float EnergiaGanable = 100;

    public float Daño = 15f;
    public float DañoSalto = 50f;
    public float DañoImbestida = 100f;
    public float DañoPelota = 100f;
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
        // Start is where hp gets its first value, so TakeDamage must not run before it.
        hp = MaxHp;
        posicionInicial = transform.position.x;
        rb2d = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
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
                if (transform.position.x > posicionInicial + movimiento)
                {
                    mirandoDerecha = false;
                    // Turning flips the x scale to mirror the sprite and keeps the z scale at
                    // Escala.
                    transform.localScale = new Vector3(-Escala, Escala, Escala);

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
                    transform.localScale = new Vector3((Escala), (Escala), (Escala));
                }
                else
                {
                    rb2d.velocity = new Vector3(-velocidad, rb2d.velocity.y, 0);
                }
            }
        }
        else
        {
            // A dead enemy keeps its velocity so the gravity fall from Caida goes on.
            if (!variablemuerto)
            {
                rb2d.velocity = new Vector3(0, 0, 0);
            }
        }
    }

    void OnCollisionEnter2D(Collision2D obj)
    {
        // The variablemuerto check stops a ball from hitting a corpse during its last second.
        if (obj.transform.tag == "Pelota" && !variablemuerto)
        {
            obj.gameObject.SendMessage("EnemyJump");
            Instantiate(EfectoAtacado, transform.position, Quaternion.identity);
            // SendMessage on this object reaches TakeDamage. With the defaults, DañoPelota 100
            // against MaxHp 100 kills in one hit.
            SendMessage("TakeDamage", DañoPelota);
            Destroy(obj.gameObject);
        }

    }

    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            if (!variablemuerto)
            {
                // A stomp deals DañoSalto, which is 50 by default, so a full-health enemy survives
                // the first stomp. It stays alive and keeps patrolling.
                if (transform.position.y + YOffset < col.transform.position.y && !PlayerController.instance.anim.GetBool("AtaqueEspecial") && !PlayerController.instance.PioneroMuerto && !PlayerController.instance.Recuperandose && PlayerController.instance.movement == true && PlayerController.instance.estados == 1)
                {
                    col.SendMessage("EnemyJump");
                    Instantiate(EfectoAtacado, transform.position, Quaternion.identity);
                    gameObject.SendMessage("TakeDamage", DañoSalto);
                }
                else
                {
                    // Contact with a player in estados 2 kills the enemy outright, bypasses hp and
                    // leaves the health bar as it was.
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
                        if (PlayerController.instance.anim.GetBool("AtaqueEspecial"))
                        {
                            col.SendMessage("EnemyJump");
                            Instantiate(EfectoAtacado, transform.position, Quaternion.identity);
                            // A special attack deals DañoImbestida, which is 100 by default and
                            // empties full hp in one hit.
                            gameObject.SendMessage("TakeDamage", DañoImbestida);

                        }
                        else
                        {
                            if (!PlayerController.instance.anim.GetBool("LeyendoBiblia"))
                            {
                                if (!PlayerController.instance.anim.GetBool("AtaqueEspecial") && !PlayerController.instance.anim.GetBool("LeyendoBiblia"))
                                {
                                    // On a side contact the enemy pushes the player back by
                                    // sending its own x, then deals Daño.
                                    if (transform.position.y + YOffset > col.transform.position.y && !PlayerController.instance.PioneroMuerto && !PlayerController.instance.Recuperandose && PlayerController.instance.movement == true && PlayerController.instance.estados == 1)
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
    }

    /// <summary>
    /// Runs 0.19 s after death. It spawns the drop and particles and reports Accion to SaveManager.
    /// </summary>
    void Invocador()
    {
        Instantiate(this.Biblia, transform.position, Quaternion.identity);
        Instantiate(particulas, transform.position, Quaternion.identity);
        SaveManager.instance.AumentadorDeAcciones(Accion);
    }

    public void TakeDamage(float amount)
    {
        // Clamp keeps hp between 0 and MaxHp. From hp 30, 50 damage gives 0 rather than -20, and a
        // negative amount heals no higher than MaxHp.
        hp = Mathf.Clamp(hp - amount, 0, MaxHp);
        // The bar's x scale is the fraction of hp left, so hp 50 of 100 gives a scale of 0.5.
        health.transform.localScale = new Vector2(hp / MaxHp, 1);

        // The clamp makes exactly 0 reachable. Once variablemuerto is set, the collision and
        // trigger paths stop calling TakeDamage.
        if (hp == 0)
        {
            variablemuerto = true;
            Invoke("Invocador", 0.19f);
            anim.SetBool("Muerto", true);

            Invoke("Caida", 0.2f);

            

            Destroy(gameObject, 1f);
        }
    }

    /// <summary>
    /// The collider becomes a trigger and the body becomes dynamic with gravity scale 25, so the
    /// corpse falls through the level before it is destroyed.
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
    /// Velocity is cleared whenever the enemy leaves view, dead or alive.
    /// </summary>
    void OnBecameInvisible()
    {
        EstaInvisible = true;
        rb2d.velocity = new Vector3(0, 0, 0);
    }




}
