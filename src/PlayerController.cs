using System.Collections;
using UnityEngine;

/// <summary>
/// El pionero, en los prefabs Jugador, JugadorMoreno, JugadorCatira y JugadorMorena (tag Player,
/// con Rigidbody2D, Animator, Collider2D y AudioSource). Recibe los mensajes del nivel.
/// </summary>
public class PlayerController : MonoBehaviour {
	public static PlayerController instance { get; set; }
	public Rigidbody2D rb2d;
	public Animator anim;
	AudioSource audioSource;

	public bool PioneroMuerto;
	public bool PioneroGanaste;
	public bool Recuperandose;
	public bool movement = true; //verdadero mientras el pionero puede actuar
	public int estados = 1; //1 normal, 2 super
	public int Municiones;
	public float Impulso;
	public float MaxImpulso;
	public bool DuplicadorDePuntos;
	public GameObject Bolsito;
	public bool HabraSonidoAlCaer;
	public bool grounded;

	public float VelocidadRebote = 10f;
	public float FuerzaKnockBack = 5f;
	public float TiempoRecuperacion = 1f;
	public float VelocidadEscalar = 3f;
	public float VelocidadZoom = 0.1f;
	public AudioClip SonidoInteractuar;

	bool escaleraSubida;
	bool escaleraBajada;

	void Awake () {
		instance = this;
		rb2d = GetComponent<Rigidbody2D> ();
		anim = GetComponent<Animator> ();
		audioSource = GetComponent<AudioSource> ();
		SaveState state = SaveManager.instance.state;
		Municiones = state.MunicionesIniciales;
		MaxImpulso = state.Energia [state.PersonajeElegido];
		Impulso = MaxImpulso;
	}

	//Mensajes del nivel

	void EnemyJump(){
		rb2d.velocity = new Vector2 (rb2d.velocity.x, VelocidadRebote);
		HabraSonidoAlCaer = true;
	}

	/// <summary>
	/// Empuja lejos del enemigo: hacia la derecha si el pionero esta a su derecha.
	/// </summary>
	void EnemyKnockBack(float enemigoX){
		float lado = transform.position.x < enemigoX ? -1f : 1f;
		rb2d.velocity = new Vector2 (lado * FuerzaKnockBack, FuerzaKnockBack / 2);
	}

	/// <summary>
	/// Mientras Recuperandose es verdadero los enemigos no hacen daño.
	/// </summary>
	void DañoRecibido(float daño){
		CanvasScript.instance.TakeDamage (daño);
		Recuperandose = true;
		Invoke ("FinRecuperacion", TiempoRecuperacion);
	}

	void FinRecuperacion(){
		Recuperandose = false;
	}

	void Imbestida(float energia){
		Impulso = Mathf.Clamp (Impulso + energia, 0, MaxImpulso);
		CanvasScript.instance.TakeEnergia (-energia);
	}

	void Derecha(){
		escaleraSubida = true;
	}

	void DerechaFalso(){
		escaleraSubida = false;
	}

	void Izquierda(){
		escaleraBajada = true;
	}

	void IzquierdaFalso(){
		escaleraBajada = false;
	}

	void DesactivadorKinematic(){
		rb2d.isKinematic = false;
	}

	void ActivadorYDesactivadorDeBotonesDeEscalar(){
		CanvasScript.instance.BotonArriba.SetActive (!CanvasScript.instance.BotonArriba.activeSelf);
		CanvasScript.instance.BotonAbajo.SetActive (!CanvasScript.instance.BotonAbajo.activeSelf);
	}

	//Llamadas

	public void DerechaEscalar(){
		if (escaleraSubida) {
			rb2d.velocity = new Vector2 (rb2d.velocity.x, VelocidadEscalar);
		}
	}

	public void IzquierdaEscalar(){
		if (escaleraBajada) {
			rb2d.velocity = new Vector2 (rb2d.velocity.x, -VelocidadEscalar);
		}
	}

	public void ActivadorDeCoroutine(bool acercar, int valor){
		StartCoroutine (Zoom (acercar, valor));
	}

	/// <summary>
	/// Acercar baja el orthographicSize de la camara hasta valor; alejar lo sube.
	/// </summary>
	IEnumerator Zoom(bool acercar, int valor){
		Camera camara = GameObject.FindWithTag ("MainCamera").GetComponent<Camera> ();
		while (acercar ? camara.orthographicSize > valor : camara.orthographicSize < valor) {
			camara.orthographicSize = acercar ? Mathf.Clamp (camara.orthographicSize - VelocidadZoom, valor, camara.orthographicSize) : Mathf.Clamp (camara.orthographicSize + VelocidadZoom, camara.orthographicSize, valor);
			yield return null;
		}
	}

	public void RotarPersonaje(float z, float w){
		transform.rotation = new Quaternion (0, 0, z, w);
	}

	/// <summary>
	/// PoderEspecialController pone estados en 2; vuelve a 1 pasada la duracion guardada.
	/// </summary>
	public IEnumerator SuperPionero(){
		SaveState state = SaveManager.instance.state;
		yield return new WaitForSeconds (state.DuracionPoder [state.PersonajeElegido]);
		estados = 1;
	}

	/// <summary>
	/// Termina el juego. CanvasScript.FuncionOtraOportunidad deshace lo que hace la muerte.
	/// </summary>
	public void FuncionGanadorOPerdedor(){
		movement = false;
		rb2d.velocity = Vector3.zero;
		if (PioneroMuerto) {
			anim.SetBool ("Muerto", true);
			CanvasScript.instance.BotonAtaque.SetActive (false);
			CanvasScript.instance.BotonAtaque2.SetActive (false);
			CanvasScript.instance.BotonAtaque3.SetActive (false);
			GameObject.FindWithTag ("MainCamera").GetComponent<CamaraPionero> ().enabled = false;
			AudioManager.instance.SuicheMusica ();
		}
		if (PioneroGanaste) {
			anim.SetBool ("Ganaste", true);
		}
	}

	public void FuncionRevivir(){
		PioneroMuerto = false;
		anim.SetBool ("Muerto", false);
		movement = true;
	}

	/// <summary>
	/// PasadordeNiveles llama a CanvasScript.FuncionVictoria 4 s despues; esta lee el puntaje
	/// guardado aqui.
	/// </summary>
	public void FuncionAnimarGanar(){
		PioneroGanaste = true;
		FuncionGanadorOPerdedor ();
		if (DuplicadorDePuntos) {
			CanvasScript.instance.puntajeGanado *= 2;
		}
		CanvasScript.instance.GuardarPuntaje ("Puntaje_Actual", CanvasScript.instance.puntajeGanado);
		CanvasScript.instance.calcularestrellas ();
	}

	public void FuncionesMuniciones(){
		CanvasScript.instance.UpdateMunicionesText ();
	}

	/// <summary>
	/// El bolsito se ve mientras haya algo en el inventario.
	/// </summary>
	public void funcionBolsito(){
		Bolsito.SetActive (InventarioManager.instance.inventario.Count > 0);
	}

	public void agarrar(){
		anim.SetBool ("Agarrar", true);
		Invoke ("FinAgarrar", 0.3f);
	}

	void FinAgarrar(){
		anim.SetBool ("Agarrar", false);
		funcionBolsito ();
	}

	public void SonidoDeInteractuar(){
		if (!SaveManager.instance.state.SinSonido) {
			audioSource.clip = SonidoInteractuar;
			audioSource.Play ();
		}
	}
}
