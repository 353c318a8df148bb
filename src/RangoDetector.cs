/*
 * At Start, sets this object's CircleCollider2D radius to Rango.
 */
using UnityEngine;

public class RangoDetector : MonoBehaviour {
	public CircleCollider2D Detector;
	public float Rango;
	void Start () {
		Detector = GetComponent<CircleCollider2D> ();
		AplicarRango ();
	}
	void AplicarRango(){
		Detector.radius = Rango;
	}
}
