using UnityEngine;

//Hara que cuando el pionero entre la camara se acerque y al salir se aleje
public class ControladorCamara2 : MonoBehaviour {


	private Camera camara2;
	private GameObject camara;
	private GameObject objetocamara;

	// Use this for initialization
	void Start () {
	
		// Needs an object tagged MainCamera that has a Camera component.
		camara = GameObject.FindWithTag ("MainCamera");
		camara2 = camara.GetComponent<Camera>();

	}
		

	/*
	 * Simplemente cambiara el campo de vision entre 80 y 100
	 */
		void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Player") {
			// Field of view only affects a perspective camera; inside the zone it is 80, outside
			// it is 100.
			camara2.fieldOfView = 80f;
		}
	}

	void OnTriggerExit2D(Collider2D col){
		if (col.gameObject.tag == "Player") {
			camara2.fieldOfView = 100f;
		}
	}


}
