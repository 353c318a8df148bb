/*
 * Checks the level canvas, CanvasScript, against the pioneer, camera, audio and saved game that
 * the Prueba helpers build. Each test builds a level with Nivel, sets fields on Save or the
 * canvas, and advances time with StandIn.Frame or StandIn.Run. It then asserts on texts, active
 * panels, Time.timeScale and sent analytics. Many checks depend on timing: the pioneer waits for
 * IniciarNivel, and the defeat and victory menus open about four seconds after the outcome. Tests
 * read shared singletons such as AudioManager.instance, SaveManager.instance and Manager.Instance.
 * They must set those before calling Nivel whenever the canvas reads them at start.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.Analytics;
using UnityEngine.UI;
using Xunit;

// El Canvas del nivel (CanvasScript) con el pionero, la camara y los conservados.
public class HudTests : Prueba
{
    /// <summary>
    /// The music source, used to check whether the canvas started or stopped a track and which clip
    /// it chose.
    /// </summary>
    static AudioSource Musica => AudioManager.instance.Musica;

    /// <summary>Las estrellas bajo el menu de victoria del Canvas.</summary>
    static Animator EstrellasDeVictoria() => StandIn.Objects.Single(o => o.name == "Estrellas").GetComponent<Animator>();

    [Fact]
    public void InicioDeNivelLeeElSaveDelPersonajeYIniciarNivelLiberaAlPionero()
    {
        // Selects character 2 before Nivel so the canvas reads slot 2 of the per-character Vida
        // and Energia arrays: 80 and 70 become MaxHp and MaxEnergia.
        SaveManager.instance.SeleccionadorDePersonaje(2);
        Save.Vida[2] = 80;
        Save.Energia[2] = 70;
        Save.Tiempo = 95;
        // With currentLevel 3 the label reads "Nivel 4", one more than the stored index.
        Manager.Instance.currentLevel = 3;
        CanvasScript canvas = Nivel(9);

        Assert.Equal(80, canvas.MaxHp);
        Assert.Equal(70, canvas.MaxEnergia);
        Assert.Equal(95, canvas.tiempo);
        Assert.Equal("80%", canvas.vida.text);
        Assert.Equal("Nivel 4", canvas.IndicadorDelNivelTextual.text);
        // The jump button and portrait sprites come from the arrays at the selected character
        // index. For index 2 the player voice is the female clip.
        Assert.Same(canvas.BotonesDeSalto[2], canvas.BotonSalto.GetComponent<Image>().sprite);
        Assert.Same(canvas.CarasDePioneros[2], canvas.ImagenDePionero.GetComponent<Image>().sprite);
        Assert.Same(AudioManager.instance.VozFemenina, AudioManager.instance.AccionesJugador.clip);
        // After 1.1 s the pioneer is still kinematic and no music plays, so the level waits until
        // IniciarNivel frees the body and starts MusicaNivel.
        StandIn.Run(1.1f);
        Assert.True(Pionero.rb2d.isKinematic);
        Assert.False(Musica.isPlaying);

        canvas.IniciarNivel();
        Assert.False(Pionero.rb2d.isKinematic);
        Assert.True(Musica.isPlaying);
        Assert.Same(AudioManager.instance.MusicaNivel, Musica.clip);
        // This level is scene 9, so no Lluvia clone appears. EnLaEscena10IniciarNivelCreaLaLluvia
        // checks that rain does appear in scene 10.
        Assert.DoesNotContain(StandIn.Objects, o => o.name == "Lluvia(Clone)");
    }

    [Fact]
    public void EnLaEscena10IniciarNivelCreaLaLluvia()
    {
        CanvasScript canvas = Nivel(10);
        // An object tagged InstanciadorDeGotas carrying InstanciadorGotas exists before
        // IniciarNivel. Starting scene 10 must then leave exactly one Lluvia clone.
        new GameObject("Gotas") { tag = "InstanciadorDeGotas" }.AddComponent<InstanciadorGotas>();

        canvas.IniciarNivel();

        Assert.Single(StandIn.Objects, o => o.name == "Lluvia(Clone)");
    }

    [Fact]
    public void CuentaRegresivaEnRojoBajo30sSeDetieneEnPausaYEnCeroAbreLaDerrota4sDespues()
    {
        CanvasScript canvas = Nivel();
        canvas.IniciarNivel();
        StandIn.Frame();
        // 95.72 s shows as "1:35": the whole 95 seconds split into 1 minute and 35 seconds, with
        // the fraction dropped.
        canvas.tiempo = 95.72f;
        StandIn.Frame();
        Assert.Equal("1:35", canvas.tiempoText.text);
        Assert.Equal(Color.white, canvas.tiempoText.color);
        // The text turns red between 31.5 and 30.9. At 31.5 it stays white; at 30.9 it shows
        // "0:30" in red.
        canvas.tiempo = 31.5f;
        StandIn.Frame();
        Assert.Equal(Color.white, canvas.tiempoText.color);
        canvas.tiempo = 30.9f;
        StandIn.Frame();
        Assert.Equal("0:30", canvas.tiempoText.text);
        Assert.Equal(Color.red, canvas.tiempoText.color);

        // Pausing stops the countdown. 30.9 minus the one frame already run gives 30.88, and two
        // paused seconds remove nothing more. The second Pause resumes.
        canvas.Pause();
        StandIn.Run(2);
        Assert.Equal(30.88f, canvas.tiempo, 3);
        canvas.Pause();

        // From 0.01 the next frame reaches zero: "0:00" shows and the pioneer dies at once. The
        // defeat menu is still hidden at 3.9 s and open by 4.1 s, and a PerderPorTiempo event
        // carries Nivel 1.
        canvas.tiempo = 0.01f;
        StandIn.Frame();
        Assert.Equal("0:00", canvas.tiempoText.text);
        Assert.True(Pionero.PioneroMuerto);
        StandIn.Run(3.9f);
        Assert.False(canvas.MenuDerrota.activeSelf);
        StandIn.Run(0.2f);
        Assert.True(canvas.MenuDerrota.activeSelf);
        Assert.Contains(Analytics.sent, e => e.name == "PerderPorTiempo" && (int)e.data["Nivel"] == 1);
    }

    [Fact]
    public void VidaYEnergiaSeLimitanConSusBarrasYEnCeroMuereElPionero()
    {
        // A default level starts with MaxHp 100 and 120 seconds.
        CanvasScript canvas = Nivel();
        Assert.Equal(100, canvas.MaxHp);
        Assert.Equal(120, canvas.tiempo);
        // Damage is in points of MaxHp 100: 30 leaves "70%" and a health bar x scale of 0.7.
        // Negative damage heals but stops at "100%".
        canvas.TakeDamage(30);
        Assert.Equal("70%", canvas.vida.text);
        Assert.Equal(0.7f, canvas.health.transform.localScale.x, 3);
        canvas.TakeDamage(-50);
        Assert.Equal("100%", canvas.vida.text);
        // Spending 130 of 100 energy leaves the bar at 0, not below. The later -40 then gives 0.4,
        // which shows the clamp held: an unclamped -30 plus 40 would give 0.1.
        canvas.TakeEnergia(130);
        Assert.Equal(0, canvas.ImagenEnergia.transform.localScale.x);
        canvas.TakeEnergia(-40);
        Assert.Equal(0.4f, canvas.ImagenEnergia.transform.localScale.x, 3);

        // 150 damage on 100 bottoms out at "0%", kills the pioneer and turns off movement. The
        // defeat menu then opens after the same 4 s delay as a time loss.
        canvas.TakeDamage(150);

        Assert.Equal("0%", canvas.vida.text);
        Assert.True(Pionero.PioneroMuerto);
        Assert.False(Pionero.movement);
        StandIn.Run(4.1f);
        Assert.True(canvas.MenuDerrota.activeSelf);
    }

    [Fact]
    public void LaSalidaGuardaPuntajeEstrellasYOroYAbreLaVictoria4sDespues()
    {
        // currentLevel equals completedLevel (2), so clearing this level raises completedLevel to
        // 3. The stars are stored in EstrellasPorNiveles[2].
        Manager.Instance.currentLevel = 2;
        Save.completedLevel = 2;
        CanvasScript canvas = Nivel(8);
        PasadordeNiveles salida = Escena.Objeto<PasadordeNiveles>(5, 0);
        // 120 points doubled by DuplicadorDePuntos give 240 gold, the same figure shown later in
        // textoActual.
        canvas.puntajeGanado = 120;
        // Two stars are picked up before reaching the exit, so the level saves 2 stars and
        // TotalEstrellas becomes 2.
        foreach (float x in new[] { 2f, 3f })
            Tocar(Escena.Objeto<EstrellaPuntoController>(x, 0, true), "OnTriggerEnter2D", x, 0);
        Pionero.DuplicadorDePuntos = true;

        // Touching the exit saves gold, stars and progress at once. The victory menu and the
        // Estrella2 flag wait: nothing shows at 3.9 s, and both are set by 4.1 s.
        Tocar(salida, "OnCollisionEnter2D", 5, 0);

        Assert.True(Pionero.PioneroGanaste);
        Assert.Equal(240, Save.gold);
        Assert.Equal(2, Save.EstrellasPorNiveles[2]);
        Assert.Equal(2, Save.TotalEstrellas);
        Assert.Equal(3, Save.completedLevel);
        StandIn.Run(3.9f);
        Assert.False(canvas.MenuVictoria.activeSelf);
        Animator estrellas = EstrellasDeVictoria();
        Assert.False(estrellas.GetBool("Estrella1") || estrellas.GetBool("Estrella2") || estrellas.GetBool("Estrella3"));
        StandIn.Run(0.2f);
        Assert.True(canvas.MenuVictoria.activeSelf);
        Assert.Equal("240", canvas.textoActual.text);
        Assert.True(estrellas.GetBool("Estrella2"));
    }

    /// <summary>
    /// Each row gives saved stars, new stars, expected record and expected gain. The record is the
    /// larger of the two and only the excess counts: saved 1 and new 3 gives record 3 and gain 2,
    /// while saved 3 and new 1 keeps 3 and gains 0.
    /// </summary>
    [Theory]
    [InlineData(0, 0, 0, 0)]
    [InlineData(0, 1, 1, 1)]
    [InlineData(0, 2, 2, 2)]
    [InlineData(0, 3, 3, 3)]
    [InlineData(1, 0, 1, 0)]
    [InlineData(1, 1, 1, 0)]
    [InlineData(1, 2, 2, 1)]
    [InlineData(1, 3, 3, 2)]
    [InlineData(2, 1, 2, 0)]
    [InlineData(2, 3, 3, 1)]
    [InlineData(3, 1, 3, 0)]
    public void LasEstrellasSumanSoloLoGanadoSobreElRecordSinBajarlo(int guardadas, int nuevas, int record, int ganadas)
    {
        CanvasScript canvas = Nivel();
        Save.EstrellasPorNiveles[0] = guardadas;
        canvas.PuntosParaEstrella = nuevas;

        canvas.calcularestrellas();

        Assert.Equal(record, Save.EstrellasPorNiveles[0]);
        // Both totals must rise by the gain only, so replaying a level never counts the same stars
        // twice.
        Assert.Equal(ganadas, Save.TotalEstrellas);
        Assert.Equal(ganadas, Save.EstrellasObtenidas);
    }

    [Fact]
    public void ElPanelDeValoracionSaleCadaSegundaVictoriaSinValorar()
    {
        // The first victory shows the square banner. The second shows the rating panel instead and
        // resets IntentoParaValorarLaApp to 0.
        CanvasScript canvas = Nivel();
        canvas.FuncionVictoria();
        Assert.False(canvas.PanelValoración.activeSelf);
        Assert.True(canvas.BannerCuadrado.activeSelf);

        canvas.FuncionVictoria();
        Assert.True(canvas.PanelValoración.activeSelf);
        Assert.False(canvas.BannerCuadrado.activeSelf);
        Assert.Equal(0, Save.IntentoParaValorarLaApp);

        // Opening the rating link closes the panel, and two more victories, which would again
        // reach the second one, leave it hidden.
        canvas.AbrirEnlaceOpinionSuperPionero();
        Assert.Equal(canvas.EnlaceValoracionDelJuego, Application.openedURL);
        Assert.False(canvas.PanelValoración.activeSelf);
        canvas.FuncionVictoria();
        canvas.FuncionVictoria();
        Assert.False(canvas.PanelValoración.activeSelf);
    }

    /// <summary>
    /// For 0 to 3 stars, only the animator flag whose number matches the count is set and only that
    /// image turns white. With 0, no flag is set and all three stay yellow.
    /// </summary>
    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void LasEstrellasDeVictoriaAnimanYBlanqueanLaSuya(int estrellas)
    {
        CanvasScript canvas = Nivel();
        GameObject[] imagenes = { canvas.Estrella1, canvas.Estrella2, canvas.Estrella3 };
        foreach (GameObject imagen in imagenes) imagen.GetComponent<Image>().color = Color.yellow;
        canvas.PuntosParaEstrellaDeVictoria = estrellas;

        // Victory and one frame run before MostradorEstrellaCanvas is called directly, and it
        // reads PuntosParaEstrellaDeVictoria.
        canvas.FuncionVictoria();
        StandIn.Frame();
        canvas.MostradorEstrellaCanvas();
        Animator anim = EstrellasDeVictoria();

        for (int i = 1; i <= 3; i++)
        {
            Assert.Equal(i == estrellas, anim.GetBool("Estrella" + i));
            Assert.Equal(i == estrellas ? Color.white : Color.yellow, imagenes[i - 1].GetComponent<Image>().color);
        }
    }

    /// <summary>
    /// The revive button is interactable only from 300 gold: 299 leaves it disabled.
    /// </summary>
    [Theory]
    [InlineData(299, false)]
    [InlineData(300, true)]
    public void RevivirPorBibliaSoloCon300DeOroDevuelveMediaVidaBotonesCamaraYMusica(int oro, bool ofrecido)
    {
        Save.gold = oro;
        CanvasScript canvas = Nivel();
        canvas.IniciarNivel();
        CamaraPionero camara = GameObject.FindWithTag("MainCamera").GetComponent<CamaraPionero>();
        // Full damage hides the second attack button, disables camera follow and stops the music.
        // The revive button is checked only after the 4 s defeat delay.
        canvas.TakeDamage(100);
        Assert.False(canvas.BotonAtaque2.activeSelf);
        Assert.False(camara.enabled);
        Assert.False(Musica.isPlaying);
        StandIn.Run(4.1f);
        Assert.Equal(ofrecido, canvas.BotonDeRevivirPorBiblia.GetComponent<Button>().interactable);
        if (!ofrecido) return;

        // Reviving costs all 300 gold and returns 50% health. It closes the defeat menu and
        // restores all three attack buttons, the camera, the music and movement.
        canvas.FuncionOtraOportunidadPorBiblia();

        Assert.Equal("50%", canvas.vida.text);
        Assert.Equal(0, Save.gold);
        Assert.False(canvas.MenuDerrota.activeSelf);
        Assert.True(canvas.BotonAtaque.activeSelf && canvas.BotonAtaque2.activeSelf && canvas.BotonAtaque3.activeSelf);
        Assert.True(camara.enabled);
        Assert.True(Musica.isPlaying);
        Assert.False(Pionero.PioneroMuerto);
        Assert.True(Pionero.movement);
    }

    [Theory]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void RevivirPorPublicidadTrasPerderPorTiempoSoloSiSeVioEntera(ShowResult resultado)
    {
        CanvasScript canvas = Nivel();
        // Starts the level and lets time run out, and 4.1 s later the defeat menu is open.
        StandIn.Run(1.1f);
        canvas.IniciarNivel();
        canvas.tiempo = 0.01f;
        StandIn.Run(4.1f);

        Advertisement.result = resultado;
        // An ad that is skipped or failed shows PublicidadNegativa, hides the revive button and
        // leaves the pioneer dead. The same call with Finished then revives with 30 s and full
        // health, and one frame later the clock reads "0:29".
        canvas.ShowAd2();
        Assert.True(canvas.PublicidadNegativa.activeSelf);
        Assert.False(canvas.BotonDeReanimacion.activeSelf);
        Assert.True(Pionero.PioneroMuerto);

        Advertisement.result = ShowResult.Finished;
        canvas.ShowAd2();
        Assert.False(Pionero.PioneroMuerto);
        Assert.Equal(30, canvas.tiempo, 1);
        Assert.Equal("100%", canvas.vida.text);
        StandIn.Frame();
        Assert.Equal("0:29", canvas.tiempoText.text);
    }

    [Fact]
    public void PublicidadVistaDaMunicionesPuntosDoblesY30s()
    {
        CanvasScript canvas = Nivel();
        StandIn.Run(1.1f);
        float tiempo = canvas.tiempo;

        // The reward is three more munitions than the 3 seen in PublicidadSinTerminarNoDaPremio
        // ("x6"), double points and 30 extra seconds. It also swaps the ad button for the
        // PublicidadVista panel.
        canvas.ShowAd();

        Assert.Equal("x6", canvas.textoMuniciones.text);
        Assert.True(Pionero.DuplicadorDePuntos);
        Assert.Equal(tiempo + 30, canvas.tiempo);
        Assert.False(canvas.BotonParaPublicidad.activeSelf);
        Assert.True(canvas.PublicidadVista.activeSelf);
    }

    [Theory]
    [InlineData(ShowResult.Skipped)]
    [InlineData(ShowResult.Failed)]
    public void PublicidadSinTerminarNoDaPremio(ShowResult resultado)
    {
        CanvasScript canvas = Nivel();
        StandIn.Run(1.1f);
        Advertisement.result = resultado;
        // The inventory is opened first so the check covers both effects of an unfinished ad: it
        // closes the inventory and hides the bag, and it grants nothing.
        canvas.AbrirCerrarInventario();

        canvas.ShowAd();

        Assert.True(canvas.PublicidadNoVista.activeSelf);
        Assert.False(canvas.Inventario.activeSelf);
        Assert.False(Pionero.Bolsito.activeSelf);
        Assert.Equal(3, Pionero.Municiones);
        Assert.False(Pionero.DuplicadorDePuntos);
    }

    [Fact]
    public void PausaYMisionesDetienenElTiempoYLaMusica()
    {
        CanvasScript canvas = Nivel();
        canvas.IniciarNivel();

        // Pause toggles: the first call sets timeScale to 0, shows the panel and stops the music,
        // and the second call undoes all three.
        canvas.Pause();
        Assert.Equal(0, Time.timeScale);
        Assert.True(canvas.Pausa.activeSelf);
        Assert.False(Musica.isPlaying);
        canvas.Pause();
        Assert.Equal(1, Time.timeScale);
        Assert.False(canvas.Pausa.activeSelf);
        Assert.True(Musica.isPlaying);

        // AbrirMisiones takes a sprite index, a count and a text, shown as imagenesMisiones[1],
        // "X3" and "Una soga", and it stops time. Toggling the inventory inside the missions panel
        // keeps timeScale at 0, and only CerrarMisiones restores it to 1.
        canvas.AbrirMisiones(1, 3, "Una soga");
        Assert.True(canvas.PanelMisiones.activeSelf);
        Assert.Equal(0, Time.timeScale);
        Assert.Equal("X3", canvas.CantidadObjetoMisiones.text);
        Assert.Equal("Una soga", canvas.Requiere.text);
        Assert.Same(canvas.imagenesMisiones[1], canvas.ImagenObjetoMision.sprite);
        canvas.AbrirCerrarInventario();
        Assert.True(canvas.Inventario.activeSelf);
        Assert.True(canvas.PanelMisiones.activeSelf);
        Assert.Equal(0, Time.timeScale);
        canvas.AbrirCerrarInventario();
        Assert.False(canvas.Inventario.activeSelf);
        Assert.True(canvas.PanelMisiones.activeSelf);
        Assert.Equal(0, Time.timeScale);
        canvas.CerrarMisiones();
        Assert.False(canvas.PanelMisiones.activeSelf);
        Assert.Equal(1, Time.timeScale);
    }

    /// <summary>
    /// Rows give level, button method, expected scene and expected event (or none). The level is
    /// scene nivel + 6. Completing level 3 goes to scene 10, level 13 goes back to scene 5, and
    /// restarting reloads scene 9.
    /// </summary>
    [Theory]
    [InlineData(3, "CompleteLevel", 10, "NivelesJugados")]
    [InlineData(13, "CompleteLevel", 5, null)]
    [InlineData(3, "restaurarEscena", 9, "NivelesReiniciados")]
    [InlineData(3, "Menu", 2, null)]
    [InlineData(3, "IrNiveles", 5, null)]
    public void SalirDelNivelEligeElDestinoYMuestraElCargador(int nivel, string boton, int destino, string evento)
    {
        Manager.Instance.currentLevel = nivel;
        CanvasScript canvas = Nivel(nivel + 6);
        // Time is stopped first to show that every exit sets timeScale back to 1.
        Time.timeScale = 0;

        canvas.SendMessage(boton);
        StandIn.Frame();

        Assert.Equal(destino, SaveManager.instance.ADondeDeboir);
        Assert.True(canvas.Cargador.activeSelf);
        Assert.Equal(1, Time.timeScale);
        // For rows with no event, Any looks for an event named null and must find none.
        Assert.Equal(evento != null, Analytics.sent.Any(e => e.name == evento));
    }

    [Fact]
    public void ElIntersticialSaleEnLaLlamada20YElContadorVuelveACero()
    {
        CanvasScript canvas = Nivel();
        // With the counter preset to 19, the first call shows no interstitial. The second shows
        // one and resets the counter to 0.
        Save.IntentoIntercencial = 19;
        canvas.MostrarIntersticial();
        Assert.Equal(0, TappxManagerUnity.instance.interstitialsShown);

        canvas.MostrarIntersticial();

        Assert.Equal(1, TappxManagerUnity.instance.interstitialsShown);
        Assert.Equal(0, Save.IntentoIntercencial);
    }

    [Fact]
    public void LasOpcionesCambianElSaveLasFuentesYLasImagenes()
    {
        CanvasScript canvas = Nivel();
        // At start the sound and vibration icons are active and the music icon is hidden, and each
        // option call flips its own icon.
        Assert.True(canvas.imagenDeSonido.activeSelf);
        Assert.False(canvas.imagenDeMusica.activeSelf);
        Assert.True(canvas.ImagenDeVibracion.activeSelf);

        canvas.OpcionesSonido();
        canvas.OpcionesMusica();
        canvas.OpcionesVibracion();
        canvas.OpcionesImagenes();

        // The three toggles are saved in the XML string under the PlayerPrefs key "save". They
        // mute the effects, player-action and music sources, and calling OpcionesSonido again
        // unmutes effects.
        Assert.True(Save.SinSonido && Save.SinMusica && Save.SinVibracion);
        Assert.Contains("<SinSonido>true</SinSonido>", PlayerPrefs.GetString("save"));
        Assert.True(AudioManager.instance.Efectos.mute);
        Assert.True(AudioManager.instance.AccionesJugador.mute);
        Assert.True(Musica.mute);
        Assert.False(canvas.imagenDeSonido.activeSelf);
        Assert.True(canvas.imagenDeMusica.activeSelf);
        Assert.False(canvas.ImagenDeVibracion.activeSelf);
        canvas.OpcionesSonido();
        Assert.False(AudioManager.instance.Efectos.mute);
    }
}
