using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Cada prueba empieza con el motor limpio y los objetos de la escena 0 (Escena.Conservados).
/// </summary>
public abstract class Prueba
{
    protected Prueba()
    {
        StandIn.Reset();
        Escena.Conservados();
    }

    protected static SaveState Save => SaveManager.instance.state;
    protected static PlayerController Pionero => PlayerController.instance;
    protected static CanvasScript Canvas => CanvasScript.instance;
    protected static Collider2D Cuerpo => Pionero.GetComponent<Collider2D>();

    /// <summary>Carga la escena del nivel con el pionero y el Canvas, y corre un cuadro.</summary>
    protected static CanvasScript Nivel(int escena = 6)
    {
        Escena.Prefabs();
        Escena.Nivel(escena);
        StandIn.Frame();
        return CanvasScript.instance;
    }

    /// <summary>Cuantas copias de ese prefab hay en la escena.</summary>
    protected static int Copias(string nombre) => StandIn.Objects.Count(o => o.name == nombre + "(Clone)");

    protected static void Tocar(Component objeto, string mensaje, float x, float y) => Escena.Tocar(objeto, mensaje, x, y);
}
