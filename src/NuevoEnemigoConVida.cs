/*
 * Follows the same patrol, chase and contact rules as the one-hit enemy, but with health. Stomps,
 * "Pelota" hits and AtaqueEspecial contacts call TakeDamage, which shrinks the health sprite and
 * kills the enemy only when hp reaches 0. Each hit sets variableLastimado for one second, during
 * which Update stops patrolling and chasing and the player trigger handlers ignore contact. Death
 * schedules Invocador at 0.19 s and Caida at 0.2 s, then destroys the object at 1 s; contact in
 * estados 2 still kills outright.
 */
using UnityEngine;

public class NuevoEnemigoConVida : MonoBehaviour
{

    public float visionRadius;
    private Vector3 initialPosition;
    private Rigidbody2D rb2d;
    private Animator anim;

    private Vector3 target;


    public GameObject Biblia;

    public float Escala = 0.5f;
    private GameObject player;
    public float posicionInicial;


    public float velocidad = 1f;
    public float movimiento = 2f;
    public bool mirandoDerecha = true;

    /// <summary>
    /// Health ceiling; hp starts here, and TakeDamage clamps hp into 0..MaxHp.
    /// </summary>
    public float MaxHp = 100f;
    public float hp;
    /// <summary>
    /// Health bar whose x scale is set to hp / MaxHp.
    /// </summary>
    public SpriteRenderer health;
    public float Daño = 15f;


    public GameObject particulas;
    public bool variable;

    public float DañoSalto = 50f;
    public float DañoImbestida = 100f;
    public float DañoPelota = 100f;
    public GameObject EfectoAtacado;
    public int Accion;

    public bool EstaInvisible = true;
    public bool variablemuerto;
    /// <summary>
    /// True for one second after each TakeDamage call; cleared by FuncionLastimado.
    /// </summary>
    public bool variableLastimado;

    public float YOffset = 0.3f;

    // Use this for initialization
    void Start()
    {
        // Start assigns these three every time, replacing any values set in the inspector.
        DañoSalto = 50f;
        DañoImbestida = 100f;
        DañoPelota = 100f;
        hp = MaxHp;
        posicionInicial = transform.position.x;
        player = GameObject.FindWithTag("Player");
        initialPosition = transform.position;
        target = initialPosition;
        rb2d = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        if (rb2d.isKinematic == true)
        {
            variable = true;
        }
        EstaInvisible = true;
        rb2d.velocity = new Vector3(0, 0, 0);
    }

    // Update is called once per frame
    void Update()
    {


        // The hurt state freezes patrol and chase along with death and being off screen.
        if (EstaInvisible == false && variablemuerto == false && variableLastimado == false)
        {


            //AQUI EMPIEZA SU FUNCION

            if (target == initialPosition)
            {
                if (mirandoDerecha)
                {
                    if (transform.position.x > posicionInicial + movimiento)
                    {
                        mirandoDerecha = false;
                        this.transform.localScale = new Vector3(-Escala, Escala, 0);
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
                        this.transform.localScale = new Vector3(Escala, Escala, 0);
                    }
                    else
                    {
                        rb2d.velocity = new Vector3(-velocidad, rb2d.velocity.y, 0);
                    }
                }
            }



            float distance = Vector3.Distance(player.transform.position, transform.position);
            // A reading or dead player is ignored at any distance.
            if (PlayerController.instance.anim.GetBool("LeyendoBiblia") == true || PlayerController.instance.PioneroMuerto == true)
            {
                target = initialPosition;
            }
            else if (distance < visionRadius && PlayerController.instance.anim.GetBool("LeyendoBiblia") == false && PlayerController.instance.PioneroMuerto == false)
            {
                // Moves the transform directly toward the player at velocidad units per second;
                // target no longer equals initialPosition, which suspends the patrol.
                target = player.transform.position;
                float step = velocidad * Time.deltaTime;
                transform.position = Vector3.MoveTowards(transform.position, target, step);

                if (transform.position.x < player.transform.position.x)
                {
                    this.transform.localScale = new Vector3(Escala, Escala, Escala);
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
            if (variablemuerto == false)
            {
                // While hurt, velocity is not zeroed, and target is reset so the patrol resumes
                // when the hurt state ends.
                if (variableLastimado == true)
                {

                    target = initialPosition;
                }
                else
                {
                    rb2d.velocity = new Vector3(0, 0, 0);
                }
            }
        }
    }

    private void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, visionRadius);
    }



    private void OnCollisionEnter2D(Collision2D obj)
    {

        // Ball hits do not check variableLastimado, so a ball can damage the enemy during the hurt
        // second; DañoPelota 100 against MaxHp 100 kills in one hit.
        if (obj.transform.tag == "Pelota" && variablemuerto == false)
        {
            {

                obj.gameObject.SendMessage("EnemyJump");
                Instantiate(EfectoAtacado, transform.position, Quaternion.identity);
                // SendMessage to itself reaches TakeDamage on this component.
                this.SendMessage("TakeDamage", DañoPelota);
                Destroy(obj.gameObject);
            }
        }
    }

    private void OnTriggerEnter2D(Collider2D col)
    {


        if (col.gameObject.tag == "Player")
        {
            if (variablemuerto == false&&variableLastimado==false)
            {

                // Same stomp test as the one-hit enemy, but it deals DañoSalto instead of killing;
                // with the defaults of 50 and MaxHp 100, two stomps are needed.
                if (this.transform.position.y + YOffset < col.transform.position.y && PlayerController.instance.movement && PlayerController.instance.PioneroMuerto == false && PlayerController.instance.anim.GetBool("AtaqueEspecial") == false && PlayerController.instance.Recuperandose == false && PlayerController.instance.estados == 1)
                {
                    col.SendMessage("EnemyJump");
                    Instantiate(EfectoAtacado, transform.position, Quaternion.identity);
                    this.SendMessage("TakeDamage", DañoSalto);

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

                    col.SendMessage("EnemyJump");
                    Instantiate(EfectoAtacado, transform.position, Quaternion.identity);
                    this.SendMessage("TakeDamage", DañoImbestida);

                }
                else if (PlayerController.instance.anim.GetBool("LeyendoBiblia") == true)
                {

                }
            }
        }
    }

    private void OnTriggerStay2D(Collider2D col)
    {
        // While hurt, the enemy deals no contact damage; otherwise the player is knocked back and
        // takes Daño every physics step while below the enemy's y plus YOffset.
        if (col.transform.tag == "Player" && variablemuerto == false && variableLastimado == false && PlayerController.instance.anim.GetBool("AtaqueEspecial") == false && PlayerController.instance.anim.GetBool("LeyendoBiblia") == false)
        {

            if (this.transform.position.y + YOffset > col.transform.position.y && PlayerController.instance.movement && PlayerController.instance.Recuperandose == false && PlayerController.instance.PioneroMuerto == false && PlayerController.instance.estados == 1)
            {
                col.SendMessage("EnemyKnockBack", this.transform.position.x);
                col.SendMessage("DañoRecibido", Daño);
            }
        }
    }

    /// <summary>
    /// Runs 0.19 s after death: drops the Biblia prefab and the particles and reports Accion to
    /// SaveManager.
    /// </summary>
    void Invocador()
    {
        Instantiate(this.Biblia, transform.position, Quaternion.identity);
        Instantiate(particulas, transform.position, Quaternion.identity);
        SaveManager.instance.AumentadorDeAcciones(Accion);
    }

    /// <summary>
    /// Example: hp 100 and amount 50 give hp 50 and a bar scale of 0.5; a second 50 gives 0, which
    /// starts the death sequence. Clamping stops overkill from going negative, so the hp == 0 test
    /// still matches.
    /// </summary>
    public void TakeDamage(float amount)
    {
        hp = Mathf.Clamp(hp - amount, 0f, MaxHp);
        health.transform.localScale = new Vector2(hp / MaxHp, 1);

        if (hp == 0)
        {
            variablemuerto = true;
            Invoke("Invocador", 0.19f);
            anim.SetBool("Muerto", true);
            Invoke("Caida", 0.2f);
            Destroy(this.gameObject, 1f);
        }


        // Every hit, including the killing one, starts the one-second hurt window.
        variableLastimado = true;
        Invoke("FuncionLastimado", 1f);
    }

    private void OnBecameVisible()
    {
        EstaInvisible = false;
    }

    private void OnBecameInvisible()
    {
        EstaInvisible = true;
        rb2d.velocity = new Vector3(0, 0, 0);
    }

    /// <summary>
    /// Scheduled by TakeDamage one second after a hit; clears the hurt flag.
    /// </summary>
    void FuncionLastimado()
    {
        variableLastimado = false;
    }

    /// <summary>
    /// Runs 0.2 s after death: the collider turns into a trigger and gravity scale 25 drops the
    /// body until it is destroyed.
    /// </summary>
    void Caida()
    {
        this.GetComponent<Collider2D>().isTrigger = true;
        rb2d.isKinematic = false;
        rb2d.gravityScale = 25f;
    }
}
