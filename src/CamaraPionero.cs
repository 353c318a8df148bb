using UnityEngine;

/// <summary>
/// En la MainCamera: sigue al pionero en x e y. La muerte la desactiva y el revivir la activa.
/// </summary>
public class CamaraPionero : MonoBehaviour {

	void LateUpdate () {
		Vector3 pionero = PlayerController.instance.transform.position;
		transform.position = new Vector3 (pionero.x, pionero.y, transform.position.z);
	}
}
