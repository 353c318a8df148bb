using UnityEngine;

public class CaramelitoController : MonoBehaviour {

	public GameObject Destruido;
	public float VariableVida;


	// Use this for initialization

	void Start() {

		VariableVida = SaveManager.instance.state.RecargadoresVida; //al empezar juego el recargador de vida de caramelo sera igual al del save

	}

    void OnTriggerEnter2D (Collider2D col) {
	
		if (col.gameObject.tag == "Player") {
			if(PlayerController.instance.PioneroMuerto == false){
				Instantiate (Destruido,transform.position, Quaternion.identity);
				CanvasScript.instance.ActivadordeAnimacionBarraDeVida();
				// The amount is negated, so the health pickup heals through the same damage path;
				// a saved value of 50 sends -50.
				CanvasScript.instance.SendMessage ("TakeDamage", -VariableVida);
				// Destroys the parent, so this trigger must sit on a child of the pickup object;
				// the child goes with it.
				Destroy (transform.parent.gameObject); //destruira al padre y al hijo
			}

		}
	}
}
