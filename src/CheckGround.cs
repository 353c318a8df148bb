/*
 * Keeps PlayerController.grounded in step with contacts against objects tagged Ground or
 * Plataforma. A landing while HabraSonidoAlCaer is set plays the ground sound, spawns the tierra
 * effect shifted by SeñaladorX and SeñaladorY, and clears the flag, so this happens once per
 * landing. While the player touches a platform, the platform becomes the player's parent so the
 * player moves with it; leaving the platform unparents the player.
 */
using UnityEngine;

public class CheckGround : MonoBehaviour {

	PlayerController player;
	Rigidbody2D rb2d;
	public GameObject tierra;
	public float SeñaladorX;
	public float SeñaladorY;


	// Use this for initialization
	void Start () {
		player = GetComponentInParent<PlayerController> ();
		rb2d = GetComponentInParent<Rigidbody2D> ();

	}

	void OnCollisionEnter2D(Collision2D col){

		if (col.gameObject.tag == "Plataforma") {
			if (player.HabraSonidoAlCaer == true) {
				AudioManager.instance.ToqueSuelo();
				player.HabraSonidoAlCaer = false;
				GameObject partic = Instantiate(tierra,transform.position,Quaternion.identity);
				partic.transform.position += new Vector3 (SeñaladorX,SeñaladorY,0);
			}
			// Only a landing on a platform zeroes the velocity; touching Ground leaves it
			// unchanged.
			rb2d.velocity = new Vector3 (0f,0f,0f);
			player.transform.parent = col.transform;
			player.grounded = true;

		}else if (col.gameObject.tag == "Ground") {
			if(player.HabraSonidoAlCaer == true){
				AudioManager.instance.ToqueSuelo();
				player.HabraSonidoAlCaer = false;
				GameObject partic = Instantiate(tierra,transform.position,Quaternion.identity);
				partic.transform.position += new Vector3 (SeñaladorX,SeñaladorY,0);
			}

		}


	}



     void OnCollisionStay2D(Collision2D col){

		if (col.gameObject.tag == "Ground") {
			player.grounded = true;
			}

		if (col.gameObject.tag == "Plataforma") {
			player.transform.parent = col.transform;
			player.grounded = true;

		}

	}

		void OnCollisionExit2D(Collision2D col){

		if (col.gameObject.tag == "Ground") {
			player.grounded = false;
			}

		if (col.gameObject.tag == "Plataforma") {
			player.transform.parent = null;
			player.grounded = false;
		}

	}
}
