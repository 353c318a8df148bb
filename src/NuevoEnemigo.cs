/*
 * Drives a patrolling 2D enemy that, once on screen, walks back and forth around its spawn x and
 * chases the player inside visionRadius. It hurts the player on side contact and dies when
 * stomped, when hit by a "Pelota" object, or when touched during certain player states. Update
 * reads the shared PlayerController.instance state each frame. The collision and trigger handlers
 * share the variablemuerto flag so the death sequence runs once: Invoke schedules Invocador at
 * 0.19 s and Caida at 0.2 s, and the object is destroyed at 1 s.
 */
using UnityEngine;

public class NuevoEnemigo : MonoBehaviour
{
    /// <summary>
    /// Distance in world units below which the player is chased; OnDrawGizmos draws it as a yellow
    /// circle in the editor.
    /// </summary>
    public float visionRadius;
    private Vector3 initialPosition;
    private Rigidbody2D rb2d;
    private Animator anim;

    /// <summary>
    /// Equals initialPosition while patrolling and the player's position while chasing; Update uses
    /// this equality to decide whether to run the patrol step.
    /// </summary>
    private Vector3 target;

    public GameObject Biblia;

    public float Escala = 0.5f;
    private GameObject player;
    /// <summary>
    /// Spawn x, set in Start; the patrol turns around once x passes posicionInicial plus or minus
    /// movimiento.
    /// </summary>
    public float posicionInicial;


    public float velocidad = 1f;
    public float movimiento = 2f;
    public bool mirandoDerecha = true;

    public float EnergiaGanable = 100f;
    public float Daño = 15f;

    public GameObject particulas;
    public GameObject EfectoAtacado;
    public int Accion;
    
    /// <summary>
    /// Starts true and is only cleared by OnBecameVisible, so the enemy stays still until a camera
    /// renders it.
    /// </summary>
    public bool EstaInvisible = true;
    public bool variablemuerto;

    public float YOffset = 0.3f;
    void Start()
    {
        posicionInicial = transform.position.x;
        player = GameObject.FindWithTag("Player");
        initialPosition = transform.position;
        target = initialPosition;
        rb2d = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        EstaInvisible = true;
        rb2d.velocity = new Vector3(0, 0, 0);
    }

    // Update is called once per frame
    void Update()
    {
        if (EstaInvisible == false && variablemuerto == false)
        {
            //AQUI EMPIEZA SU FUNCION



            if (target == initialPosition)
            {
                if (mirandoDerecha)
                {
                    if (transform.position.x > posicionInicial + movimiento)
                    {
                        mirandoDerecha = false;
                        this.transform.localScale = new Vector3( -Escala, Escala, 0);
                    }
                    else
                    {
                        rb2d.velocity = new Vector3(velocidad, rb2d.velocity.y, 0);
                    }
                }
                else
                {
                    if (transform.position.x < posicionInicial - movimiento)
                    {
                        mirandoDerecha = true;
                        this.transform.localScale = new Vector3( Escala, Escala, 0);
                    }
                    else
                    {
                        rb2d.velocity = new Vector3(-velocidad, rb2d.velocity.y, 0);
                    }
                }
            }



            // This runs after the patrol step, so a target reset here only changes movement on the
            // following frame.
            float distance = Vector3.Distance(player.transform.position, transform.position);
            // A player who is reading (LeyendoBiblia) or dead (PioneroMuerto) is ignored at any
            // distance.
            if (PlayerController.instance.anim.GetBool("LeyendoBiblia") == true || PlayerController.instance.PioneroMuerto == true)
            {
                target = initialPosition;
            }
            else if (distance < visionRadius && PlayerController.instance.anim.GetBool("LeyendoBiblia") == false && PlayerController.instance.PioneroMuerto == false)
            {
                // Chasing moves the transform directly with MoveTowards at velocidad units per
                // second without overshooting the player; target no longer equals initialPosition,
                // which suspends the patrol.
                target = player.transform.position;
                float step = velocidad * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, target, step);

                // Facing follows the sign of the x scale; equal x keeps the current facing.
                if (transform.position.x < player.transform.position.x)
                {
                    this.transform.localScale = new Vector3(Escala, Escala, 0);
                }
                else if (transform.position.x > player.transform.position.x)
                {
                    this.transform.localScale = new Vector3(-Escala, Escala, Escala);
                }
                Debug.DrawLine(transform.position, target, Color.green);
            }
            else
            {
                target = initialPosition;
            }




            //FIN DE LA FUNCIÓN
        }
        else
        {
            // A dead enemy keeps its velocity so the fall started by Caida is not cancelled.
            if (variablemuerto == false)
            {
                rb2d.velocity = new Vector3(0, 0, 0);
            }
        }
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, visionRadius);
    }

    /// <summary>
    /// The ball gets EnemyJump and is destroyed 0.02 s later; setting variablemuerto first stops
    /// repeat contacts from rerunning the sequence.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D obj)
    {

        if (obj.transform.tag == "Pelota")
        {
            if (variablemuerto == false)
            {
                variablemuerto = true;
                obj.gameObject.SendMessage("EnemyJump");
                Instantiate(EfectoAtacado, transform.position, Quaternion.identity);
                Destroy(obj.gameObject, 0.02f);
                Invoke("Invocador", 0.19f);
                anim.SetBool("Muerto", true);
                Invoke("Caida", 0.2f);
                Destroy(this.gameObject, 1f);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {

        if (col.gameObject.tag == "Player")
        {
            if (variablemuerto == false)
            {
                // Stomp test: the player must be above the enemy's y plus YOffset. For example,
                // enemy y 1.0 with YOffset 0.3 needs player y above 1.3. The player must also be
                // moving, alive, not recovering, in estados 1 and not in AtaqueEspecial; the
                // player then gets EnemyJump to bounce.
                if (this.transform.position.y + YOffset < col.transform.position.y && PlayerController.instance.movement && PlayerController.instance.PioneroMuerto == false && PlayerController.instance.anim.GetBool("AtaqueEspecial") == false && PlayerController.instance.Recuperandose == false && PlayerController.instance.estados == 1)
                {
                    col.SendMessage("EnemyJump");
                    Instantiate(EfectoAtacado, transform.position, Quaternion.identity);
                    variablemuerto = true;
                    Invoke("Invocador", 0.19f);
                    anim.SetBool("Muerto", true);
                    Invoke("Caida", 0.2f);
                    Destroy(this.gameObject, 1f);
                }
                else if (PlayerController.instance.estados == 2)
                {
                    Instantiate(EfectoAtacado, transform.position, Quaternion.identity);
                    variablemuerto = true;
                    Invoke("Invocador", 0.19f);
                    anim.SetBool("Muerto", true);
                    Invoke("Caida", 0.2f);
                    Destroy(this.gameObject, 1f);
                }
                else if (PlayerController.instance.anim.GetBool("AtaqueEspecial") == true)
                {
                    variablemuerto = true;
                    col.SendMessage("EnemyJump");
                    Instantiate(EfectoAtacado, transform.position, Quaternion.identity);
                    Invoke("Invocador", 0.19f);
                    anim.SetBool("Muerto", true);
                    Invoke("Caida", 0.2f);

                    Destroy(this.gameObject, 1f);
                }
                else if (PlayerController.instance.anim.GetBool("LeyendoBiblia") == true)
                {

                }
            }
        }
    }



    /// <summary>
    /// Runs every physics step while overlapping, so the player takes Daño and knockback
    /// repeatedly. The height test is the strict opposite of the stomp test, so exactly equal
    /// heights trigger neither.
    /// </summary>
    private void OnTriggerStay2D(Collider2D col)
    {
        if(col.transform.tag == "Player")
        {
            if (variablemuerto == false)
            {
                if (this.transform.position.y + YOffset > col.transform.position.y && PlayerController.instance.anim.GetBool("AtaqueEspecial") == false && PlayerController.instance.anim.GetBool("LeyendoBiblia") == false && PlayerController.instance.movement && PlayerController.instance.PioneroMuerto == false && PlayerController.instance.Recuperandose == false && PlayerController.instance.estados == 1)
                {
                    // The enemy's x is sent so the receiver can push the player away from it.
                    col.SendMessage("EnemyKnockBack", this.transform.position.x);
                    col.SendMessage("DañoRecibido", Daño);
                }
            }
        }
    }

    /// <summary>
    /// Runs 0.19 s after death: drops the Biblia prefab and the particles at the current position
    /// and reports Accion to SaveManager.
    /// </summary>
    void Invocador()
    {
        Instantiate(this.Biblia, transform.position, Quaternion.identity);
        Instantiate(particulas, transform.position, Quaternion.identity);
        SaveManager.instance.AumentadorDeAcciones(Accion);
    }

    /// <summary>
    /// Runs 0.2 s after death: the collider becomes a trigger and the body gets gravity scale 25,
    /// so the corpse falls through what it stood on until it is destroyed at 1 s.
    /// </summary>
    void Caida()
    {
        this.GetComponent<Collider2D>().isTrigger = true;
        rb2d.isKinematic = false;
        rb2d.gravityScale = 25f;
    }




    private void OnBecameVisible()
    {
        EstaInvisible = false;
    }

    /// <summary>
    /// Also stops motion at once instead of waiting for the next Update.
    /// </summary>
    private void OnBecameInvisible()
    {
        EstaInvisible = true;
        rb2d.velocity = new Vector3(0, 0, 0);
    }
}
