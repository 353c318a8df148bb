/*
 * A fire hazard that reacts to player contact: state 2 or a special attack put it out when
 * SePodraDestruir is set; otherwise a player in state 1 who is moving and not recovering is
 * knocked back and damaged.
 */
using UnityEngine;

public class Fuego : MonoBehaviour
{
    public GameObject EfectoAtacado;
    public float Daño = 15;
    public bool SePodraDestruir = true;
    void OnTriggerEnter2D(Collider2D col)
    {
        if (col.gameObject.tag == "Player")
        {
            // When SePodraDestruir is false, a state-2 or special-attack player matches none of
            // the branches and takes no damage, since the last one needs state 1 and no special
            // attack.
            if (PlayerController.instance.estados == 2 && SePodraDestruir == true)
            {
                Instantiate(EfectoAtacado, transform.position, Quaternion.identity);
                Destroy(gameObject, 0.2f);
            }
            else if (PlayerController.instance.anim.GetBool("AtaqueEspecial") && SePodraDestruir == true)
            {
                col.SendMessage("EnemyJump");
                Instantiate(EfectoAtacado, transform.position, Quaternion.identity);
                Destroy(gameObject, 0.2f);
            }
            else if (!(PlayerController.instance.anim.GetBool("AtaqueEspecial")) 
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
