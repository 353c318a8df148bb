/// <summary>
/// Todo lo que se guarda del juego. Helper lo serializa a XML, por eso todos los campos son
/// publicos. Los valores iniciales son la partida con la que empieza un juego nuevo.
/// Arreglos por personaje: 0 Maxi, 1 Daniel, 2 Auri, 3 Esther.
/// </summary>
[System.Serializable]
public class SaveState
{
	public int PersonajeElegido;
	public int gold;
	public int TotalEstrellas;
	public int EstrellasObtenidas;
	public int completedLevel;
	public int RecargadoresMuniciones = 3;
	public int MunicionesIniciales = 3;
	public int PosicionDeLaPaginaDeInstrucciones;
	public int PosicionDeLaPaginaDeNiveles;
	public int IntentoParaValorarLaApp;
	public int IntentoIntercencial;
	public int MedallasDeOro;

	//contadores de AumentadorDePuntosIndividuales
	public int NiñosPredicados;
	public int NiñosAyudados;
	public int PlantasRegadas;
	public int PlantasSembradas;
	public int BanderasCristianasSubidas;
	public int BanderasNacionalesSubidas;
	public int FogatasApagadas;
	public int FogatasRealizadas;
	public int SemaforoRealizado;
	public int MaldadVencida;
	public int EnemigosVencidos;
	public int SogasUnidas;

	public float Tiempo = 120f; //tiempo inicial del nivel en segundos
	public float RecargadoresVida = 50f;
	public float RecargadoresTiempo = 15f;

	public bool PrimeraVez = true;
	public bool CatiraComprado;
	public bool NegritoComprado;
	public bool MorenaComprado;
	public bool SinMusica;
	public bool SinSonido;
	public bool SinVibracion;
	public bool ValoroLaApp;

	public float[] Vida = { 100f, 100f, 100f, 100f };
	public float[] Energia = { 100f, 100f, 100f, 100f };
	public float[] DuracionPoder = { 10f, 10f, 10f, 10f }; //segundos del poder especial
	public int[] PersonajesYsuNiveles = new int[4];
	public int[] EstrellasPorNiveles = new int[14]; //niveles 0 a 13, escenas 6 a 19
	public int[] CantidadDeAccionesRealizadas = new int[12];
}
