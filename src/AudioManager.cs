using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Musica, efectos y sonidos del pionero. Se conserva entre escenas. Las opciones SinMusica y
/// SinSonido del save silencian sus fuentes.
/// </summary>
public class AudioManager : MonoBehaviour {
	public static AudioManager instance { get; set; }

	public AudioSource Musica;
	public AudioSource Efectos;
	public AudioSource AccionesJugador;

	public AudioClip MusicaMenu;
	public AudioClip MusicaNivel;
	public AudioClip VozMasculina;
	public AudioClip VozFemenina;
	public AudioClip Recarga;
	public AudioClip Burbuja;
	public AudioClip Suelo;
	public AudioClip EstrellaVictoria;
	public AudioClip Empujar;
	public AudioClip[] DañoAEnemigo;

	public float VolumenBajo = 0.2f;
	public int Escena;
	public bool MusicaActiva;
	public bool MusicaEspecial;

	void Awake () {
		DontDestroyOnLoad(gameObject);
		instance = this;
	}

	/// <summary>
	/// Las escenas menores a 6 son menus; desde la 6 son niveles.
	/// </summary>
	public void SeleccionDeMusica(){
		Escena = SceneManager.GetSceneAt (0).buildIndex;
		Musica.clip = Escena < 6 ? MusicaMenu : MusicaNivel;
		Musica.loop = true;
	}

	public void SuicheMusica(){
		if (Musica.isPlaying) {
			Musica.Pause ();
			MusicaActiva = false;
		} else {
			Musica.Play ();
			MusicaActiva = true;
		}
	}

	public void DetenerMusica(){
		Musica.Stop ();
		MusicaActiva = false;
	}

	public void VerificarMusica(){
		Musica.mute = SaveManager.instance.state.SinMusica;
	}

	public void VerificarSonido(){
		Efectos.mute = SaveManager.instance.state.SinSonido;
		AccionesJugador.mute = SaveManager.instance.state.SinSonido;
	}

	public void OpcionesMusica(){
		SaveManager.instance.funcionMusica ();
		VerificarMusica ();
	}

	public void OpcionesSonido(){
		SaveManager.instance.funcionSonido ();
		VerificarSonido ();
	}

	public void FuncionBajarVolumenAccionesJugador(bool bajar){
		AccionesJugador.volume = bajar ? VolumenBajo : 1f;
	}

	/// <summary>
	/// Maxi y Daniel (0 y 1) tienen voz masculina; Auri y Esther (2 y 3), femenina.
	/// </summary>
	public void FuncionGenero(){
		AccionesJugador.clip = SaveManager.instance.state.PersonajeElegido <= 1 ? VozMasculina : VozFemenina;
	}

	public void SonidoRecarga(){
		Reproducir (Recarga);
	}

	public void FuncionBotonBurbuja(){
		Reproducir (Burbuja);
	}

	public void ToqueSuelo(){
		Reproducir (Suelo);
	}

	public void SonidoEstrellaVictoria(){
		Reproducir (EstrellaVictoria);
	}

	public void FuncionDañoAEnemigo(int i){
		Reproducir (DañoAEnemigo [i]);
	}

	/// <summary>
	/// Empieza (true) o detiene (false) el sonido de empujar, que se repite.
	/// </summary>
	public void FuncionUnoDos(bool empujando){
		if (empujando) {
			AccionesJugador.clip = Empujar;
			AccionesJugador.loop = true;
			AccionesJugador.Play ();
		} else {
			AccionesJugador.loop = false;
			AccionesJugador.Stop ();
		}
	}

	void Reproducir(AudioClip clip){
		Efectos.clip = clip;
		Efectos.Play ();
	}
}
