/*
 * Every frame, this button's look and clickability follow SaveManager's CatiraComprado flag. When
 * the flag equals valor, the button is disabled and shows Image and texto. Otherwise it is enabled
 * and shows Image2, texto2 and texto3.
 */
using UnityEngine;
using UnityEngine.UI;

public class BotonCompraNiña : MonoBehaviour {
	public Image Image;
	public Image Image2;
	public GameObject texto;
	public GameObject texto2;
	public GameObject texto3;
	public bool valor = true;
	void Start () {
	
	}

	void Update () {
		// With the default valor of true, a saved CatiraComprado of true takes the locked branch.
		if (SaveManager.instance.state.CatiraComprado == valor) {
			Levellocked();
		} else {
			Levelunlocked();
		}
	}
	void Levellocked() {
		GetComponent<Button> ().interactable = false;
		Image.enabled = true;
		texto.SetActive (true);
		Image2.enabled = false;
		texto2.SetActive (false);
		texto3.SetActive (false);
	}
	void Levelunlocked() {
		Image.enabled = false;
		texto.SetActive (false);
		Image2.enabled = true;
		texto2.SetActive (true);
		texto3.SetActive (true);
		GetComponent<Button>().interactable = true;
	}
}
