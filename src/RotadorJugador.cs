/*
 * While the Player is inside this trigger, the PlayerController found at Start is rotated with
 * rotacionZ and rotacionW. Leaving the trigger passes 0, 0.
 */
using UnityEngine;

public class RotadorJugador : MonoBehaviour {
	public float rotacionZ;
	public float rotacionW;
	private Quaternion m_OriginalRotation;
	private Vector3 m_FollowAngles;
	private PlayerController player;

	void Start () {
		player = FindObjectOfType (typeof(PlayerController)) as PlayerController;
	}
	void OnTriggerEnter2D(Collider2D col){
		if (col.gameObject.tag == "Player") {
			player.RotarPersonaje (rotacionZ, rotacionW);
		}
	}
	void OnTriggerExit2D(Collider2D col){
		if (col.gameObject.tag == "Player") {
			player.RotarPersonaje (0, 0);
		}
	}
}
