using UnityEngine;

public class ControlEnemigo : MonoBehaviour {

	//variables de velocidad
	public float maxSpeed = 200f;
	public float speed = 150f;
	Rigidbody2D rb2d;
	Animator anim;

	//variables del objeto Que Aparece
	public GameObject Biblia;
	public GameObject particulas;
	public GameObject EfectoAtacado;
	public int Accion;
	public bool variablemuerto;

	public float Daño = 15f;
	public float YOffset = 0.3f;
	public float Escala = 0.5f;
	public float Velocidad = 0.01f;

	public bool EstaInvisible = true;
	// Use this for initialization
	void Start () {
		rb2d = GetComponent<Rigidbody2D> ();
		anim = GetComponent<Animator> ();
		EstaInvisible = true;
		rb2d.velocity = new Vector3 (0f, 0f, 0f);
	}

	void FixedUpdate () {

		// Only a living enemy on screen is pushed.
		if (EstaInvisible == false && variablemuerto == false) {
		//empezar a movimiento automaticamente, este mismo añade una inercia y para con esta ecuacion podras saber hacia donde quieres que vaya
		rb2d.AddForce (Vector2.right * speed);


		//limitador de velocidad
		float limitedSpeed = Mathf.Clamp 
		(rb2d.velocity.x, -maxSpeed, maxSpeed);
		// Keeps the horizontal speed between -maxSpeed and maxSpeed and leaves the vertical speed
		// alone.
		rb2d.velocity = new Vector2 (limitedSpeed, rb2d.velocity.y);

		//giro mediante la velocidad de movimiento
		if (rb2d.velocity.x < Velocidad && rb2d.velocity.x > -Velocidad) {
			speed = -speed;
			rb2d.velocity = new Vector2 (speed, rb2d.velocity.y);
		}

		//cambiar la direccion hacia la que va el enemigo
		if (speed > 0.1f) {
			transform.localScale = new Vector3 (Escala, Escala, Escala);
		
	}  
		else if (speed < -0.1f) {
			transform.localScale = new Vector3 (-Escala, Escala, Escala);

		}}
	}


	/*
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
		
		//El player, colider, debe ser hijo del objeto que contiene el player controller
		if (col.gameObject.tag == "Player" && variablemuerto == false) {
			// The Player collider must hang under the object holding PlayerController, since
			// messages go to col. A stomp needs the hero more than YOffset above and in state 1.
			if (transform.position.y + YOffset < col.transform.position.y && PlayerController.instance.PioneroMuerto == false && PlayerController.instance.anim.GetBool("AtaqueEspecial") == false && PlayerController.instance.Recuperandose == false && PlayerController.instance.movement == true && PlayerController.instance.estados == 1) {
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
				Invoke ("Caida2",0.2f);
				Destroy (this.gameObject,1f);
			}else if (PlayerController.instance.anim.GetBool ("AtaqueEspecial")) {
				variablemuerto = true;
				col.SendMessage ("EnemyJump");
				Instantiate (EfectoAtacado,transform.position,Quaternion.identity);
				Invoke ("Invocador",0.19f);
				anim.SetBool ("Muerto",true);
				Invoke ("Caida2",0.2f);
				Destroy (this.gameObject,1f);
			}else if (PlayerController.instance.anim.GetBool ("AtaqueEspecial") == false && PlayerController.instance.anim.GetBool ("LeyendoBiblia") == false) {
				// When the hero is reading, no branch runs and contact does nothing.
				if (transform.position.y + YOffset > col.transform.position.y && PlayerController.instance.PioneroMuerto == false && PlayerController.instance.Recuperandose == false && PlayerController.instance.movement == true && PlayerController.instance.estados == 1) {
					col.SendMessage ("EnemyKnockBack", transform.position.x);
					col.SendMessage ("DañoRecibido", Daño);
					
				}

			}
		
		}
	
	}


	void OnCollisionEnter2D(Collision2D obj){
		
		if (obj.transform.tag == "Pelota" && variablemuerto == false) {
			variablemuerto = true;
			obj.gameObject.SendMessage ("EnemyJump");
			Instantiate (EfectoAtacado,transform.position,Quaternion.identity);
			// The ball is removed after a short delay so EnemyJump can still reach it.
			Destroy (obj.gameObject,0.02f);
			Invoke ("Invocador",0.19f);
			anim.SetBool ("Muerto",true);
			Invoke ("Caida2",0.2f);
			Destroy (this.gameObject,1f);
	
		}
		
	}
	
	/// <summary>
	/// Only makes the collider a trigger; the body stays as it was and gravity is not changed.
	/// </summary>
	void Caida(){
		GetComponent<Collider2D>().isTrigger = true;
	}

	void Caida2(){
		GetComponent<Collider2D>().isTrigger = true;
		rb2d.isKinematic = false;
		rb2d.gravityScale = 25f;
	}

	void Invocador(){
		Instantiate (Biblia,transform.position,Quaternion.identity);
		Instantiate (particulas,transform.position,Quaternion.identity);
		// Adds to the saved action counter given by Accion; it runs once because variablemuerto
		// stops a second kill.
		SaveManager.instance.AumentadorDeAcciones (Accion);
	}
		

	void OnBecameVisible() {
		EstaInvisible = false;
	}

	void OnBecameInvisible() {
		EstaInvisible = true;
		rb2d.velocity = new Vector3 (0f, 0f, 0f);
	}

}
