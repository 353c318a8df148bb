using UnityEngine;

//Se encarga de configurar el sprite de los recargadores dependiendo del valor guardado

public class ConfiguradorRecardorPelota : MonoBehaviour {

	public Sprite [] variables;
	public int Pelotas;

	// Use this for initialization
	void Start () {
		// Saved ammo upgrade level picks the sprite; only 3 to 6 map to a sprite, any other value
		// keeps the prefab's sprite.
		Pelotas = SaveManager.instance.state.RecargadoresMuniciones;

		// The variables array needs at least four entries in ascending level order.
		if (Pelotas == 3) {
			GetComponent<SpriteRenderer> ().sprite = variables [0];
		} else if (Pelotas == 4) {
			GetComponent<SpriteRenderer> ().sprite = variables [1];
		} else if (Pelotas == 5) {
			GetComponent<SpriteRenderer> ().sprite = variables [2];
		} else if (Pelotas == 6) {
			GetComponent<SpriteRenderer> ().sprite = variables [3];
		}
	}

}
