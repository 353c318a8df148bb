using UnityEngine;

/// <summary>
/// Guarda los identificadores de publicidad que CanvasScript entrega a MobileAds y Advertisement.
/// Se conserva entre escenas.
/// </summary>
public class GameManager : MonoBehaviour {
	public static GameManager instance { get; set; }
	public string appId;
	public string gameID;

	void Awake () {
		DontDestroyOnLoad(gameObject);
		instance = this;
	}
}
