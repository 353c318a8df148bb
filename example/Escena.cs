using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Lo que harian las escenas y los prefabs del juego, que no estan aqui: crea los objetos que se
/// conservan entre escenas, registra los prefabs que InstanciadorNiveles carga y arma un nivel.
/// Lo usan el ejemplo y las pruebas.
/// </summary>
public static class Escena
{
    public static readonly string[] Jugadores = { "Jugador", "JugadorMoreno", "JugadorCatira", "JugadorMorena" };

    /// <summary>
    /// Los objetos de la escena 0 que se conservan: SaveManager, Manager, GameManager,
    /// AudioManager e InventarioManager con una base de datos pequeña.
    /// </summary>
    public static void Conservados()
    {
        new GameObject("SaveManager").AddComponent<SaveManager>();
        new GameObject("Manager").AddComponent<Manager>();
        GameManager gameManager = new GameObject("GameManager").AddComponent<GameManager>();
        gameManager.appId = "app-de-prueba";
        gameManager.gameID = "juego-de-prueba";
        new GameObject("AudioManager").AddComponent<AudioManager>();
        InventarioManager inventario = new GameObject("InventarioManager").AddComponent<InventarioManager>();
        inventario.baseDatos = new BaseDeDatos();
        foreach (string nombre in new[] { "Soga", "Semilla", "Bandera" })
        {
            inventario.baseDatos.baseDatos.Add(new ObjetoInventario { name = nombre });
        }
    }

    /// <summary>
    /// Los prefabs de Resources: los cuatro pioneros, el Canvas del nivel y el EventSystem.
    /// </summary>
    public static void Prefabs()
    {
        foreach (string nombre in Jugadores)
        {
            GameObject jugador = StandIn.Asset(nombre);
            jugador.tag = "Player";
            jugador.AddComponent<Rigidbody2D>();
            jugador.AddComponent<Animator>();
            jugador.AddComponent<Collider2D>();
            jugador.AddComponent<AudioSource>();
            jugador.AddComponent<PlayerController>();
            StandIn.Prefab(nombre, jugador);
        }

        GameObject canvas = StandIn.Asset("Canvas");
        canvas.AddComponent<Animator>();
        CanvasScript script = canvas.AddComponent<CanvasScript>();
        script.fadeGroup = canvas.AddComponent<CanvasGroup>();
        // El menu de victoria, con las estrellas que se animan al abrirse.
        script.MenuVictoria = StandIn.Asset("MenuVictoria");
        script.MenuVictoria.transform.parent = canvas.transform;
        GameObject estrellas = StandIn.Asset("Estrellas");
        estrellas.transform.parent = script.MenuVictoria.transform;
        estrellas.AddComponent<Animator>();
        estrellas.AddComponent<Controladorestrellas>();
        // El nivel espera en el panel de inicio hasta que se toca IniciarNivel.
        script.Iniciador = false;
        foreach (GameObject oculto in new[] { script.Pausa, script.MenuVictoria, script.MenuDerrota, script.BotonArriba, script.BotonAbajo,
            script.ManoAlmacen, script.ManoClick, script.Inventario, script.PanelMisiones, script.PublicidadVista, script.PublicidadNoVista,
            script.PublicidadNegativa, script.PublicidadPositiva, script.Cargador, script.PanelValoración, script.BannerCuadrado })
        {
            oculto.SetActive(false);
        }
        StandIn.Prefab("Canvas", canvas);
        StandIn.Prefab("EventSystem", StandIn.Asset("EventSystem"));
    }

    /// <summary>
    /// Carga la escena de un nivel (6 a 19): la MainCamera y el InstanciadorNiveles, que crea el
    /// pionero elegido y el Canvas.
    /// </summary>
    public static void Nivel(int escena)
    {
        SceneManager.LoadScene(escena);
        GameObject camara = new GameObject("Main Camera") { tag = "MainCamera" };
        camara.AddComponent<Camera>();
        camara.AddComponent<CamaraPionero>();
        new GameObject("InstanciadorNiveles").AddComponent<InstanciadorNiveles>();
    }

    /// <summary>
    /// El pionero se pone en x, y y la fisica entrega el contacto (trigger o colision) al objeto.
    /// </summary>
    public static void Tocar(Component objeto, string mensaje, float x, float y)
    {
        PlayerController pionero = PlayerController.instance;
        pionero.transform.position = new Vector3(x, y, 0);
        objeto.SendMessage(mensaje, mensaje.Contains("Collision") ? new Collision2D(pionero.gameObject) : pionero.GetComponent<Collider2D>());
    }

    /// <summary>
    /// Un objeto del nivel en x, y con el componente T; con padre, T va en un hijo (los que
    /// destruyen a su padre al ser tomados).
    /// </summary>
    public static T Objeto<T>(float x, float y, bool conPadre = false) where T : Component
        => (T)Objeto(typeof(T), x, y, conPadre);

    public static Component Objeto(System.Type tipo, float x, float y, bool conPadre = false)
    {
        GameObject objeto = new GameObject(tipo.Name);
        objeto.transform.position = new Vector3(x, y, 0);
        if (conPadre)
        {
            objeto.transform.parent = new GameObject(tipo.Name + "Padre").transform;
        }
        objeto.AddComponent<Rigidbody2D>();
        objeto.AddComponent<Animator>();
        objeto.AddComponent<Collider2D>();
        objeto.AddComponent<SpriteRenderer>();
        return objeto.AddComponent(tipo);
    }
}
