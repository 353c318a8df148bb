/*
 * Keeps the game's persistent SaveState and stores it as a serialized string under the PlayerPrefs
 * key "save". Awake keeps the object alive across scenes, publishes it as instance and loads the
 * state. Almost every public method changes one part of state and then calls Save at once, so each
 * change is written immediately. Many methods also send Unity Analytics events or Social
 * leaderboard and achievement reports. Other scripts read instance.state directly; the purchase
 * buttons, for example, poll it every frame.
 */
using UnityEngine;
using UnityEngine.SocialPlatforms;
using UnityEngine.Analytics;
using System.Collections.Generic;

public class SaveManager : MonoBehaviour {
	/// <summary>
	/// Stays null until a SaveManager's Awake runs. Scripts that read it in Update depend on that
	/// having happened.
	/// </summary>
	public static SaveManager instance { get; set; }
	public SaveState state;

	public int ADondeDeboir = 1;

	/// <summary>
	/// Load runs in Awake so state is filled before any Start or Update in the scene reads it.
	/// </summary>
	void Awake () {
		DontDestroyOnLoad(gameObject);

		instance = this;

		Load ();
	}

	public void Save(){
		// Serializes the whole state on every call; there is no partial update.
		PlayerPrefs.SetString ("save", Helper.Serialize<SaveState> (state));
	}
	/// <summary>
	/// On first run, no key exists, so a fresh SaveState is created and saved at once. Every later
	/// launch then finds the key.
	/// </summary>
	public void Load() {
		if (PlayerPrefs.HasKey ("save")) {
			state = Helper.Deserialize<SaveState> (PlayerPrefs.GetString ("save"));
		} else {
			state = new SaveState ();
			Save ();
			Debug.Log ("No hay nada guardado, Crearas uno nuevo!");
		}
	}
	public void FuncionPaginaInstrucciones(int index){
		state.PosicionDeLaPaginaDeInstrucciones = index;
		Save ();
	}
	public void FuncionPaginaNiveles(int index){
		state.PosicionDeLaPaginaDeNiveles = index;
		Save ();
	}
	public void FuncionPrimeraVez(bool index){
		state.PrimeraVez = index;
		Save ();
	}

	/// <summary>
	/// Overwrites, rather than adds to, the star count stored for that level index.
	/// </summary>
	public void EstrellasDeNivel(int Nivel, int estrellas){
		state.EstrellasPorNiveles [Nivel] = estrellas;
		Save ();
	}
	public void PuntajeLevel(int puntaje){
		state.gold += puntaje;
		Save ();
	}
	public void SeleccionadorDePersonaje(int Personaje){
		state.PersonajeElegido = Personaje;
		Save ();
	}
	/// <summary>
	/// The purchase methods store whatever bool they receive. They send the same "CompraDePioneros"
	/// event with that character's key set to 1, even when the value is false.
	/// </summary>
	public void CompradorCatira (bool VerdaderoRecibido){
		state.CatiraComprado = VerdaderoRecibido;
		var eventData = new Dictionary<string, object> (){{ "Auri", 1 }};
		Analytics.CustomEvent ("CompraDePioneros", eventData);
		Save ();
	}
	public void CompradorNegrito (bool VerdaderoRecibido){
		state.NegritoComprado = VerdaderoRecibido;
		var eventData = new Dictionary<string, object> (){{ "Daniel", 1 }};
		Analytics.CustomEvent ("CompraDePioneros", eventData);
		Save ();
	}
	public void CompradorMorena (bool VerdaderoRecibido){
		state.MorenaComprado = VerdaderoRecibido;
		var eventData = new Dictionary<string, object> (){{ "Esther", 1 }};
		Analytics.CustomEvent ("CompraDePioneros", eventData);
		Save ();
	}
	/// <summary>
	/// Sets the character's level outright and subtracts costo from TotalEstrellas with no balance
	/// check, so the caller must decide whether the upgrade is affordable. Example: TotalEstrellas
	/// 10 and costo 4 leaves 6. Indices 0 to 3 each send their own level event; any other index
	/// sends none.
	/// </summary>
	public void AumentarNivelPersonaje(int personaje, int nivel, int costo){
		state.PersonajesYsuNiveles [personaje] = nivel;
		state.TotalEstrellas -= costo;
		if (personaje == 0) {
			var eventData = new Dictionary<string, object> (){{ "Nivel", nivel }};
			Analytics.CustomEvent ("NivelDeMaxi", eventData);
		}
		if (personaje == 1) {
			var eventData = new Dictionary<string, object> (){{ "Nivel", nivel }};
			Analytics.CustomEvent ("NivelDeDaniel", eventData);
		}
		if (personaje == 2) {
			var eventData = new Dictionary<string, object> (){{ "Nivel", nivel }};
			Analytics.CustomEvent ("NivelDeAuri", eventData);
		}
		if (personaje == 3) {
			var eventData = new Dictionary<string, object> (){{ "Nivel", nivel }};
			Analytics.CustomEvent ("NivelDeEsther", eventData);
		}
		Save ();
	}
	public void ActualizarVida(int personaje, float Dato){
		state.Vida [personaje] = Dato;
		Save ();
	}
	/// <summary>
	/// The value is stored in DuracionPoder, not in a field named after range.
	/// </summary>
	public void ActualizarRango(int personaje, float Dato){
		state.DuracionPoder [personaje] = Dato;
		Save ();
	}
	/// <summary>
	/// The store upgrades replace the stored value with Dato rather than adding to it, and deduct
	/// costo from gold. Example: gold 500 and costo 200 leaves 300.
	/// </summary>
	public void AumentarRecargadorVida(int costo, float Dato){
		state.RecargadoresVida = Dato;
		state.gold -= costo;
		var eventData = new Dictionary<string, object> (){{ "RecargadorDeVida", Dato }};
		Analytics.CustomEvent ("ComprasEInteraccionesTienda", eventData);
		Save ();
	}
	public void AumentarRecargadorTiempo(int costo, float Dato){
		state.RecargadoresTiempo = Dato;
		state.gold -= costo;
		var eventData = new Dictionary<string, object> (){{ "RecargadorDeTiempo", Dato }};
		Analytics.CustomEvent ("ComprasEInteraccionesTienda", eventData);
		Save ();
	}
	public void AumentarRecargadorMuniciones(int costo, int Dato){
		state.RecargadoresMuniciones = Dato;
		state.gold -= costo;
		var eventData = new Dictionary<string, object> (){{ "RecargadorDeMuniciones", Dato }};
		Analytics.CustomEvent ("ComprasEInteraccionesTienda", eventData);
		Save ();
	}
	public void AumentarMunicionesIniciales(int costo, int Dato){
		state.MunicionesIniciales = Dato;
		state.gold -= costo;
		var eventData = new Dictionary<string, object> (){{ "MunicionesIniciales", Dato }};
		Analytics.CustomEvent ("ComprasEInteraccionesTienda", eventData);
		Save ();
	}
	public void AumentarTiempoInicial(int costo, float Dato){
		state.Tiempo = Dato;
		state.gold -= costo;
		var eventData = new Dictionary<string, object> (){{ "MejoraTiempoInicial", Dato }};
		Analytics.CustomEvent ("ComprasEInteraccionesTienda", eventData);
		Save ();
	}
	/// <summary>
	/// Converts gold into spendable stars: Dato is added to TotalEstrellas and costo is taken from
	/// gold.
	/// </summary>
	public void ComprarPaqueteEstrellas(int costo, int Dato){
		state.TotalEstrellas += Dato;
		state.gold -= costo;
		var eventData = new Dictionary<string, object> (){{"PaqueteEstrellas", Dato}};
		Analytics.CustomEvent ("ComprasEInteraccionesTienda", eventData);
		Save ();
	}
	public void AumentadorDeBiblias(int Aumento){
		state.gold += Aumento;
		Save ();
	}
	public void AumentadorDeEstrellasPorPublicidad(int Aumento){
		state.TotalEstrellas += Aumento;
		Save ();
	}
	/// <summary>
	/// Increments the per-action counter at index Accion.
	/// </summary>
	public void AumentadorDeAcciones(int Accion){
		state.CantidadDeAccionesRealizadas [Accion]++;
		Save ();
	}
	/// <summary>
	/// Only removes the stored key; the in-memory state is untouched. Any later Save writes it
	/// back, and only a Load with the key absent starts fresh.
	/// </summary>
	public void ResetSave(){
		PlayerPrefs.DeleteKey ("save");
	}
	public void funcionMusica(){
		if (state.SinMusica == false) {
			state.SinMusica = true;
		} else {
			state.SinMusica = false;
		}
		Save ();
	}
	public void funcionSonido(){
		if (state.SinSonido == false) {
			state.SinSonido = true;
		} else {
			state.SinSonido = false;
		}
		Save ();
	}
	/// <summary>
	/// Advances only when index equals the current completedLevel, so replaying an earlier level
	/// changes nothing. Example: completedLevel 3 and index 3 reports 3, becomes 4 and saves; index
	/// 2 does nothing, not even a save.
	/// </summary>
	public void completeLevel(int index){
		if (state.completedLevel == index) {
			state.completedLevel++;
			Social.ReportScore (index, "LEADERBOARD_ID_NIVELES", sucess => {});
			Save ();
		}
	}
	/// <summary>
	/// Stars are added to both totals. EstrellasObtenidas only grows and feeds the leaderboard,
	/// while TotalEstrellas is also spent by AumentarNivelPersonaje.
	/// </summary>
	public void AumentadorDeEstrellas(int estrellas){
		state.EstrellasObtenidas += estrellas;
		state.TotalEstrellas += estrellas;
		Social.ReportScore(state.EstrellasObtenidas, "LEADERBOARD_ID_ESTRELLAS", sucess => {});
		Save ();
	}
	/// <summary>
	/// Accion 0 to 11 selects one counter, and each counter stops at a threshold. At threshold
	/// minus one, the achievement is reported at 100, the counter reaches the threshold and a gold
	/// medal is awarded. Below that, it just increments; at or above the threshold, nothing
	/// changes. Example: NiñosPredicados 28 becomes 29 with no report, 29 becomes 30 with report
	/// and medal, and 30 stays 30. Save runs even for an unknown Accion.
	/// </summary>
	public void AumentadorDePuntosIndividuales(int Accion){
		if (Accion == 0) {
			if (state.NiñosPredicados == 29) {
				Social.ReportProgress ("ACHIEVEMENT_ID_NINOS_PREDICADOS", 100.0, sucess => {});
				state.NiñosPredicados += 1;
				AumentadorDeMedallasDeOro();
			} else if (state.NiñosPredicados < 29) {
				state.NiñosPredicados += 1;
			}
		} else if (Accion == 1) {
			if (state.NiñosAyudados == 29) {
				Social.ReportProgress ("ACHIEVEMENT_ID_NINOS_AYUDADOS", 100.0, sucess => {});
				state.NiñosAyudados += 1;
				AumentadorDeMedallasDeOro();
			} else if (state.NiñosAyudados < 29) {
				state.NiñosAyudados += 1;
			}
		} else if (Accion == 2) {
			if (state.PlantasRegadas == 29) {
				Social.ReportProgress ("ACHIEVEMENT_ID_PLANTAS_REGADAS", 100.0, sucess => {});
				state.PlantasRegadas += 1;
				AumentadorDeMedallasDeOro();
			} else if (state.PlantasRegadas < 29) {
				state.PlantasRegadas += 1;
			}
		} else if (Accion == 3) {
			if (state.PlantasSembradas == 29) {
				Social.ReportProgress ("ACHIEVEMENT_ID_PLANTAS_SEMBRADAS", 100.0, sucess => {});
				state.PlantasSembradas += 1;
				AumentadorDeMedallasDeOro();
			} else if (state.PlantasSembradas < 29) {
				state.PlantasSembradas += 1;
			}
		} else if (Accion == 4) {
			if (state.BanderasCristianasSubidas == 29) {
				Social.ReportProgress ("ACHIEVEMENT_ID_BANDERAS_CRISTIANAS", 100.0, sucess => {});
				state.BanderasCristianasSubidas += 1;
				AumentadorDeMedallasDeOro();
			} else if (state.BanderasCristianasSubidas < 29) {
				state.BanderasCristianasSubidas += 1;
			}
		} else if (Accion == 5) {
			if (state.BanderasNacionalesSubidas == 29) {
				Social.ReportProgress ("ACHIEVEMENT_ID_BANDERAS_NACIONALES", 100.0, sucess => {});
				state.BanderasNacionalesSubidas += 1;
				AumentadorDeMedallasDeOro();
			} else if (state.BanderasNacionalesSubidas < 29) {
				state.BanderasNacionalesSubidas += 1;
			}
		} else if (Accion == 6) {
			if (state.FogatasApagadas == 29) {
				Social.ReportProgress ("ACHIEVEMENT_ID_FOGATAS_APAGADAS", 100.0, sucess => {});
				state.FogatasApagadas += 1;
				AumentadorDeMedallasDeOro();
			} else if (state.FogatasApagadas < 29) {
				state.FogatasApagadas += 1;
			}
		} else if (Accion == 7) {
			if (state.FogatasRealizadas == 29) {
				Social.ReportProgress ("ACHIEVEMENT_ID_FOGATAS_REALIZADAS", 100.0, sucess => {});
				state.FogatasRealizadas += 1;
				AumentadorDeMedallasDeOro();
			} else if (state.FogatasRealizadas < 29) {
				state.FogatasRealizadas += 1;
			}
		} else if (Accion == 8) {
			if (state.SemaforoRealizado == 29) {
				Social.ReportProgress ("ACHIEVEMENT_ID_SEMAFORO", 100.0, sucess => {});
				state.SemaforoRealizado += 1;
				AumentadorDeMedallasDeOro();
			} else if (state.SemaforoRealizado < 29) {
				state.SemaforoRealizado += 1;
			}
		} else if (Accion == 9) {
			// This counter's threshold is 100, not 30.
			if (state.MaldadVencida == 99) {
				Social.ReportProgress ("ACHIEVEMENT_ID_MALDAD_VENCIDA", 100.0, sucess => {});
				state.MaldadVencida += 1;
				AumentadorDeMedallasDeOro();
			} else if (state.MaldadVencida < 99) {
				state.MaldadVencida += 1;
			}
		} else if (Accion == 10) {
			// This counter's threshold is 1000.
			if (state.EnemigosVencidos == 999) {
				Social.ReportProgress ("ACHIEVEMENT_ID_ENEMIGOS_VENCIDOS", 100.0, sucess => {});
				state.EnemigosVencidos += 1;
				AumentadorDeMedallasDeOro();
			} else if (state.EnemigosVencidos < 999) {
				state.EnemigosVencidos += 1;
			}
		} else if (Accion == 11) {
			if (state.SogasUnidas == 29) {
				Social.ReportProgress ("ACHIEVEMENT_ID_SOGAS_UNIDAS", 100.0, sucess => {});
				state.SogasUnidas += 1;
				AumentadorDeMedallasDeOro();
			} else if (state.SogasUnidas < 29) {
				state.SogasUnidas += 1;
			}
		}
		Save ();
	}
	/// <summary>
	/// Medals are capped at 17. The leaderboard receives the count from before the increment: 5 is
	/// reported, then becomes 6. At 17, only Save runs.
	/// </summary>
	public void AumentadorDeMedallasDeOro(){
		if(state.MedallasDeOro == 17){
		}else if(state.MedallasDeOro < 17){
			Social.ReportScore(state.MedallasDeOro, "LEADERBOARD_ID_MEDALLAS", sucess => {});
			state.MedallasDeOro += 1;
		}
		Save ();
	}
	/// <summary>
	/// Re-sends every achievement whose counter sits exactly at its final value, then re-reports
	/// the three leaderboards. Because AumentadorDePuntosIndividuales stops each counter at that
	/// value, the equality checks match every completed one. State is not changed and nothing is
	/// saved.
	/// </summary>
	public void	FuncionVerificadorDeDatos(){
		if(state.NiñosPredicados == 30){
			Social.ReportProgress ("ACHIEVEMENT_ID_NINOS_PREDICADOS", 100.0, sucess => {});
		}
		if(state.NiñosAyudados == 30){
			Social.ReportProgress ("ACHIEVEMENT_ID_NINOS_AYUDADOS", 100.0, sucess => {});
		}
		if(state.PlantasRegadas == 30){
			Social.ReportProgress ("ACHIEVEMENT_ID_PLANTAS_REGADAS", 100.0, sucess => {});
		}
		if(state.PlantasSembradas == 30){
			Social.ReportProgress ("ACHIEVEMENT_ID_PLANTAS_SEMBRADAS", 100.0, sucess => {});
		}
		if(state.BanderasCristianasSubidas == 30){
			Social.ReportProgress ("ACHIEVEMENT_ID_BANDERAS_CRISTIANAS", 100.0, sucess => {});
		}
		if(state.BanderasNacionalesSubidas == 30){
			Social.ReportProgress ("ACHIEVEMENT_ID_BANDERAS_NACIONALES", 100.0, sucess => {});
		}
		if(state.FogatasApagadas == 30){
			Social.ReportProgress ("ACHIEVEMENT_ID_FOGATAS_APAGADAS", 100.0, sucess => {});
		}
		if(state.FogatasRealizadas == 30){
			Social.ReportProgress ("ACHIEVEMENT_ID_FOGATAS_REALIZADAS", 100.0, sucess => {});
		}
		if(state.SemaforoRealizado == 30){
			Social.ReportProgress ("ACHIEVEMENT_ID_SEMAFORO", 100.0, sucess => {});
		}
		if(state.MaldadVencida == 100){
			Social.ReportProgress ("ACHIEVEMENT_ID_MALDAD_VENCIDA", 100.0, sucess => {});
		}
		if(state.EnemigosVencidos == 1000){
			Social.ReportProgress ("ACHIEVEMENT_ID_ENEMIGOS_VENCIDOS", 100.0, sucess => {});
		}
		if(state.SogasUnidas == 30){
			Social.ReportProgress ("ACHIEVEMENT_ID_SOGAS_UNIDAS", 100.0, sucess => {});
		}
		Social.ReportScore(state.MedallasDeOro, "LEADERBOARD_ID_MEDALLAS", sucess => {});
		Social.ReportScore(state.completedLevel, "LEADERBOARD_ID_NIVELES", sucess => {});
		Social.ReportScore(state.EstrellasObtenidas, "LEADERBOARD_ID_ESTRELLAS", sucess => {});
	}
	/// <summary>
	/// Toggles the vibration setting and vibrates once when vibration is switched back on.
	/// </summary>
	public void funcionVibracion(){
		if (state.SinVibracion == false) {
			state.SinVibracion = true;
		} else {
			state.SinVibracion = false;
			Handheld.Vibrate ();
		}
		Save ();
	}
	/// <summary>
	/// Counts prompts to rate the app; the reset method sets the count back to 0.
	/// </summary>
	public void FuncionIntentosDeValoracionDeApp(){
		state.IntentoParaValorarLaApp++;
		Save ();
	}
	public void FuncionResetearIntentosDeValoracionDeApp(){
		state.IntentoParaValorarLaApp = 0;
		Save ();
	}
	public void FuncionValoroLaApp(){
		state.ValoroLaApp = true;
		Save ();
	}
	/// <summary>
	/// Counter with its own reset below; nothing here reads it.
	/// </summary>
	public void FuncionIntentosIntercencial(){
		state.IntentoIntercencial++;
		Save ();
	}
	public void FuncionResetearIntentosIntercencial(){
		state.IntentoIntercencial = 0;
		Save ();
	}



	/// <summary>
	/// Deducts a fixed 300 gold with no balance check, so gold can go negative if the caller does
	/// not check first.
	/// </summary>
	public void FuncionRevivirPorBiblia(){
		state.gold -= 300;
		Save ();
	}
}
