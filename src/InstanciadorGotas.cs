using UnityEngine;

/// <summary>
/// Va en el objeto con tag InstanciadorDeGotas de las escenas 10 y 16; crea la lluvia.
/// </summary>
public class InstanciadorGotas : MonoBehaviour {
	public GameObject Lluvia;

	public void Instanciar(){
		Instantiate (Lluvia, transform.position, Quaternion.identity);
	}
}
