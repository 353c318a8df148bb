/*
 * Vertical variant of the one-hit patrolling enemy. While on screen it moves up and down between
 * posicionInicial plus and minus movimiento on the y axis, chases the player inside visionRadius
 * and flips horizontally to face them. Contact and death rules match the one-hit enemy, and
 * variablemuerto ensures the Invocador, Caida and one-second destroy sequence runs once. No hit
 * effect is spawned, and the scale magnitude is fixed at 2.
 */
using UnityEngine;

public class NuevoEnemigoY : MonoBehaviour
{

    public float visionRadius;
    private Vector3 initialPosition;
    private Rigidbody2D rb2d;
    private Animator anim;

    private Vector3 target;

    public GameObject Biblia;
    private GameObject player;

    public GameObject particulas;
    public float posicionInicial;

    public int Accion;
    public bool variablemuerto;

    public float velocidad = 1f;
    public float movimiento = 2f;
    /// <summary>
    /// Here true means moving up and false means moving down.
    /// </summary>
    public bool mirandoDerecha = true;

    public float Daño = 15f;


    public bool EstaInvisible = true;
    public float YOffset = 0.3f;
    void Start()
    {
        // Stores the spawn y, since this patrol runs vertically.
        posicionInicial = transform.position.y;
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
                // Example: posicionInicial 4 and movimiento 2 move the enemy up at velocidad until
                // y exceeds 6, then down until y drops below 2. The x scale flips at each bound,
                // and the turning frame sets no velocity.
                if (mirandoDerecha)
                {
                    if (transform.position.y > posicionInicial + movimiento)
                    {
                        mirandoDerecha = false;
                        this.transform.localScale = new Vector3(-2f, 2f, 0);
                    }
                    else
                    {
                        // Only the y velocity is driven; the x velocity is kept from the body.
                        rb2d.velocity = new Vector3(rb2d.velocity.x, velocidad, 0);
                    }
                }
                else
                {
                    if (transform.position.y < posicionInicial - movimiento)
                    {
                        mirandoDerecha = true;
                        this.transform.localScale = new Vector3(2f, 2f, 0);
                    }
                    else
                    {
                        rb2d.velocity = new Vector3(rb2d.velocity.x, -velocidad, 0);
                    }
                }
            }
            // This runs after the patrol step, so a target reset only changes movement on the next
            // frame; a reading or dead player is ignored at any distance.
            float distance = Vector3.Distance(player.transform.position, transform.position);
            if (PlayerController.instance.anim.GetBool("LeyendoBiblia") == true || PlayerController.instance.PioneroMuerto == true)
            {
                target = initialPosition;
            }
            else if (distance < visionRadius && PlayerController.instance.anim.GetBool("LeyendoBiblia") == false && PlayerController.instance.PioneroMuerto == false)
            {
                // Chasing moves the transform directly at velocidad units per second and suspends
                // the patrol, because target no longer equals initialPosition.
                target = player.transform.position;
                float step = velocidad * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, target, step);

                // Facing follows x even though the patrol is vertical.
                if (transform.position.x < player.transform.position.x)
                {
                    this.transform.localScale = new Vector3(2f, 2f, 2f);
                }
                else if (transform.position.x > player.transform.position.x)
                {
                    this.transform.localScale = new Vector3(-2f, 2f, 2f);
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
            // A dead enemy keeps its velocity so Caida's fall is not cancelled.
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
    /// The ball gets EnemyJump and is destroyed after 0.02 s; variablemuerto is set so later
    /// contacts skip the death sequence.
    /// </summary>
    private void OnCollisionEnter2D(Collision2D obj)
    {

        if (obj.transform.tag == "Pelota")
        {
            if (variablemuerto == false)
            {
                obj.gameObject.SendMessage("EnemyJump");
                Destroy(obj.gameObject, 0.02f);
                variablemuerto = true;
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

                // Stomp: for example, enemy y 2.0 with YOffset 0.3 needs player y above 2.3, plus
                // a moving, alive, non-recovering player in estados 1 and not in AtaqueEspecial.
                if (this.transform.position.y + YOffset < col.transform.position.y && PlayerController.instance.movement && PlayerController.instance.Recuperandose == false && PlayerController.instance.PioneroMuerto == false && PlayerController.instance.anim.GetBool("AtaqueEspecial") == false && PlayerController.instance.estados == 1)
                {
                    col.SendMessage("EnemyJump");
                    variablemuerto = true;
                    Invoke("Invocador", 0.19f);
                    anim.SetBool("Muerto", true);
                    Invoke("Caida", 0.2f);
                    Destroy(this.gameObject, 1f);
                }
                else if (PlayerController.instance.estados == 2)
                {
                    variablemuerto = true;
                    Invoke("Invocador", 0.19f);
                    anim.SetBool("Muerto", true);
                    Invoke("Caida", 0.2f);
                    Destroy(this.gameObject, 1f);
                }
                else if (PlayerController.instance.anim.GetBool("AtaqueEspecial") == true)
                {
                    col.SendMessage("EnemyJump");
                    variablemuerto = true;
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
    /// Runs every physics step while overlapping; a player below the enemy's y plus YOffset is
    /// knocked back and takes Daño each time.
    /// </summary>
    private void OnTriggerStay2D(Collider2D col)
    {

        if (col.transform.tag == "Player" && variablemuerto == false && PlayerController.instance.anim.GetBool("AtaqueEspecial") == false && PlayerController.instance.anim.GetBool("LeyendoBiblia") == false)
        {
            if (this.transform.position.y + YOffset > col.transform.position.y && PlayerController.instance.movement && PlayerController.instance.PioneroMuerto == false && PlayerController.instance.Recuperandose == false && PlayerController.instance.estados == 1)
            {
                col.SendMessage("EnemyKnockBack", this.transform.position.x);
                col.SendMessage("DañoRecibido", Daño);
            }
        }
    }

    /// <summary>
    /// Runs 0.19 s after death: spawns the Biblia prefab and the particles and reports Accion to
    /// SaveManager.
    /// </summary>
    void Invocador()
    {
        Instantiate(this.Biblia, transform.position, Quaternion.identity);
        Instantiate(particulas, transform.position, Quaternion.identity);
        SaveManager.instance.AumentadorDeAcciones(Accion);
    }

    /// <summary>
    /// Runs 0.2 s after death: the trigger collider and gravity scale 25 let the body fall through
    /// the scene before it is destroyed at 1 s.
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
