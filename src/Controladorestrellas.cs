/*
 * Reads the star count from CanvasScript in Awake, then in Start sets the matching Estrella1–3
 * Animator bool; zero or any other value sets none. sonido plays the star sound.
 */
using UnityEngine;

public class Controladorestrellas : MonoBehaviour {

	Animator anim;
	public int Estrellas;

	void Awake () {
		anim = GetComponent<Animator> ();
		Estrellas = CanvasScript.instance.PuntosParaEstrellaDeVictoria;
	}
		
	void Start () {
	if (Estrellas == 3) {
			anim.SetBool ("Estrella3", true);
		} else if (Estrellas == 2) {
			anim.SetBool ("Estrella2", true);
		} else if (Estrellas == 1) {
			anim.SetBool ("Estrella1", true);
		}else if (Estrellas == 0) {

		}
		
	}

public void sonido(){
		AudioManager.instance.SonidoEstrellaVictoria ();
	}

}
