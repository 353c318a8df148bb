// El arranque del juego sin motor: hace la parte del motor (cargar escenas, crear sus objetos,
// correr los cuadros y entregar los contactos de la fisica) con las clases reales de src/ sobre el
// motor sustituto de stubs/. Argumento: el personaje, de 0 a 3 (por defecto 0).
using System;
using UnityEngine;

int personaje = args.Length > 0 ? int.Parse(args[0]) : 0;

Escena.Conservados();
SaveManager.instance.SeleccionadorDePersonaje(personaje);
Escena.Prefabs();
Escena.Nivel(6);

NuevoEnemigo enemigo = Escena.Objeto<NuevoEnemigo>(5, 0);
enemigo.Daño = 60;
enemigo.Accion = 10;
CaramelitoController caramelo = Escena.Objeto<CaramelitoController>(8, 0, true);
EstrellaPuntoController estrella = Escena.Objeto<EstrellaPuntoController>(10, 0, true);
PasadordeNiveles salida = Escena.Objeto<PasadordeNiveles>(12, 0);

CanvasScript canvas = CanvasScript.instance;

void Mostrar(string paso)
{
    string menu = canvas.MenuVictoria.activeSelf ? "victoria " + canvas.textoActual.text : canvas.MenuDerrota.activeSelf ? "derrota" : "-";
    Console.WriteLine($"{paso,-26} {canvas.IndicadorDelNivelTextual.text}  tiempo {canvas.tiempoText.text,-5} vida {canvas.vida.text,-5} estrellas {canvas.PuntosParaEstrella}  menu {menu}");
}

Console.WriteLine($"Pionero {Escena.Jugadores[personaje]}, escena 6");
StandIn.Run(1.1f);
Mostrar("Fundido terminado");
canvas.IniciarNivel();
StandIn.Run(3f);
Mostrar("3 s de juego");
Escena.Tocar(enemigo, "OnTriggerStay2D", enemigo.transform.position.x - 0.5f, 0);
StandIn.Frame();
Mostrar("Golpe de lado");
StandIn.Run(1.5f);
Escena.Tocar(enemigo, "OnTriggerEnter2D", enemigo.transform.position.x, 1);
StandIn.Run(1.2f);
Mostrar(enemigo == null ? "Enemigo pisado" : "Enemigo sigue");
Escena.Tocar(caramelo, "OnTriggerEnter2D", 8, 0);
StandIn.Frame();
Mostrar("Caramelo");
Escena.Tocar(estrella, "OnTriggerEnter2D", 10, 0);
StandIn.Frame();
Mostrar("Estrella");
Escena.Tocar(salida, "OnCollisionEnter2D", 12, 0);
StandIn.Frame();
Mostrar("Salida");
StandIn.Run(4.1f);
Mostrar("4 s despues");

SaveState save = SaveManager.instance.state;
Console.WriteLine($"Guardado: oro {save.gold}, niveles completados {save.completedLevel}, estrellas del nivel 0 {save.EstrellasPorNiveles[0]}, " +
    $"estrellas obtenidas {save.EstrellasObtenidas}, enemigos vencidos (accion 10) {save.CantidadDeAccionesRealizadas[10]}");
