/*
 * Checks the level-selection canvas, the shop purchase buttons and the start of a level. A
 * hand-built CanvasNiveles is checked for its fade, menu music, and the scene each button sends to
 * SaveManager.instance.ADondeDeboir. Purchase buttons are checked for how they react, frame by
 * frame, to their SaveState flag. The last test checks which pioneer prefab, canvas and event
 * system Nivel creates for each character.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// La seleccion de niveles, los botones de la tienda y el arranque del nivel.
public class MenuTests : Prueba
{
    /// <summary>
    /// Loads scene 5, then adds the CanvasGroup that the fade checks read through GetComponent
    /// before adding CanvasNiveles.
    /// </summary>
    static CanvasNiveles Niveles()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(5);
        GameObject canvas = new GameObject("Canvas");
        canvas.AddComponent<CanvasGroup>();
        CanvasNiveles niveles = canvas.AddComponent<CanvasNiveles>();
        // El cargador empieza oculto, como en la escena.
        niveles.Cargador.SetActive(false);
        return niveles;
    }

    [Fact]
    public void LaSeleccionDeNivelesAclaraMuestraEstrellasYLlevaAlNivelElegido()
    {
        // With 12 saved stars the counter reads "12 / 43" and the first-visit flag is cleared. The
        // fade starts near opaque and is at 0 after 1 s, while the menu music plays.
        Save.EstrellasObtenidas = 12;
        CanvasNiveles niveles = Niveles();
        StandIn.Frame();
        CanvasGroup fundido = niveles.GetComponent<CanvasGroup>();
        Assert.Equal("12 / 43", niveles.EstrellasObtenidas.text);
        Assert.False(Save.PrimeraVez);
        Assert.True(fundido.alpha > 0.9f);
        StandIn.Run(1);
        Assert.Equal(0, fundido.alpha);
        Assert.True(AudioManager.instance.Musica.isPlaying);
        Assert.Same(AudioManager.instance.MusicaMenu, AudioManager.instance.Musica.clip);

        // Choosing level 3 stores it as a number and as the text "3" and sends the loader to scene
        // 9, level plus 6. The loader shows and the panel hides.
        niveles.OnLevelSelect(3);
        StandIn.Frame();

        Assert.Equal(3, global::Manager.Instance.currentLevel);
        Assert.Equal("3", global::Manager.Instance.IndicadorLevel);
        Assert.Equal(9, SaveManager.instance.ADondeDeboir);
        Assert.True(niveles.Cargador.activeSelf);
        Assert.False(niveles.Panel.activeSelf);
    }

    [Fact]
    public void LaMusicaDelMenuSoloArrancaSiNoSuena()
    {
        CanvasNiveles niveles = Niveles();
        AudioSource musica = AudioManager.instance.Musica;
        // A second call to Musica leaves the already playing menu music running.
        niveles.Musica();
        Assert.True(musica.isPlaying);

        niveles.Musica();

        Assert.True(musica.isPlaying);
    }

    [Theory]
    [InlineData("RegresarMenu", 2)]
    [InlineData("IrAIntrucciones", 4)]
    [InlineData("Cinematografia", 3)]
    public void LosBotonesDelMenuEligenSuEscena(string boton, int destino)
    {
        CanvasNiveles niveles = Niveles();
        StandIn.Run(0.6f);

        niveles.SendMessage(boton);
        StandIn.Frame();

        Assert.Equal(destino, SaveManager.instance.ADondeDeboir);
        Assert.True(niveles.Cargador.activeSelf);
        Assert.Equal(destino != 2, AudioManager.instance.Musica.isPlaying);
    }

    [Theory]
    [InlineData(typeof(BotonCompraNiña), "CatiraComprado")]
    [InlineData(typeof(BotonCompraUniformeSemiGala), "NegritoComprado")]
    [InlineData(typeof(BotonComprarCatire), "MorenaComprado")]
    [InlineData(typeof(BotonComprarMoreno), "NegritoComprado")]
    public void LosBotonesDeCompraSeBloqueanCuandoSuMarcaIgualaValor(Type tipo, string marca)
    {
        GameObject objeto = new GameObject("Boton");
        Button boton = objeto.AddComponent<Button>();
        dynamic script = objeto.AddComponent(tipo);

        // Bought and then not bought on the same object, so after a frame each button must both
        // lock (not interactable, Image and texto on) and unlock again.
        foreach (bool comprado in new[] { true, false })
        {
            typeof(SaveState).GetField(marca).SetValue(Save, comprado);
            StandIn.Frame();
            Assert.Equal(!comprado, boton.interactable);
            Assert.Equal(comprado, script.Image.enabled);
            Assert.Equal(!comprado, script.Image2.enabled);
            Assert.Equal(comprado, script.texto.activeSelf);
            Assert.Equal(!comprado, script.texto3.activeSelf);
        }
    }

    [Theory]
    [InlineData(0)]
    [InlineData(1)]
    [InlineData(2)]
    [InlineData(3)]
    public void ElNivelCreaAlPioneroElegidoElCanvasYElEventSystem(int personaje)
    {
        // For characters 0 to 3 the pioneer is a clone named after Escena.Jugadores at that index,
        // with exactly one PlayerController. Characters 0 and 1 get the male voice and 2 and 3 the
        // female voice.
        SaveManager.instance.SeleccionadorDePersonaje(personaje);

        Nivel();

        Assert.Equal(Escena.Jugadores[personaje] + "(Clone)", Pionero.name);
        Assert.Single(StandIn.Objects, o => o.GetComponent<PlayerController>() != null);
        Assert.Equal("Canvas(Clone)", Canvas.name);
        Assert.Single(StandIn.Objects, o => o.name == "EventSystem(Clone)");
        AudioManager audio = AudioManager.instance;
        Assert.Same(personaje <= 1 ? audio.VozMasculina : audio.VozFemenina, audio.AccionesJugador.clip);
    }
}
