using UnityEngine;

//Se encarga de configurar el sprite de los recargadores dependiendo del valor guardado

public class ConfiguradorRecargadorCaramelito : MonoBehaviour {

	public Sprite [] variables; //lista con los sprites de los recargadores
	public float Vida;

	// Use this for initialization
	void Start () {
		// Only 50, 100, 150 and 200 change the sprite; any other saved value keeps the default
		// one.
		Vida = SaveManager.instance.state.RecargadoresVida; // cargamos la vida del save file

		//comparamos la vida del recargador con la del save file
		if (Vida == 50) {
			GetComponent<SpriteRenderer> ().sprite = variables [0]; 
		} else if (Vida == 100) {
			GetComponent<SpriteRenderer> ().sprite = variables [1];
		} else if (Vida == 150) {
			GetComponent<SpriteRenderer> ().sprite = variables [2];
		} else if (Vida == 200) {
			GetComponent<SpriteRenderer> ().sprite = variables [3];
		}

	}
}
