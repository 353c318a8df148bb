/*
 * A ranged enemy that, while on screen and alive, turns to face a nearby player and raises an
 * Animator bool on a timer, and that loses health when hit by a ball or a special attack. Update
 * only sets the Izquierda or Derecha bool; the ball-spawning methods AtaqueIzquierda and
 * AtaqueDerecha and the Desactivador reset are public and are not called from this class. Health
 * flows through TakeDamage, which, on reaching zero, marks the enemy dead and schedules the drop,
 * the fall and the destruction. The visibility callbacks gate all of Update.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class EnemigoAtaqueDistancia : MonoBehaviour
{
    public float visionRadius;
    public float velocidad = 1;
    public float movimiento = 2;
    public bool mirandoDerecha = true;
    /// <summary>
    /// Spawn position, captured once in Start; target falls back to it whenever the player is out
    /// of range, reading, or dead.
    /// </summary>
    private Vector3 initialPosition;
    private Rigidbody2D rb2d;
    private Animator anim;
    public GameObject Biblia;
    private GameObject player;
    public float posicionInicial;
    /// <summary>
    /// Current health, reset to MaxHp in Start and kept within 0..MaxHp by TakeDamage.
    /// </summary>
    public float hp;
    public float MaxHp = 100;
    public float EnergiaGanable = 100;
    public float Daño = 15;
    public float DañoSalto = 50;
    public float DañoImbestida = 100;
    public float DañoPelota = 100;
    public bool EstaInvisible = true;
    public SpriteRenderer health;
    public GameObject PelotaFutbol;
    public GameObject PelotaFutbol2;
    public float offsetX, offsetY,offsetX2,offsetY2;
    public float YOffset = 0.3f;
    public float shootRatio;
    /// <summary>
    /// Seconds accumulated since the last shot trigger, compared against shootRatio.
    /// </summary>
    private float time;
    public GameObject EfectoAtacado;
    public int Accion;
    public float Escala;

    
   
    void Start()
    {
        hp = MaxHp;
        posicionInicial = transform.position.x;
        player = GameObject.FindWithTag("Player");
        initialPosition = transform.position;
        target = initialPosition;
        rb2d = GetComponent<Rigidbody2D>();
        anim = GetComponent<Animator>();
        // Starts hidden, so Update does nothing until OnBecameVisible clears the flag.
        EstaInvisible = true;
        time = 0;
        rb2d.velocity = new Vector3(0,0,0);

    }

    private Vector3 target;
    public bool variablemuerto;


    void Update()
    {
        
        // Only a living enemy on screen aims and shoots.
        if (EstaInvisible == false && variablemuerto == false)
        {
            // The timer runs whenever the enemy is visible and alive, even out of range, so a
            // player who steps into visionRadius after a long wait triggers a shot on the first
            // frame.
            time += Time.deltaTime;
            float distanceToPlayer = Vector3.Distance(player.transform.position, transform.position);
            if (PlayerController.instance.anim.GetBool("LeyendoBiblia") || (PlayerController.instance.PioneroMuerto))
            {
                target = initialPosition;
            }
            
            else if (distanceToPlayer < visionRadius && !PlayerController.instance.anim.GetBool("LeyendoBiblia") && !(PlayerController.instance.PioneroMuerto))
            {
                target = player.transform.position;
                if (time > shootRatio)
                {
                    time = 0;
                    // Facing is read from the scale set on the previous frame, before the flip
                    // below. With Escala 1, a scale x of 1 sets Izquierda and -1 sets Derecha; a
                    // scale strictly between -Escala and Escala sets neither.
                    if (transform.localScale.x >= Escala)
                    {
                        anim.SetBool("Izquierda", true);
                    }
                    if (transform.localScale.x <= -Escala)
                    {
                        anim.SetBool("Derecha", true);
                    }
                }

                // Being left of the player gives a negative x scale, otherwise a positive one; an
                // equal x leaves the scale unchanged.
                if (transform.position.x < player.transform.position.x)
                {
                    transform.localScale = new Vector3(-Escala, Escala, Escala);
                }
                else if (transform.position.x > player.transform.position.x)
                {
                    transform.localScale = new Vector3(Escala, Escala, Escala);
                }

                Debug.DrawLine(transform.position, target, Color.green);
            }
            else
            {
                if (variablemuerto == false)
                {
                    target = initialPosition;
                }
            }
        }
        
    }

    void OnDrawGizmos()
    {
        Gizmos.color = Color.yellow;
        Gizmos.DrawWireSphere(transform.position, visionRadius);
    }

    public bool variableLastimado;
    void OnCollisionEnter2D(Collision2D obj)
    {
        // Dead enemies ignore balls; with the default DañoPelota and MaxHp of 100, one ball hit
        // kills.
        if (obj.transform.tag == "Pelota" && variablemuerto == false)
        {
            obj.gameObject.SendMessage("EnemyJump");
            Instantiate(EfectoAtacado, transform.position, Quaternion.identity);
            // SendMessage reaches TakeDamage on this same object, so the damage and any death
            // happen before the ball is destroyed.
            SendMessage("TakeDamage", DañoPelota);
            Destroy(obj.gameObject);
        }
    }
        void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player" && variablemuerto == false)
        {
            // A special attack hurts the enemy with DañoImbestida and bounces the player; the
            // player is not also damaged, because the next check requires the attack to be off.
            if ((PlayerController.instance.anim.GetBool("AtaqueEspecial")))
            {
               Instantiate(EfectoAtacado, transform.position, Quaternion.identity);
               col.SendMessage("EnemyJump");
               SendMessage("TakeDamage", DañoImbestida);
            }

            if (!(PlayerController.instance.anim.GetBool("AtaqueEspecial")) && !(PlayerController.instance.anim.GetBool("LeyendoBiblia")))
            {

                // The player is hurt only when not well above the enemy: with YOffset 0.3 and the
                // enemy at y 0, a player at y 0.2 is hit and one at y 0.5 is not.
                if (transform.position.y + YOffset > col.transform.position.y 
                && !(PlayerController.instance.Recuperandose)
                && !(PlayerController.instance.PioneroMuerto)
                && PlayerController.instance.movement == true)
                {

                    col.SendMessage("EnemyKnockBack", transform.position.x);
                    col.SendMessage("DañoRecibido", Daño);
                }

            }

        }
        
    }
   
    void Invocador()
    {

        Instantiate(Biblia, transform.position, Quaternion.identity);
        // Called through Invoke from TakeDamage 0.19 s after death, just before Caida.
        SaveManager.instance.AumentadorDeAcciones(Accion);
    }

    public void TakeDamage(float amount)
    {
        // Clamping keeps hp in 0..MaxHp, so an overkill lands on exactly 0 and the equality test
        // below holds; a negative amount heals but never past MaxHp. Example: hp 100 and amount 15
        // give 85 and a bar scaled to 0.85.
        hp = Mathf.Clamp(hp - amount, 0f, MaxHp);
        health.transform.localScale = new Vector2(hp / MaxHp, 1);
        if (hp == 0)
        {
            // Setting the flag first stops Update and makes both collision handlers ignore further
            // hits, so they do not repeat this death sequence.
            variablemuerto = true;
            Invoke("Invocador", 0.19f);
            anim.SetBool("Muerto", true);
            Invoke("Caida", 0.2f);
            
            // Destruction after 1 s leaves time for the drop at 0.19 s and the fall at 0.2 s.
            Destroy(gameObject, 1);
        }
    }

    public void AtaqueIzquierda()
    {
        GameObject PelotaDeFutbol = Instantiate(PelotaFutbol, transform.position, Quaternion.identity);
        PelotaDeFutbol.transform.position += new Vector3(offsetX, offsetY, 0);
    }

    public void AtaqueDerecha()
    {
        GameObject PelotaDeFutbol = Instantiate(PelotaFutbol2, transform.position, Quaternion.identity);
        PelotaDeFutbol.transform.position += new Vector3(offsetX2, offsetY2, 0);
    }
    public void Desactivador()
    {
        // Clears both shot bools set by Update so a later timer tick can raise one again.
        anim.SetBool("Izquierda", false);
        anim.SetBool("Derecha", false);
    }
    public IEnumerator Ataque()
    {

        
        // Waits one second, then spawns the same left-side ball as AtaqueIzquierda.
        yield return new WaitForSeconds(1);
        
        GameObject PelotaDeFutbol = Instantiate(PelotaFutbol, transform.position, Quaternion.identity);
        PelotaDeFutbol.transform.position += new Vector3(offsetX, offsetY, 0);
    
    }

    private void Caida()
    {
        // A trigger collider on a non-kinematic body with strong gravity lets the dead body fall
        // through the ground before it is destroyed.
        GetComponent<Collider2D>().isTrigger = true;
        rb2d.isKinematic = false;
        rb2d.gravityScale = 25;
    }

    void OnBecameVisible()
    {
        EstaInvisible = false;
    }

    void OnBecameInvisible()
    {
        EstaInvisible = true;
        // Stopping the body when it leaves view keeps it from drifting while Update is paused.
        rb2d.velocity = new Vector3(0, 0, 0);
    }

    
}
