using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Los enemigos y peligros contra el pionero real y el Canvas real.
public class EnemigosTests : Prueba
{

    /// <summary>
    /// Casts the result of the Type-based overload below, for tests that need the concrete enemy
    /// class to set its fields.
    /// </summary>
    static T Enemigo<T>(float x = 0) where T : Component => (T)Enemigo(typeof(T), x);

    static Component Enemigo(Type tipo, float x = 0)
    {
        Nivel();
        Component enemigo = Escena.Objeto(tipo, x, 0);
        // This frame runs Start for the new enemy, since Frame starts every awake, enabled
        // behaviour not yet started, and with a nonzero dt the same frame also runs FixedUpdate
        // and Update.
        StandIn.Frame();
        return enemigo;
    }

    /// <summary>
    /// contacto is the trigger message the type uses for a side hit, desaparece is roughly how long
    /// after the stomp the enemy lasts, particulas the expected particle copies and muerto whether
    /// a second stomp during death is tried.
    /// </summary>
    [Theory]
    [InlineData(typeof(ControlEnemigo), "OnTriggerEnter2D", 1f, 1, true)]
    [InlineData(typeof(ControlEnemigoMejorado), "OnTriggerEnter2D", 1f, 1, true)]
    [InlineData(typeof(ControlEnemigoMejoradoY), "OnTriggerEnter2D", 1f, 1, true)]
    [InlineData(typeof(NuevoEnemigo), "OnTriggerStay2D", 1f, 1, true)]
    [InlineData(typeof(NuevoEnemigoY), "OnTriggerStay2D", 1f, 1, true)]
    [InlineData(typeof(ControlArañaVertical), "OnTriggerEnter2D", 1f, 1, true)]
    [InlineData(typeof(ControlEnemigoEffecto), "OnTriggerStay2D", 0.2f, 1, false)]
    [InlineData(typeof(EnemigoHueco), "OnTriggerEnter2D", 0.2f, 0, false)]
    public void DeLadoDañaUnaVezPorRecuperacionYPisadoMuereSueltaBibliaYCuentaLaAccion(Type tipo, string contacto, float desaparece, int particulas, bool muerto)
    {
        Component enemigo = Enemigo(tipo);
        Vector3 p = enemigo.transform.position;
        // A side hit from 0.5 to the left takes health from 100% to 85% and knocks the pioneer
        // left, to negative x velocity.
        Tocar(enemigo, contacto, p.x - 0.5f, p.y);
        Assert.Equal("85%", Canvas.vida.text);
        Assert.True(Pionero.rb2d.velocity.x < 0);
        // A second hit straight away leaves 85%, so damage is limited to one hit per recovery
        // period.
        Tocar(enemigo, contacto, p.x - 0.5f, p.y);
        Assert.Equal("85%", Canvas.vida.text);
        // 1.1 s is 55 frames, enough to leave the recovery period before the stomp.
        StandIn.Run(1.1f);

        p = enemigo.transform.position;
        Tocar(enemigo, "OnTriggerEnter2D", p.x, p.y + 1);

        Assert.Equal(10, Pionero.rb2d.velocity.y);
        // Con la marca de muerto, volver a caer encima mientras muere no lo mata otra vez.
        if (muerto) Tocar(enemigo, "OnTriggerEnter2D", p.x, p.y + 1);
        // Run(0.18) is 9 frames and no Bible yet; the tenth frame, 0.20 s after the stomp, spawns
        // exactly one.
        StandIn.Run(0.18f);
        Assert.Equal(0, Copias("Biblia"));
        StandIn.Run(0.02f);
        Assert.Equal(1, Copias("Biblia"));
        Assert.Equal(particulas, Copias("particulas"));
        Assert.Equal(1, Save.CantidadDeAccionesRealizadas[0]);
        Assert.Equal("85%", Canvas.vida.text);
        // The enemy must be gone desaparece + 0.04 s after the stomp: for desaparece 1 this runs
        // 0.84 s, 42 frames; for 0.2 it runs 2 frames.
        StandIn.Run(desaparece - 0.16f);
        Assert.True(enemigo == null);
    }

    [Theory]
    [InlineData("estados", true)]
    [InlineData("AtaqueEspecial", true)]
    [InlineData("LeyendoBiblia", false)]
    public void DeLadoElSuperYElAtaqueEspecialMatanYLeyendoNadieSeDaña(string estado, bool muere)
    {
        ControlEnemigoMejorado enemigo = Enemigo<ControlEnemigoMejorado>();
        // The estados case sets the counter to 2; the others set an animator flag on the pioneer.
        if (estado == "estados") Pionero.estados = 2;
        else Pionero.anim.SetBool(estado, true);

        Tocar(enemigo, "OnTriggerEnter2D", enemigo.transform.position.x - 0.5f, 0);
        // 1.02 s is 51 frames; health stays 100% in every case, and only the two power cases kill
        // and drop a Bible.
        StandIn.Run(1.02f);

        Assert.Equal(muere, enemigo == null);
        Assert.Equal(muere ? 1 : 0, Copias("Biblia"));
        Assert.Equal("100%", Canvas.vida.text);
    }

    [Fact]
    public void UnaPelotaMataAlEnemigoYSeQuita()
    {
        ControlEnemigo enemigo = Enemigo<ControlEnemigo>();
        GameObject pelota = new GameObject("Pelota") { tag = "Pelota" };

        enemigo.SendMessage("OnCollisionEnter2D", new Collision2D(pelota));
        // Two frames suffice for the ball to be gone; the enemy goes within the following second.
        StandIn.Run(0.04f);

        Assert.True(pelota == null);
        StandIn.Run(1);
        Assert.True(enemigo == null);
        Assert.Equal(1, Copias("Biblia"));
    }

    [Fact]
    public void LaPatrullaGiraEnSusLimites()
    {
        ControlEnemigoMejorado enemigo = Enemigo<ControlEnemigoMejorado>();
        // The pioneer is put at x 50, far from the enemy at the origin.
        Pionero.transform.position = new Vector3(50, 0, 0);
        enemigo.SendMessage("OnBecameVisible");

        // After 2.2 s the patrol has turned to face left with scale x -0.5, and in the next second
        // it covers more than 0.9 units leftward.
        StandIn.Run(2.2f);
        Assert.False(enemigo.mirandoDerecha);
        Assert.Equal(-0.5f, enemigo.transform.localScale.x);
        float x = enemigo.transform.position.x;
        StandIn.Run(1);
        Assert.True(enemigo.transform.position.x < x - 0.9f);
    }

    [Theory]
    [InlineData(typeof(ControlEnemigo))]
    [InlineData(typeof(ControlEnemigoMejorado))]
    [InlineData(typeof(ControlEnemigoMejoradoY))]
    [InlineData(typeof(ControlEnemigoMejoradoConVida))]
    [InlineData(typeof(NuevoEnemigo))]
    [InlineData(typeof(NuevoEnemigoY))]
    [InlineData(typeof(NuevoEnemigoConVida))]
    [InlineData(typeof(ControlArañaVertical))]
    public void FueraDeCamaraEsperaVisiblePatrullaYMuertoYaNoLoMueve(Type tipo)
    {
        Component enemigo = Enemigo(tipo);
        Rigidbody2D cuerpo = enemigo.GetComponent<Rigidbody2D>();
        Vector3 inicio = enemigo.transform.position;
        // 25 frames with no OnBecameVisible must leave the position exactly as it was.
        StandIn.Run(0.5f);
        Assert.True(inicio == enemigo.transform.position);

        enemigo.SendMessage("OnBecameVisible");
        StandIn.Run(0.1f);
        Assert.True(cuerpo.velocity != Vector3.zero);

        enemigo.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject { tag = "Pelota" }));
        // Sin gravedad en el motor sustituto: el cuerpo muerto solo se mueve si algo lo empuja.
        cuerpo.velocity = Vector3.zero;
        Vector3 muerto = enemigo.transform.position;
        StandIn.Run(0.5f);
        Assert.True(muerto == enemigo.transform.position);
    }

    [Fact]
    public void ElQuePatrullaConFuerzaGiraAlArrancarYAlChocar()
    {
        ControlEnemigo enemigo = Enemigo<ControlEnemigo>();
        // At 1.5 units per second, one second is 50 frames of about 0.03 units, hence the bound of
        // -1.4 after turning left.
        enemigo.maxSpeed = 1.5f;
        enemigo.SendMessage("OnBecameVisible");

        StandIn.Run(1);
        Assert.Equal(-0.5f, enemigo.transform.localScale.x);
        Assert.True(enemigo.transform.position.x < -1.4f);
        // Una pared lo deja quieto.
        enemigo.GetComponent<Rigidbody2D>().velocity = Vector3.zero;
        float x = enemigo.transform.position.x;
        StandIn.Run(1);
        Assert.Equal(0.5f, enemigo.transform.localScale.x);
        Assert.True(enemigo.transform.position.x > x + 1.4f);
    }

    [Fact]
    public void ElPerseguidorVaHaciaElPioneroDentroDeSuVision()
    {
        NuevoEnemigo enemigo = Enemigo<NuevoEnemigo>();
        enemigo.visionRadius = 3;
        enemigo.SendMessage("OnBecameVisible");
        // The pioneer at (-1, 2) is about 2.24 units away, inside the radius 3, so the enemy
        // climbs and faces left.
        Pionero.transform.position = new Vector3(-1, 2, 0);

        StandIn.Run(0.5f);

        Assert.True(enemigo.transform.position.y > 0.3f);
        Assert.Equal(-0.5f, enemigo.transform.localScale.x);
    }

    [Theory]
    [InlineData(typeof(ControlEnemigoMejoradoConVida))]
    [InlineData(typeof(NuevoEnemigoConVida))]
    public void ConVidaMuereAlSegundoPisoteYSuBarraSeAchica(Type tipo)
    {
        // dynamic lets the test read the health field on either type without a shared base class.
        dynamic enemigo = Enemigo(tipo);
        Tocar(enemigo, "OnTriggerEnter2D", 0, 1);
        Assert.Equal(10, Pionero.rb2d.velocity.y);
        // The first stomp bounces the pioneer and halves the health bar's x scale to 0.5 without
        // killing the enemy.
        Assert.Equal(0.5f, ((SpriteRenderer)enemigo.health).transform.localScale.x);
        StandIn.Run(1.2f);
        Assert.False(enemigo == null);
        Assert.Equal(0, Copias("Biblia"));

        Tocar(enemigo, "OnTriggerEnter2D", enemigo.transform.position.x, 1);
        StandIn.Run(1.02f);

        Assert.True(enemigo == null);
        Assert.Equal(1, Copias("Biblia"));
        Assert.Equal(1, Save.CantidadDeAccionesRealizadas[0]);
    }

    [Theory]
    [InlineData(3f, "Derecha", "PelotaFutbol2")]
    [InlineData(-3f, "Izquierda", "PelotaFutbol")]
    public void ElDeDistanciaMiraAlPioneroYDisparaDeEseLado(float x, string lado, string pelota)
    {
        EnemigoAtaqueDistancia enemigo = Enemigo<EnemigoAtaqueDistancia>();
        enemigo.Escala = 1;
        enemigo.visionRadius = 5;
        enemigo.shootRatio = 0.5f;
        // With the enemy at x 0, a ball fired to the right should appear at offsetX2, x 1, and one
        // fired to the left at offsetX, x -1, which equals the sign of the pioneer's x.
        enemigo.offsetX = -1;
        enemigo.offsetX2 = 1;
        Pionero.transform.position = new Vector3(x, 0, 0);
        Animator anim = enemigo.GetComponent<Animator>();
        // Fuera de camara no dispara.
        StandIn.Run(0.6f);
        Assert.False(anim.GetBool("Derecha") || anim.GetBool("Izquierda"));

        enemigo.SendMessage("OnBecameVisible");
        StandIn.Run(0.6f);
        // With Escala 1 the enemy's x scale is the opposite sign of the pioneer's side: -1 for the
        // pioneer at x 3.
        Assert.Equal(-Math.Sign(x), enemigo.transform.localScale.x);
        Assert.True(anim.GetBool(lado));
        Assert.False(anim.GetBool(lado == "Derecha" ? "Izquierda" : "Derecha"));
        enemigo.SendMessage("Ataque" + lado);
        Assert.Equal(Math.Sign(x), StandIn.Objects.Single(o => o.name == pelota + "(Clone)").transform.position.x);

        enemigo.SendMessage("OnCollisionEnter2D", new Collision2D(new GameObject { tag = "Pelota" }));
        // Muerto y a la vista ya no apunta ni dispara.
        enemigo.SendMessage("Desactivador");
        StandIn.Run(0.6f);
        Assert.False(anim.GetBool("Derecha") || anim.GetBool("Izquierda"));
        // 0.6 + 0.42 = 1.02 s after the kill the enemy is gone.
        StandIn.Run(0.42f);
        Assert.True(enemigo == null);
    }

    [Fact]
    public void ElPecadoDañaSalvoAlQueLeeYEseLoVenceConUnPremio()
    {
        Pecado pecado = Enemigo<Pecado>();
        // The pecado sits at the origin, so a touch at x 0.5 damages the pioneer once to 85%; the
        // following 1.1 s clears the recovery period.
        Tocar(pecado, "OnTriggerStay2D", 0.5f, 0);
        Assert.Equal("85%", Canvas.vida.text);
        StandIn.Run(1.1f);
        Pionero.anim.SetBool("LeyendoBiblia", true);

        // While reading, the enter and stay contacts defeat the pecado within 11 frames, dropping
        // exactly one of the three Premio prefabs and leaving health at 85%.
        Tocar(pecado, "OnTriggerEnter2D", 0.5f, 0);
        Tocar(pecado, "OnTriggerStay2D", 0.5f, 0);
        StandIn.Run(0.22f);

        Assert.True(pecado == null);
        Assert.Equal(1, Copias("Premio0") + Copias("Premio1") + Copias("Premio2"));
        Assert.Equal(1, Copias("particulas"));
        Assert.Equal(1, Save.CantidadDeAccionesRealizadas[0]);
        Assert.Equal("85%", Canvas.vida.text);
    }

    [Theory]
    [InlineData("", true, false, "85%")]
    [InlineData("estados", true, true, "100%")]
    [InlineData("AtaqueEspecial", true, true, "100%")]
    [InlineData("estados", false, false, "100%")]
    [InlineData("AtaqueEspecial", false, false, "100%")]
    public void ElFuegoSeApagaConElPoderSiSePuedeYSiNoDaña(string poder, bool destruible, bool apagado, string vida)
    {
        Fuego fuego = Enemigo<Fuego>();
        fuego.SePodraDestruir = destruible;
        if (poder == "estados") Pionero.estados = 2;
        else if (poder != "") Pionero.anim.SetBool(poder, true);

        Tocar(fuego, "OnTriggerEnter2D", -0.5f, 0);
        StandIn.Run(0.22f);

        Assert.Equal(apagado, fuego == null);
        Assert.Equal(vida, Canvas.vida.text);
    }
}
