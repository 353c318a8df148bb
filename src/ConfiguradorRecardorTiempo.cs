using UnityEngine;

//Se encarga de configurar el sprite de los recargadores dependiendo del valor guardado

public class ConfiguradorRecardorTiempo : MonoBehaviour {

	public Sprite [] variables; //lista con los sprites de los recargadores
	public float tiempo;

	// Use this for initialization
	void Start () {
		// Only 15, 30, 45 and 60 change the sprite; any other saved value keeps the prefab's
		// sprite.
		tiempo = SaveManager.instance.state.RecargadoresTiempo; // cargamos el tiempo del save file

		//comparamos el tiempo del recargador con el del save file
		if (tiempo == 15) {
			GetComponent<SpriteRenderer> ().sprite = variables [0]; 
		} else if (tiempo == 30) {
			GetComponent<SpriteRenderer> ().sprite = variables [1];
		} else if (tiempo == 45) {
			GetComponent<SpriteRenderer> ().sprite = variables [2];
		} else if (tiempo == 60) {
			GetComponent<SpriteRenderer> ().sprite = variables [3];
		}

	}
}
