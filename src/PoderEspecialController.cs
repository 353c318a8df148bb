/*
 * Pickup: a live Player touching the trigger spawns Destruido, sets the player's estados to 2,
 * starts SuperPionero, and destroys the parent object.
 */
using UnityEngine;

public class PoderEspecialController : MonoBehaviour {
	public GameObject Destruido;

	void OnTriggerEnter2D(Collider2D col){
		if(col.gameObject.tag == "Player" && !PlayerController.instance.PioneroMuerto){
			Instantiate(Destruido, transform.position, Quaternion.identity);
			PlayerController.instance.estados = 2;
			// The coroutine runs on the player because Unity stops coroutines on destroyed
			// objects, and the parent is destroyed next.
			PlayerController.instance.StartCoroutine (PlayerController.instance.SuperPionero ());
			Destroy (transform.parent.gameObject);
		}
	}
}
