using UnityEngine;

/// <summary>
/// Nivel elegido, contado desde 0, y su texto. Se conserva entre escenas.
/// </summary>
public class Manager : MonoBehaviour {
	public static Manager Instance { get; set; }
	public int currentLevel;
	public string IndicadorLevel;

	void Awake () {
		DontDestroyOnLoad(gameObject);
		Instance = this;
	}
}
