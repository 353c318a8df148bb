/*
 * Every frame, shows one of two image-and-text sets and toggles the attached Button by whether a
 * saved flag matches valor.
 */
using UnityEngine;
using UnityEngine.UI;

public class BotonComprarMoreno : MonoBehaviour {
	public Image Image;
	public Image Image2;

	public GameObject texto;
	public GameObject texto2;
	public GameObject texto3;

	public bool valor = true;




	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		// Polling the flag each frame keeps the view in step with save changes without any event;
		// with valor true, a true flag means locked.
		if (SaveManager.instance.state.NegritoComprado == valor) {
			Levellocked ();
		} else {
			Levelunlocked ();
		}

	}

	void Levellocked()
	{
		GetComponent <Button> ().interactable = false;

		Image.enabled = true;
		texto.SetActive(true);

		Image2. enabled = false;
		texto2.SetActive (false);
		texto3.SetActive (false);

	}

	void Levelunlocked()
	{
		Image.enabled = false;
		texto.SetActive(false);

		Image2. enabled = true;
		texto2.SetActive (true);
		texto3.SetActive (true);

		GetComponent <Button> ().interactable = true;
	}
}
