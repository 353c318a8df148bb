/*
 * A melee enemy that always faces the player, mirrors the activo flag into the Animator, and dies
 * on contact in several ways: hit by a ball, stomped from above, touched while the player is in
 * state 2, or hit by a special attack. Otherwise contact from below hurts the player. Every death
 * sets the Muerto Animator bool at once, which guards against repeat hits, then spawns the drop at
 * 0.19 s and destroys the object at 0.2 s.
 */
using UnityEngine;

public class EnemigoHueco : MonoBehaviour
{

    private Animator anim;
    public GameObject Biblia;
    public GameObject player;
    public float EnergiaGanable = 100;
    public float Daño = 15;
    public float escala = 1;
    public float YOffset = 0.3f;
    public bool activo;
    public bool muerto;
    public GameObject EfectoAtacado;
    public int Accion;


 


    void Start()
    {

        player = GameObject.FindWithTag("Player");
        anim = GetComponent<Animator>();
    
    }

    // Update is called once per frame
    void Update()
    {

        // Written every frame so outside changes to activo show up in the animation.
        if (activo)
        {
            anim.SetBool("Activo", true);
        }

        if (activo == false)
        {
            anim.SetBool("Activo", false);
        }
        // The flip uses a zero z scale; an equal x keeps the previous facing.
        if (transform.position.x < player.transform.position.x)
        {
            transform.localScale = new Vector3(escala, escala, 0);
        }
        else if (transform.position.x > player.transform.position.x)
        {
            transform.localScale = new Vector3(-escala, escala, 0);
        }
    }
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Pelota" && anim.GetBool("Muerto") == false)
        {
            col.SendMessage("EnemyJump");
            Instantiate(EfectoAtacado, transform.position, Quaternion.identity);
            Destroy(col.gameObject);
            anim.SetBool("Muerto", true);
            Invoke("Invocador", 0.19f);
            Destroy(gameObject, 0.2f);
        }
        if (col.gameObject.tag == "Player" && anim.GetBool("Muerto") == false)
        {
            
            // Checks run in order, so a stomp wins over the state-2 and special-attack kills. With
            // YOffset 0.5 and the enemy at y 1, a player at y 2 stomps.
            if (transform.position.y + YOffset < col.transform.position.y
                && !(PlayerController.instance.anim.GetBool("AtaqueEspecial"))
                && !(PlayerController.instance.PioneroMuerto)
                && !(PlayerController.instance.Recuperandose)
                && PlayerController.instance.movement == true
                && PlayerController.instance.estados == 1)
            {
                Instantiate(EfectoAtacado, transform.position, Quaternion.identity);
                col.SendMessage("EnemyJump");
                // A stomp also hands EnergiaGanable to the player; the other kills do not.
                col.SendMessage("Imbestida", EnergiaGanable);
               
                Invoke("Invocador", 0.19f);
                anim.SetBool("Muerto", true);
                Destroy(gameObject, 0.2f);
            }

            else if(PlayerController.instance.estados == 2)
            {
                Instantiate(EfectoAtacado, transform.position, Quaternion.identity);
                Invoke("Invocador", 0.19f);

                anim.SetBool("Muerto", true);
                Destroy(gameObject, 0.2f);

            }
            else if (PlayerController.instance.anim.GetBool("AtaqueEspecial"))
            {
            
                Instantiate(EfectoAtacado, transform.position, Quaternion.identity);
                col.SendMessage("EnemyJump");
                Invoke("Invocador", 0.19f);

                anim.SetBool("Muerto", true);
                Destroy(gameObject, 0.2f);


            }

            else
            {
                // A player exactly at the enemy's y plus YOffset fails both the stomp and this
                // test, so nothing happens: enemy at 1, YOffset 0.5, player at 1.5.
                if (transform.position.y + YOffset > col.transform.position.y 
                && !(PlayerController.instance.anim.GetBool("AtaqueEspecial"))
                && !(PlayerController.instance.anim.GetBool("LeyendoBiblia"))
                && !(PlayerController.instance.PioneroMuerto)
                && !(PlayerController.instance.Recuperandose)
                && PlayerController.instance.movement == true
                && PlayerController.instance.estados == 1)
                {

                    col.SendMessage("EnemyKnockBack", transform.position.x);
                    col.SendMessage("DañoRecibido", Daño);
                }
            }
        }   
    }

    void Invocador()
    {

        // Runs 0.01 s before the Destroy scheduled alongside it, so the drop spawns while the
        // object still exists.
        Instantiate(Biblia, transform.position, Quaternion.identity);
        SaveManager.instance.AumentadorDeAcciones(Accion);
    }
}
