/*
 * Checks what a level's objects do to the pioneer and canvas: pickups and saved values, the
 * pioneer on ground, platforms, ladders and boxes, and zones for camera, light, visibility and
 * rotation. It also checks inventory ropes and small helper components. Most tests build a level
 * with Nivel, place an object with Escena.Objeto, and touch it with the pioneer via Tocar or
 * SendMessage with Cuerpo. Time passes with StandIn.Frame or Run before checking positions,
 * counters, active objects and audio clips. Copias counts spawned clones, and comparing a
 * destroyed component with null checks that it was removed.
 */
using System;
using System.Linq;
using CnControls;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// Recogibles, el pionero en el nivel, plataformas, zonas, objetos y el resto.
public class NivelTests : Prueba
{
    /// <summary>
    /// The effects source, read to check which clip a pickup or landing played.
    /// </summary>
    static AudioSource Efectos => AudioManager.instance.Efectos;

    [Fact]
    public void LaCamaraSigueAlPionero()
    {
        Nivel();
        GameObject camara = GameObject.FindWithTag("MainCamera");
        // After one frame the camera takes the pioneer's x and y (3, 4) and keeps its own z of
        // -10.
        camara.transform.position = new Vector3(0, 0, -10);
        Pionero.transform.position = new Vector3(3, 4, 0);

        StandIn.Frame();

        Assert.Equal(new Vector3(3, 4, -10), camara.transform.position);
    }

    [Fact]
    public void ElCarameloCuraLoGuardadoYSeVaConSuPadre()
    {
        // The saved RecargadoresVida of 30 is the amount healed: 100 - 60 = 40, plus 30 gives
        // "70%". The candy and its parent are both destroyed, leaving one "Destruido" effect.
        Save.RecargadoresVida = 30;
        Nivel();
        CaramelitoController caramelo = Escena.Objeto<CaramelitoController>(3, 0, true);
        GameObject padre = caramelo.transform.parent.gameObject;
        StandIn.Frame();
        Canvas.TakeDamage(60);

        Tocar(caramelo, "OnTriggerEnter2D", 3, 0);
        StandIn.Frame();

        Assert.Equal("70%", Canvas.vida.text);
        Assert.True(padre == null && caramelo == null);
        Assert.Equal(1, Copias("Destruido"));
    }

    [Fact]
    public void LaEstrellaSubeAmbasCuentasYSeVa()
    {
        Nivel();
        EstrellaPuntoController estrella = Escena.Objeto<EstrellaPuntoController>(3, 0, true);
        // Estrella1 starts yellow so the pickup can be seen turning it white while both star
        // counters rise to 1.
        Canvas.Estrella1.GetComponent<Image>().color = Color.yellow;

        Tocar(estrella, "OnTriggerEnter2D", 3, 0);
        StandIn.Frame();

        Assert.Equal(1, Canvas.PuntosParaEstrella);
        Assert.Equal(1, Canvas.PuntosParaEstrellaDeVictoria);
        Assert.Equal(Color.white, Canvas.Estrella1.GetComponent<Image>().color);
        Assert.True(estrella == null);
    }

    [Fact]
    public void LaPelotaDaLasMunicionesGuardadasConSuImagenYEfectoDelPersonaje()
    {
        // Character 1 selects MostradorPelota[1]. The 5 saved recharges plus the starting 3
        // munitions give "x8", with one "Destruido1" effect.
        SaveManager.instance.SeleccionadorDePersonaje(1);
        Save.RecargadoresMuniciones = 5;
        Nivel();
        PelotaPuntoController pelota = Escena.Objeto<PelotaPuntoController>(3, 0, true);
        StandIn.Frame();
        Assert.Same(pelota.MostradorPelota[1], pelota.GetComponent<SpriteRenderer>().sprite);

        Tocar(pelota, "OnTriggerEnter2D", 3, 0);
        StandIn.Frame();

        Assert.Equal("x8", Canvas.textoMuniciones.text);
        Assert.Equal(1, Copias("Destruido1"));
        Assert.True(pelota == null);
    }

    [Fact]
    public void ElPoderEspecialDaElSuperPorLaDuracionGuardada()
    {
        // DuracionPoder[3] of 3 s keeps estados at 2 at 2.9 s and back at 1 by 3.1 s, while the
        // pickup disappears on touch.
        SaveManager.instance.SeleccionadorDePersonaje(3);
        Save.DuracionPoder[3] = 3;
        Nivel();
        PoderEspecialController poder = Escena.Objeto<PoderEspecialController>(3, 0, true);

        Tocar(poder, "OnTriggerEnter2D", 3, 0);
        StandIn.Run(2.9f);

        Assert.Equal(2, Pionero.estados);
        Assert.True(poder == null);
        StandIn.Run(0.2f);
        Assert.Equal(1, Pionero.estados);
    }

    [Fact]
    public void LasParticulasLlenanElImpulsoYSeDescartanSiEstaLleno()
    {
        Nivel();
        // After spending 60 energy with Impulso at 40, a particle worth 60 reaches the pioneer
        // within 0.5 s. 40 + 60 = 100, so the bar is full and Recarga plays. A second particle far
        // away at x 20 is destroyed within a frame because impulse is full.
        Canvas.TakeEnergia(60);
        Pionero.Impulso = 40;
        ParticulasBuscaPlayer particula = Particula(2);

        StandIn.Run(0.5f);

        Assert.True(particula == null);
        Assert.Equal(100, Pionero.Impulso);
        Assert.Equal(1, Canvas.ImagenEnergia.transform.localScale.x, 3);
        Assert.Same(AudioManager.instance.Recarga, Efectos.clip);
        ParticulasBuscaPlayer otra = Particula(20);
        StandIn.Frame();
        Assert.True(otra == null);
    }

    /// <summary>
    /// Adds the ParticleSystem before ParticulasBuscaPlayer and gives every particle 60 energy.
    /// </summary>
    static ParticulasBuscaPlayer Particula(float x)
    {
        GameObject particula = new GameObject("Particula");
        particula.transform.position = new Vector3(x, 0, 0);
        particula.AddComponent<ParticleSystem>();
        ParticulasBuscaPlayer busca = particula.AddComponent<ParticulasBuscaPlayer>();
        busca.EnergiaGanable = 60;
        return busca;
    }

    [Theory]
    [InlineData(typeof(ConfiguradorRecardorPelota), 3, 0)]
    [InlineData(typeof(ConfiguradorRecardorPelota), 6, 3)]
    [InlineData(typeof(ConfiguradorRecardorTiempo), 30, 1)]
    [InlineData(typeof(ConfiguradorRecardorTiempo), 60, 3)]
    [InlineData(typeof(ConfiguradorRecargadorCaramelito), 150, 2)]
    [InlineData(typeof(ConfiguradorRecargadorCaramelito), 120, -1)]
    public void LosRecargadoresMuestranLaImagenDelValorGuardado(Type tipo, int valor, int imagen)
    {
        // All three saved fields get the same value so each type reads its own.
        Save.RecargadoresMuniciones = valor;
        Save.RecargadoresTiempo = valor;
        Save.RecargadoresVida = valor;
        dynamic recargador = Escena.Objeto(tipo, 0, 0);

        StandIn.Frame();

        Assert.Same(imagen < 0 ? null : recargador.variables[imagen], recargador.GetComponent<SpriteRenderer>().sprite);
    }

    [Fact]
    public void AlCaerSuenaUnaVezYSobreLaPlataformaViajaConElla()
    {
        Nivel();
        GameObject pies = new GameObject("Pies");
        pies.transform.parent = Pionero.transform;
        CheckGround check = pies.AddComponent<CheckGround>();
        // The ground check sits on a "Pies" child of the pioneer with SeñaladorY -1, and the
        // landing dust appears at that height.
        check.SeñaladorY = -1;
        StandIn.Frame();
        Pionero.HabraSonidoAlCaer = true;
        GameObject suelo = new GameObject("Suelo") { tag = "Ground" };

        // Two ground hits with HabraSonidoAlCaer set play Suelo but leave a single tierra clone,
        // so only the first hit counts as a landing.
        check.SendMessage("OnCollisionEnter2D", new Collision2D(suelo));
        check.SendMessage("OnCollisionEnter2D", new Collision2D(suelo));

        Assert.Same(AudioManager.instance.Suelo, Efectos.clip);
        Assert.True(Efectos.isPlaying);
        Assert.Equal(-1, StandIn.Objects.Single(o => o.name == "tierra(Clone)").transform.position.y);

        // A tagged platform makes the pioneer its child: moving the platform to x 2 carries him
        // there. Leaving it unparents him and clears grounded.
        GameObject plataforma = new GameObject("Plataforma") { tag = "Plataforma" };
        check.SendMessage("OnCollisionEnter2D", new Collision2D(plataforma));
        Assert.True(Pionero.grounded);
        plataforma.transform.position = new Vector3(2, 0, 0);
        Assert.Equal(2, Pionero.transform.position.x);
        check.SendMessage("OnCollisionExit2D", new Collision2D(plataforma));
        Assert.Null(Pionero.transform.parent);
        Assert.False(Pionero.grounded);
        Assert.Equal(1, Copias("tierra"));
    }

    [Theory]
    [InlineData(typeof(Escalera), "ActivadorDeBotonDerecha", 3f)]
    [InlineData(typeof(EscaleraBajada), "ActivadorDeBotonIzquierda", -3f)]
    public void EnLaEscaleraLosBotonesDeEscalarAparecenYEscalan(Type tipo, string boton, float velocidad)
    {
        Nivel();
        Component escalera = Escena.Objeto(tipo, 0, 0);
        // The body is made kinematic first to show that a climb button press releases it.
        Pionero.rb2d.isKinematic = true;

        // Entering the ladder shows both climb buttons, and the type's button sets y velocity to
        // +3 (Escalera) or -3 (EscaleraBajada). After leaving, the same button hides the buttons
        // and leaves velocity at 0.
        Tocar(escalera, "OnTriggerEnter2D", 0, 0);
        Canvas.SendMessage(boton);

        Assert.True(Canvas.BotonArriba.activeSelf && Canvas.BotonAbajo.activeSelf);
        Assert.False(Pionero.rb2d.isKinematic);
        Assert.Equal(velocidad, Pionero.rb2d.velocity.y);
        Pionero.rb2d.velocity = Vector3.zero;
        escalera.SendMessage("OnTriggerExit2D", Cuerpo);
        Canvas.SendMessage(boton);
        Assert.False(Canvas.BotonArriba.activeSelf || Canvas.BotonAbajo.activeSelf);
        Assert.Equal(0, Pionero.rb2d.velocity.y);
    }

    [Fact]
    public void EmpujarConLaPalancaAlTopeAnimaYSuenaHastaSoltarla()
    {
        Nivel();
        ObjetoDestruible caja = Escena.Objeto<ObjetoDestruible>(1, 0);
        AudioSource acciones = AudioManager.instance.AccionesJugador;
        // Axis -1 pushes left into the box at x 1 from x 2, which starts Empujando and a looping
        // Empujar clip. Axis 0.5 on the next contact stops both.
        CnInputManager.SetAxis("Horizontal", -1);

        Tocar(caja, "OnCollisionStay2D", 2, 0);
        Assert.True(Pionero.anim.GetBool("Empujando"));
        Assert.Same(AudioManager.instance.Empujar, acciones.clip);
        Assert.True(acciones.isPlaying && acciones.loop);
        CnInputManager.SetAxis("Horizontal", 0.5f);
        Tocar(caja, "OnCollisionStay2D", 2, 0);

        Assert.False(Pionero.anim.GetBool("Empujando"));
        Assert.False(acciones.isPlaying);
    }

    [Fact]
    public void LaZonaDeRotacionGiraAlPioneroYAlSalirLoEndereza()
    {
        Nivel();
        RotadorJugador rotador = Escena.Objeto<RotadorJugador>(0, 0);
        // The zone's z and w values become the pioneer's rotation on entry.
        rotador.rotacionZ = 0.38f;
        rotador.rotacionW = 0.92f;
        StandIn.Frame();

        Tocar(rotador, "OnTriggerEnter2D", 0, 0);
        Assert.Equal(new Quaternion(0, 0, 0.38f, 0.92f), Pionero.transform.rotation);
        rotador.SendMessage("OnTriggerExit2D", Cuerpo);
        Assert.Equal(new Quaternion(0, 0, 0, 0), Pionero.transform.rotation);
    }

    /// <summary>
    /// Makes a child transform at the given point for an object to move toward.
    /// </summary>
    static Transform Destino(Component objeto, float x, float y)
    {
        Transform destino = new GameObject("Destino").transform;
        destino.position = new Vector3(x, y, 0);
        destino.parent = objeto.transform;
        return destino;
    }

    [Fact]
    public void LaPlataformaMovilVaYVieneEntreSusExtremos()
    {
        PlataformaMovil plataforma = new GameObject("Plataforma").AddComponent<PlataformaMovil>();
        // At speed 1 toward x 2 the platform reaches the end at 2 s, is back at 1 at 3 s, at the
        // start at 4 s, and at 1 again at 5 s.
        plataforma.target = Destino(plataforma, 2, 0);
        plataforma.speed = 1;

        StandIn.Run(2);
        Assert.Equal(new Vector3(2, 0, 0), plataforma.transform.position);
        StandIn.Run(1);
        Assert.Equal(1, plataforma.transform.position.x, 3);
        StandIn.Run(1);
        Assert.Equal(new Vector3(0, 0, 0), plataforma.transform.position);
        StandIn.Run(1);
        Assert.Equal(1, plataforma.transform.position.x, 3);
    }

    [Fact]
    public void LaPlataformaInestableCaeAlPisarlaYVuelve()
    {
        Nivel();
        PlataformaInestable plataforma = Escena.Objeto<PlataformaInestable>(0, 0);
        // The test supplies the edge collider and audio source the platform uses, and starts it
        // kinematic.
        EdgeCollider2D borde = plataforma.gameObject.AddComponent<EdgeCollider2D>();
        AudioSource audio = plataforma.gameObject.AddComponent<AudioSource>();
        Rigidbody2D cuerpo = plataforma.GetComponent<Rigidbody2D>();
        cuerpo.isKinematic = true;
        plataforma.variable = true;
        StandIn.Frame();

        // Stepped on from above (y 1), it plays its sound and stays kinematic through 0.96 s, then
        // falls by 1.02 s with its edge collider set as trigger. After 5 s it is back at the
        // origin, kinematic, with a solid edge.
        Tocar(plataforma, "OnCollisionEnter2D", 0, 1);
        Tocar(plataforma, "OnCollisionStay2D", 0, 1);
        Assert.True(audio.isPlaying);
        StandIn.Run(0.96f);
        Assert.True(cuerpo.isKinematic);
        StandIn.Run(0.06f);
        Assert.False(cuerpo.isKinematic);
        Assert.True(borde.isTrigger);

        cuerpo.velocity = new Vector2(0, -5);
        StandIn.Run(5);
        Assert.Equal(new Vector3(0, 0, 0), plataforma.transform.position);
        Assert.True(cuerpo.isKinematic);
        Assert.False(borde.isTrigger);
    }

    [Fact]
    public void ElGloboSoloArrancaConElPioneroEncimaYSeDetieneEnSuDestino()
    {
        Nivel();
        GloboMovil globo = new GameObject("Globo").AddComponent<GloboMovil>();
        globo.target = Destino(globo, 0, 3);
        globo.speed = 1;
        StandIn.Frame();

        // A touch from y 0.5 does not start the balloon, which is still at y 0 after 0.5 s. A
        // touch from y 1 does. At speed 1 it covers the 3 units by 3.1 s, then sets speed to 0.
        Tocar(globo, "OnCollisionEnter2D", 0, 0.5f);
        StandIn.Run(0.5f);
        Assert.Equal(0, globo.transform.position.y);
        Tocar(globo, "OnCollisionEnter2D", 0, 1);
        StandIn.Run(3.1f);

        Assert.Equal(new Vector3(0, 3, 0), globo.transform.position);
        Assert.Equal(0, globo.speed);
    }

    [Theory]
    [InlineData(typeof(ControladorCamara), 7)]
    [InlineData(typeof(ControladorCamaraInverso), 3)]
    public void LasZonasDeCamaraAcercanYAlejan(Type tipo, float tamañoAlMorir)
    {
        Nivel();
        dynamic zona = new GameObject("Zona").AddComponent(tipo);
        zona.acercamientodeseado = 3;
        zona.AlejamientoDeseado = 7;
        Camera camara = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
        // The zones react to a collider tagged "Trigger", and each size change gets 1 s.
        Collider2D disparador = new GameObject("Disparador") { tag = "Trigger" }.AddComponent<Collider2D>();

        zona.SendMessage("OnTriggerEnter2D", disparador);
        StandIn.Run(1);
        Assert.Equal(3, camara.orthographicSize, 3);
        zona.SendMessage("OnTriggerExit2D", disparador);
        StandIn.Run(1);
        Assert.Equal(7, camara.orthographicSize, 3);
        Pionero.PioneroMuerto = true;
        zona.SendMessage("OnTriggerEnter2D", disparador);
        StandIn.Run(1);
        Assert.Equal(tamañoAlMorir, camara.orthographicSize, 3);
    }

    [Fact]
    public void LaZonaDeVisionCambiaElCampoEntre80Y100()
    {
        Nivel();
        ControladorCamara2 zona = Escena.Objeto<ControladorCamara2>(0, 0);
        Camera camara = GameObject.FindWithTag("MainCamera").GetComponent<Camera>();
        StandIn.Frame();

        // The field of view is 80 inside the zone and 100 after leaving.
        Tocar(zona, "OnTriggerEnter2D", 0, 0);
        Assert.Equal(80, camara.fieldOfView);
        zona.SendMessage("OnTriggerExit2D", Cuerpo);
        Assert.Equal(100, camara.fieldOfView);
    }

    [Fact]
    public void LaZonaOscuraBajaLaLuzYAlSalirLaDevuelve()
    {
        Nivel();
        Light luz = new GameObject("Luz") { tag = "LuzPrincipal" }.AddComponent<Light>();
        DesactivadorDeLuz zona = Escena.Objeto<DesactivadorDeLuz>(0, 0);
        StandIn.Frame();

        // The light tagged LuzPrincipal dims to 0.08 within 0.6 s, and after leaving returns to 1
        // within 0.6 s.
        Tocar(zona, "OnTriggerEnter2D", 0, 0);
        StandIn.Run(0.6f);
        Assert.Equal(0.08f, luz.intensity, 3);
        zona.SendMessage("OnTriggerExit2D", Cuerpo);
        StandIn.Run(0.6f);
        Assert.Equal(1, luz.intensity, 3);
    }

    [Fact]
    public void LosDesactivadoresOcultanYMuestranSegunElLado()
    {
        Nivel();
        DesactivadorObjeto zona = Escena.Objeto<DesactivadorObjeto>(0, 0);
        DesactivadoresSecciones seccion = Escena.Objeto<DesactivadoresSecciones>(0, 0);

        // DesactivadorObjeto hides its object on entry and shows it on exit, whatever the side.
        Tocar(zona, "OnTriggerEnter2D", 0, 0);
        Assert.False(zona.objeto.activeSelf);
        zona.SendMessage("OnTriggerExit2D", Cuerpo);
        Assert.True(zona.objeto.activeSelf);

        // DesactivadoresSecciones depends on side. From x 1, entering hides and leaving shows;
        // from x -1, leaving hides and entering shows.
        Tocar(seccion, "OnTriggerEnter2D", 1, 0);
        Assert.False(seccion.Objeto.activeSelf);
        Tocar(seccion, "OnTriggerExit2D", 1, 0);
        Assert.True(seccion.Objeto.activeSelf);
        Tocar(seccion, "OnTriggerExit2D", -1, 0);
        Assert.False(seccion.Objeto.activeSelf);
        Tocar(seccion, "OnTriggerEnter2D", -1, 0);
        Assert.True(seccion.Objeto.activeSelf);
    }

    /// <summary>
    /// The rope needs 2 "Soga". Its good ropes start hidden and its machinery platform stays
    /// disabled until it is solved.
    /// </summary>
    static InteractividadCuerda Cuerda(PlataformaMovil maquinaria)
    {
        InteractividadCuerda cuerda = Escena.Objeto<InteractividadCuerda>(5, 0);
        cuerda.cantidad = 2;
        cuerda.variableString = "Soga";
        cuerda.CuerdasBuenas.SetActive(false);
        cuerda.Maquinaria = maquinaria.gameObject;
        maquinaria.enabled = false;
        return cuerda;
    }

    [Fact]
    public void UnObjetoRecogidoSeGastaEnLaCuerdaQueArrancaLaPlataforma()
    {
        Nivel();
        ObjetoInteractivo objeto = Escena.Objeto<ObjetoInteractivo>(2, 0);
        // Entering shows the grab hand. Pressing it, two stays and 0.32 s pick the object up: 2
        // Soga go into the inventory, the object is destroyed and the bag shows.
        objeto.cantidad = 2;
        Tocar(objeto, "OnTriggerEnter2D", 2, 0);
        Assert.True(Canvas.ManoAlmacen.activeSelf);

        Canvas.manoApretada();
        objeto.SendMessage("OnTriggerStay2D", Cuerpo);
        objeto.SendMessage("OnTriggerStay2D", Cuerpo);
        StandIn.Run(0.32f);

        Assert.Equal(2, InventarioManager.instance.inventario.Single(o => o.name == "Soga").cantidad);
        Assert.True(objeto == null);
        Assert.True(Pionero.Bolsito.activeSelf);

        PlataformaMovil maquinaria = new GameObject("Maquinaria").AddComponent<PlataformaMovil>();
        InteractividadCuerda cuerda = Cuerda(maquinaria);
        // At the rope, a click plus a stay spends both Soga. This swaps fake ropes for good ones,
        // enables the machinery, empties the inventory, hides the bag and keeps the missions panel
        // closed.
        Tocar(cuerda, "OnTriggerEnter2D", 5, 0);
        Assert.True(Canvas.ManoClick.activeSelf);
        Canvas.manoClickApretada();
        cuerda.SendMessage("OnTriggerStay2D", Cuerpo);

        Assert.True(cuerda.CuerdasBuenas.activeSelf);
        Assert.False(cuerda.CuerdasFalsas.activeSelf);
        Assert.True(maquinaria.enabled);
        Assert.Empty(InventarioManager.instance.inventario);
        Assert.False(Pionero.Bolsito.activeSelf);
        Assert.False(Canvas.PanelMisiones.activeSelf);
    }

    [Theory]
    [InlineData(new string[0], 0, false)]
    [InlineData(new string[0], 1, false)]
    [InlineData(new[] { "Semilla" }, 0, false)]
    [InlineData(new[] { "Semilla" }, 3, true)]
    [InlineData(new[] { "Semilla", "Bandera" }, 0, false)]
    [InlineData(new[] { "Semilla", "Bandera" }, 2, true)]
    public void LaCuerdaPideLaMisionSiFaltaLaSogaYSiAlcanzaLaGasta(string[] otros, int sogas, bool resuelta)
    {
        Nivel();
        InventarioManager inventario = InventarioManager.instance;
        foreach (string nombre in otros) inventario.AgregarAlgoAlInventario(1, 1, nombre);
        if (sogas > 0) inventario.AgregarAlgoAlInventario(0, sogas, "Soga");
        InteractividadCuerda cuerda = Cuerda(new GameObject("Maquinaria").AddComponent<PlataformaMovil>());

        // When unsolved, Verificar opens the missions panel and stops time. When solved, it leaves
        // timeScale at 1.
        cuerda.Verificar();

        Assert.Equal(resuelta, cuerda.CuerdasBuenas.activeSelf);
        Assert.Equal(!resuelta, Canvas.PanelMisiones.activeSelf);
        Assert.Equal(resuelta ? 1 : 0, Time.timeScale);
        // Summing over every Soga entry gives 0 when the spent entry is removed.
        Assert.Equal(resuelta ? sogas - 2 : sogas, inventario.inventario.Where(o => o.name == "Soga").Sum(o => o.cantidad));
    }

    [Fact]
    public void ElEfectoSuenaSalvoEnSilencioYSeLlevaASuPadre()
    {
        // The Destructor sits on a child with an AudioSource, under a parent.
        GameObject padre = new GameObject("Efecto");
        GameObject hijo = new GameObject("Sonido");
        hijo.transform.parent = padre.transform;
        AudioSource audio = hijo.AddComponent<AudioSource>();
        Destructor destructor = hijo.AddComponent<Destructor>();
        StandIn.Frame();

        // Effectos plays SonidoClip unless SinSonido is set.
        destructor.SendMessage("Effectos");
        Assert.True(audio.isPlaying);
        Assert.Same(destructor.SonidoClip, audio.clip);
        audio.Stop();
        Save.SinSonido = true;
        destructor.SendMessage("Effectos");
        Assert.False(audio.isPlaying);

        // The destructor message removes the parent and child between 0.48 and 0.52 s.
        destructor.SendMessage("destructor");
        StandIn.Run(0.48f);
        Assert.False(padre == null);
        StandIn.Run(0.04f);
        Assert.True(padre == null && hijo == null);
    }

    [Fact]
    public void ElBordeQuitaPelotasYNoAlPionero()
    {
        Nivel();
        destructordepelota borde = Escena.Objeto<destructordepelota>(0, 0);
        GameObject pelota = new GameObject("Pelota") { tag = "Pelota" };

        // The border destroys an object tagged Pelota but leaves the pioneer.
        borde.SendMessage("OnCollisionEnter2D", new Collision2D(pelota));
        Tocar(borde, "OnCollisionEnter2D", 0, 0);
        StandIn.Frame();

        Assert.True(pelota == null);
        Assert.False(Pionero == null);
    }

    [Fact]
    public void ElAguaSubeYBajaAlrededorDeSuNivel()
    {
        GameObject agua = new GameObject("Agua");
        // The surface starts at 1 and reads 3.5 at 1.25 s and -1.5 at 3.75 s, a swing of 2.5 above
        // and below its start.
        agua.AddComponent<BuoyancyEffector2D>().surfaceLevel = 1;
        agua.AddComponent<efectoagua>();

        StandIn.Run(1.25f);
        Assert.Equal(3.5f, agua.GetComponent<BuoyancyEffector2D>().surfaceLevel, 2);
        StandIn.Run(2.5f);
        Assert.Equal(-1.5f, agua.GetComponent<BuoyancyEffector2D>().surfaceLevel, 2);
    }

    [Fact]
    public void ElDetectorTomaSuRangoYElFondoElUltimoIniciado()
    {
        GameObject detector = new GameObject("Detector");
        detector.AddComponent<CircleCollider2D>();
        // On the first frame RangoDetector copies Rango into the circle radius (4).
        // FondoEnMovimiento.current points to the last of the two backgrounds.
        detector.AddComponent<RangoDetector>().Rango = 4;
        new GameObject("Fondo").AddComponent<FondoEnMovimiento>();
        FondoEnMovimiento ultimo = new GameObject("Fondo2").AddComponent<FondoEnMovimiento>();

        StandIn.Frame();

        Assert.Equal(4, detector.GetComponent<CircleCollider2D>().radius);
        Assert.Same(ultimo, FondoEnMovimiento.current);
    }

    [Fact]
    public void LaLineaSoloSeDibujaConSusDosExtremos()
    {
        // A new line with both ends draws 3 gizmos. With to set to null it draws nothing, so the
        // count stays at 3.
        DrawSceneLine linea = new GameObject("Linea").AddComponent<DrawSceneLine>();
        linea.SendMessage("OnDrawGizmosSelected");
        Assert.Equal(3, Gizmos.drawn.Count);

        linea.to = null;
        linea.SendMessage("OnDrawGizmosSelected");
        Assert.Equal(3, Gizmos.drawn.Count);
    }
}
