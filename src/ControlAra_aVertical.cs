using UnityEngine;

public class ControlArañaVertical : MonoBehaviour {

	public float posicionInicial;
	Rigidbody2D rb2d;
	Animator anim;
	public GameObject Biblia;
	public GameObject particulas;
	public GameObject EfectoAtacado;
	public int Accion;
	public bool variablemuerto;

	public float velocidad = 1f;
	public float movimiento = 2f;
	public bool mirandoDerecha = true;

	public float EnergiaGanable = 100f;
	public float Daño = 15f;
	public float Escala = 0.5f;
	public float YOffset = 0.3f;

	public bool EstaInvisible = true;

	void Start () {

		// Patrol is centred on the starting height and runs movimiento units above and below it.
		posicionInicial = transform.position.y;
		rb2d = GetComponent<Rigidbody2D> ();
		anim = GetComponent<Animator> ();

		EstaInvisible = true;
		rb2d.velocity = new Vector3 (0f, 0f, 0f);
}
 
	void FixedUpdate () {
		//velocidad en el eje y imperante
		if (EstaInvisible == false && variablemuerto == false) {


			// mirandoDerecha here means moving up; at the top limit it turns around, and flipping
			// the Y scale shows it facing down.
			if (mirandoDerecha) {

				if (transform.position.y > posicionInicial + movimiento) {
					mirandoDerecha = false;
					// Z scale 0 flattens the object along Z, which does not matter for 2D sprites.
					transform.localScale = new Vector3 (Escala, Escala, 0);
				} else {
					rb2d.velocity = new Vector3 (rb2d.velocity.x, velocidad, 0);
				}



			} else {

				if (transform.position.y < posicionInicial - movimiento) {
					mirandoDerecha = true;
					transform.localScale = new Vector3 (Escala, -Escala, 0);
				} else {
					rb2d.velocity = new Vector3 (rb2d.velocity.x, -velocidad, 0);
				}

			}
		}


}


	/*
	 * Al estar cayendo y tocar una pelota morira la araña y aparecera un efecto, adicionalmente 
	 * el onjeto invocado aparecera
	 *
	 */

	void OnCollisionEnter2D(Collision2D obj){
		
		// variablemuerto stops a second ball or touch from running the death sequence again.
		if (obj.transform.tag == "Pelota" && variablemuerto == false) {
			variablemuerto = true;
			Instantiate (EfectoAtacado,transform.position,Quaternion.identity);
			obj.gameObject.SendMessage ("EnemyJump");
			Destroy (obj.gameObject,0.02f);
			// The drop and the counter run at 0.19 s, the fall at 0.2 s, and the object is
			// destroyed at 1 s, so both timers fire first.
			Invoke ("Invocador",0.19f);
			anim.SetBool ("Muerto",true);
			Invoke ("Caida",0.2f);
			Destroy (this.gameObject,1f);
			}
		
		}



/*
 * 
 * Si el player toca al enemigo del lado opuesto al ataque especial o cateado, este quedara aturdido y si
 * se encuentra en la posicion adecuadoa morira mediante un effecto, invocara un onjeto y caera hacia abajo
 * 
 * Si el ataque especial esta activo morira.
 * 
 * si el cateado esta activo morira.
 * 
 * Si el player toca al enemigo y le toca por delante de este último, el player recibira dano y un knockback
 * 
 */


	void OnTriggerEnter2D(Collider2D col) {
		
	
		if (col.gameObject.tag == "Player" && variablemuerto == false) {
			// A stomp counts only if the hero is more than YOffset above the spider and is not
			// dead, recovering, frozen or using the special attack, and only in state 1.
			if (transform.position.y + YOffset < col.transform.position.y && PlayerController.instance.anim.GetBool ("AtaqueEspecial") == false && PlayerController.instance.PioneroMuerto == false && PlayerController.instance.Recuperandose == false && PlayerController.instance.movement == true && PlayerController.instance.estados == 1) {
				col.SendMessage ("EnemyJump");
				Instantiate (EfectoAtacado,transform.position,Quaternion.identity);
				variablemuerto = true;
				Invoke ("Invocador",0.19f);
				anim.SetBool ("Muerto",true);
				Invoke ("Caida",0.2f);
				Destroy (this.gameObject,1f);

			} else if (PlayerController.instance.estados == 2) {
				Instantiate (EfectoAtacado,transform.position,Quaternion.identity);
				variablemuerto = true;
				Invoke ("Invocador",0.19f);
				anim.SetBool ("Muerto",true);
				Invoke ("Caida",0.2f);
				Destroy (this.gameObject,1f);
			}else if (PlayerController.instance.anim.GetBool ("AtaqueEspecial")) {
				variablemuerto = true;
				col.SendMessage ("EnemyJump");
				Instantiate (EfectoAtacado,transform.position,Quaternion.identity);
				Invoke ("Invocador",0.19f);
				anim.SetBool ("Muerto",true);
				Invoke ("Caida",0.2f);
				Destroy (this.gameObject,1f);
			}else if (PlayerController.instance.anim.GetBool ("LeyendoBiblia")) {

			}else if (PlayerController.instance.anim.GetBool ("AtaqueEspecial") == false && PlayerController.instance.anim.GetBool ("LeyendoBiblia") == false) {
					// Damage only when the hero is below the spider's top plus YOffset; knockback
					// is sent before damage and uses the spider's x to pick a direction.
					if (transform.position.y + YOffset > col.transform.position.y && PlayerController.instance.PioneroMuerto == false && PlayerController.instance.Recuperandose == false && PlayerController.instance.movement == true && PlayerController.instance.estados == 1) {
						col.SendMessage ("EnemyKnockBack", transform.position.x);
						col.SendMessage ("DañoRecibido", Daño);
						
					}

			}

			}


	} 

	void Invocador(){
		Instantiate (Biblia,transform.position,Quaternion.identity);
		Instantiate (particulas,transform.position,Quaternion.identity);
		// Adds to the saved action counter given by Accion once per kill.
		SaveManager.instance.AumentadorDeAcciones (Accion);
	}


	void Caida(){
		GetComponent<Collider2D> ().isTrigger = true;
		// Turning the collider into a trigger and adding heavy gravity lets the dead spider drop
		// through the ground.
		rb2d.isKinematic = false;
		rb2d.gravityScale = 30f;
	}


	void OnBecameVisible() {
		EstaInvisible = false;
	}

	void OnBecameInvisible() {
		EstaInvisible = true;
		// Stopped on leaving the screen; FixedUpdate moves it again once it is visible.
		rb2d.velocity = new Vector3 (0f, 0f, 0f);
	}
}
