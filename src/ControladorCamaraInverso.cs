using UnityEngine;

public class ControladorCamaraInverso : MonoBehaviour {
	
	public int acercamientodeseado;
	public int AlejamientoDeseado;

	/*
	 * Al entrar y salir de una zona se llamara una corrutina en el player, con valores designados a acercarse y alejarse de ella.
	 */

	void OnTriggerEnter2D(Collider2D col){
		// Same as ControladorCamara, except it does not check whether the hero is dead.
		if (col.gameObject.tag == "Trigger") {
			PlayerController.instance.ActivadorDeCoroutine(true,acercamientodeseado);
		}
	}

	void OnTriggerExit2D(Collider2D col){
		if (col.gameObject.tag == "Trigger") {
			PlayerController.instance.ActivadorDeCoroutine(false,AlejamientoDeseado);
		}
	}
}
