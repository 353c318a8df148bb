/*
 * Tests how SaveManager stores progress, shop purchases, counters, medals and options. Each test
 * starts from the clean engine that the Prueba base constructor sets up, calls SaveManager
 * methods, and then checks the state, PlayerPrefs, Analytics.sent and Social.reports. Several
 * tests add a second SaveManager component before asserting, so the values are checked after
 * another manager has loaded the stored save.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using Xunit;

// El guardado, la tienda, el progreso y las opciones (SaveManager).
public class SaveTests : Prueba
{
    static SaveManager Manager => SaveManager.instance;

    [Fact]
    public void PrimeraCargaGuardaElSaveYOtroSaveManagerLoLee()
    {
        // The base constructor's load has already written the save key, and that save contains a
        // Tiempo of 120.
        Assert.Contains("<Tiempo>120</Tiempo>", PlayerPrefs.GetString("save"));
        Manager.PuntajeLevel(250);
        Manager.EstrellasDeNivel(13, 3);

        // A new SaveManager is added so the asserts check what a fresh manager reads back, as the
        // test name states.
        new GameObject("SaveManager").AddComponent<SaveManager>();

        Assert.Equal(250, Save.gold);
        Assert.Equal(3, Save.EstrellasPorNiveles[13]);
        Assert.Equal(100f, Save.Vida[3]);
        Manager.ResetSave();
        Assert.False(PlayerPrefs.HasKey("save"));
    }

    [Fact]
    public void LaTiendaCobraEnOroOEstrellasYLoRegistra()
    {
        Save.gold = 500;
        Save.TotalEstrellas = 20;

        Manager.CompradorCatira(true);
        Manager.AumentarNivelPersonaje(1, 2, 15);
        Manager.AumentarRecargadorVida(100, 100);
        Manager.ComprarPaqueteEstrellas(100, 5);

        new GameObject("SaveManager").AddComponent<SaveManager>();
        Assert.True(Save.CatiraComprado);
        Assert.Equal(2, Save.PersonajesYsuNiveles[1]);
        Assert.Equal(100, Save.RecargadoresVida);
        // Together the four purchases take 200 gold (500 to 300) and 10 stars (20 to 10).
        Assert.Equal(300, Save.gold);
        Assert.Equal(10, Save.TotalEstrellas);
        // Assert.Equal compares the sequences, so both the event names and their order are
        // checked.
        Assert.Equal(new[] { "CompraDePioneros", "NivelDeDaniel", "ComprasEInteraccionesTienda", "ComprasEInteraccionesTienda" },
            Analytics.sent.Select(e => e.name));
        Assert.Equal(1, Analytics.sent[0].data["Auri"]);
    }

    [Theory]
    [InlineData(0, "NivelDeMaxi")]
    [InlineData(2, "NivelDeAuri")]
    [InlineData(3, "NivelDeEsther")]
    public void SubirDeNivelAvisaPorPersonaje(int personaje, string evento)
    {
        Manager.AumentarNivelPersonaje(personaje, 3, 0);

        // Single also fails if the character's event was sent more than once.
        Assert.Equal(3, Analytics.sent.Single(e => e.name == evento).data["Nivel"]);
    }

    [Fact]
    public void SoloElNivelQueTocaAvanzaElProgreso()
    {
        Manager.completeLevel(0);
        Manager.completeLevel(0);
        Manager.completeLevel(5);

        // Completing level 0 twice and then level 5 still leaves completedLevel at 1, with one
        // leaderboard report.
        Assert.Equal(1, Save.completedLevel);
        Assert.Single(Social.reports, r => r.id == "LEADERBOARD_ID_NIVELES");
    }

    [Theory]
    [InlineData(0, "NiñosPredicados", 30)]
    [InlineData(1, "NiñosAyudados", 30)]
    [InlineData(2, "PlantasRegadas", 30)]
    [InlineData(3, "PlantasSembradas", 30)]
    [InlineData(4, "BanderasCristianasSubidas", 30)]
    [InlineData(5, "BanderasNacionalesSubidas", 30)]
    [InlineData(6, "FogatasApagadas", 30)]
    [InlineData(7, "FogatasRealizadas", 30)]
    [InlineData(8, "SemaforoRealizado", 30)]
    [InlineData(9, "MaldadVencida", 100)]
    [InlineData(10, "EnemigosVencidos", 1000)]
    [InlineData(11, "SogasUnidas", 30)]
    public void CadaContadorParaEnSuMetaYDaUnaSolaMedalla(int accion, string contador, int meta)
    {
        // The loop runs meta + 1 times because the bound is inclusive, one call past the goal. For
        // example, a meta of 30 makes 31 calls, yet the counter must read 30.
        for (int i = 0; i <= meta; i++) Manager.AumentadorDePuntosIndividuales(accion);

        // Reflection reads the public field by name, so each contador string must match a
        // SaveState field exactly.
        Assert.Equal(meta, typeof(SaveState).GetField(contador).GetValue(Save));
        Assert.Equal(1, Save.MedallasDeOro);
        Assert.Single(Social.reports, r => r.id.StartsWith("ACHIEVEMENT_ID"));
    }

    [Fact]
    public void LasMedallasParanEn17YLosDatosSeReenvian()
    {
        Save.MedallasDeOro = 16;
        Manager.AumentadorDeMedallasDeOro();
        // The second call starts at the cap of 17 and must change nothing.
        Manager.AumentadorDeMedallasDeOro();
        Assert.Equal(17, Save.MedallasDeOro);
        Assert.Equal(new[] { ("LEADERBOARD_ID_MEDALLAS", 16.0) }, Social.reports);

        Save.SogasUnidas = 30;
        Social.reports.Clear();
        // With SogasUnidas already at its goal of 30, the resend reports that achievement first
        // and then the three leaderboards, in this order.
        Manager.FuncionVerificadorDeDatos();

        Assert.Equal(new[] { "ACHIEVEMENT_ID_SOGAS_UNIDAS", "LEADERBOARD_ID_MEDALLAS", "LEADERBOARD_ID_NIVELES", "LEADERBOARD_ID_ESTRELLAS" },
            Social.reports.Select(r => r.id));
    }

    [Fact]
    public void LasOpcionesYLosContadoresCambianYSeGuardan()
    {
        Manager.funcionVibracion();
        Assert.True(Save.SinVibracion);
        Assert.Equal(0, Handheld.vibrations);
        // The first toggle turned vibration off and did not vibrate, and this second toggle turns
        // it back on and vibrates once.
        Manager.funcionVibracion();
        Assert.False(Save.SinVibracion);
        Assert.Equal(1, Handheld.vibrations);
        Manager.funcionMusica();
        Manager.funcionSonido();
        Manager.FuncionIntentosDeValoracionDeApp();
        Manager.FuncionIntentosIntercencial();
        Manager.FuncionIntentosIntercencial();
        Manager.SeleccionadorDePersonaje(3);
        Manager.FuncionPaginaNiveles(2);

        new GameObject("SaveManager").AddComponent<SaveManager>();
        Assert.True(Save.SinMusica && Save.SinSonido);
        Assert.Equal(1, Save.IntentoParaValorarLaApp);
        Assert.Equal(2, Save.IntentoIntercencial);
        Assert.Equal(3, Save.PersonajeElegido);
        Assert.Equal(2, Save.PosicionDeLaPaginaDeNiveles);
        Manager.FuncionResetearIntentosIntercencial();
        Manager.FuncionResetearIntentosDeValoracionDeApp();
        // A sum of zero shows that both counters were reset.
        Assert.Equal(0, Save.IntentoIntercencial + Save.IntentoParaValorarLaApp);
    }
}
