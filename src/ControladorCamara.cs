using UnityEngine;

//Se encarga de mover la camara
public class ControladorCamara : MonoBehaviour {

	public int acercamientodeseado;
	public int AlejamientoDeseado;


	/*
	 * Al entrar y salir de una zona se llamara una corrutina en el player, con valores designados a acercarse y alejarse de ella.
	 */

	void OnTriggerEnter2D(Collider2D col){
		// Zooms in on entry and out on exit, but only while the hero is alive, so a death inside
		// the zone leaves the last zoom as it was.
		if (col.gameObject.tag == "Trigger") {
			if(PlayerController.instance.PioneroMuerto == false)
			{
			// true means zoom in toward acercamientodeseado; false uses AlejamientoDeseado.
			PlayerController.instance.ActivadorDeCoroutine(true,acercamientodeseado);
			}
		}
	}

	void OnTriggerExit2D(Collider2D col){
		if (col.gameObject.tag == "Trigger") {
			if(PlayerController.instance.PioneroMuerto == false){
			PlayerController.instance.ActivadorDeCoroutine(false,AlejamientoDeseado);
			}
		}
	}
}
