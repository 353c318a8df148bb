using UnityEngine;

public class ControlEnemigoEffecto : MonoBehaviour {

	Rigidbody2D rb2d;
	Animator anim;
	public GameObject Biblia;
	GameObject player;
	public GameObject particulas;
	public GameObject EfectoAtacado;
	public int Accion;

	public float EnergiaGanable = 100f;
	public float Daño = 15f;
	public float YOffset = 0.3f;
	
	// Use this for initialization
	void Start () {
		
		// Needs an object tagged Player when the scene starts; it is used every frame to face the
		// hero.
		player = GameObject.FindWithTag ("Player");
		
		rb2d = GetComponent<Rigidbody2D> ();
		anim = GetComponent<Animator> ();
		
	}
	
	// Update is called once per frame
	void Update () {
		//girar de acuerdo al player
		if (transform.position.x < player.transform.position.x) {
			// When the x positions are equal the flip is left as it was.
			GetComponent<SpriteRenderer>().flipX = false;
		}else if (transform.position.x > player.transform.position.x) {
			GetComponent<SpriteRenderer>().flipX = true;
		}
		
		
		
	}
	
	/// <summary>
	/// The Muerto flag keeps a second hit in the 0.2 s before destruction from running the death
	/// sequence again.
	/// </summary>
	void OnCollisionEnter2D(Collision2D obj){
		
		if (obj.transform.tag == "Pelota" && anim.GetBool ("Muerto") == false) {
			obj.gameObject.SendMessage ("EnemyJump");
			Instantiate (EfectoAtacado,transform.position,Quaternion.identity);
			Destroy (obj.gameObject,0.02f);
			anim.SetBool ("Muerto",true);
			Invoke ("Invocador",0.19f);
			// Destroyed at 0.2 s, just after the drop at 0.19 s.
			Destroy (this.gameObject,0.2f);
		}
		
	}
	/*
	 * Si el player toca al enemigo por arriba o con el ataque especial o cateado activo, morira
	 * mediante un effecto e invocara un onjeto.
	 * 
	 * Si el player toca al enemigo y le toca por delante de este último, el player recibira dano y un knockback
	 * 
	 */
	 
	void OnTriggerEnter2D(Collider2D col) {
		
		
		if (col.gameObject.tag == "Player" && anim.GetBool ("Muerto") == false) {
			//Si toca al objeto por arriba entonces el enemigo se matara
			if (transform.position.y + YOffset < col.transform.position.y && PlayerController.instance.movement == true && PlayerController.instance.PioneroMuerto == false && PlayerController.instance.anim.GetBool("AtaqueEspecial") == false && PlayerController.instance.Recuperandose == false && PlayerController.instance.estados == 1) {
				col.SendMessage ("EnemyJump");
				Instantiate (EfectoAtacado,transform.position,Quaternion.identity);
				Invoke ("Invocador",0.19f);
				anim.SetBool ("Muerto",true);
				Destroy (this.gameObject,0.2f);
			}else if (PlayerController.instance.estados == 2) {
					Invoke ("Invocador",0.19f);
					anim.SetBool ("Muerto",true);
					Destroy (this.gameObject,0.2f);
			}else if (PlayerController.instance.anim.GetBool ("AtaqueEspecial")) {
				col.SendMessage ("EnemyJump");
				Instantiate (EfectoAtacado,transform.position,Quaternion.identity);
				Invoke ("Invocador",0.19f);
				anim.SetBool ("Muerto",true);
				Destroy (this.gameObject,0.2f);
			}else if(PlayerController.instance.anim.GetBool ("LeyendoBiblia")){
				
			}
		}
	}

	/// <summary>
	/// Runs every physics step while touching, so damage repeats unless Recuperandose or the other
	/// conditions stop it.
	/// </summary>
	void OnTriggerStay2D(Collider2D col) {
		
		//Si toca al objeto por delante entonces player recibira un knockback y posiblemente un dano
		
		if (col.transform.tag == "Player") {
			if (transform.position.y + YOffset > col.transform.position.y && PlayerController.instance.anim.GetBool("AtaqueEspecial") == false && PlayerController.instance.anim.GetBool("LeyendoBiblia") == false && PlayerController.instance.movement == true && PlayerController.instance.PioneroMuerto == false && PlayerController.instance.Recuperandose == false && PlayerController.instance.estados == 1 ) {
				col.SendMessage ("EnemyKnockBack", transform.position.x);
				col.SendMessage ("DañoRecibido", Daño);
			}
			


		}
	}

	void Invocador(){
		Instantiate (Biblia,transform.position,Quaternion.identity);	
		Instantiate (particulas,transform.position,Quaternion.identity);	
		SaveManager.instance.AumentadorDeAcciones (Accion);
	}

	void Caida(){
		GetComponent<Collider2D>().isTrigger = true;
		rb2d.isKinematic = false;
	}

}
