/*
 * Drives the in-level HUD of a Unity 2D game as a scene-wide singleton. Awake reads the chosen
 * character's health, energy and time limit from SaveManager, and Start skins the buttons and bars
 * for that character and fills health and energy. Each frame, Update runs a small state machine on
 * SuicheDeNegro that fades the screen in, counts the level timer down, and hands scene changes to
 * the Cargador loader object. Pause, the mission panel, defeat and victory menus, star scoring,
 * Unity Ads rewarded videos and Tappx interstitials all go through the shared `active` flag,
 * Time.timeScale and the canvas Animator's "Variable" integer.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;

/// <summary>
/// Other scripts reach this HUD through the static `instance`, so only the most recently awakened
/// copy receives calls.
/// </summary>
public class CanvasScript : MonoBehaviour
{
    public InstanciadorGotas instagota;
    public static CanvasScript instance { get; set; }
    /// <summary>
    /// Alpha lost per second during the fade-in; with 1.0 the cover disappears one second after the
    /// scene loads.
    /// </summary>
    private float fadeInSpeed = 1.0f;
    public Text tiempoText;
    /// <summary>
    /// Seconds left in the level. Update lowers it while playing, and rewarded ads and revives add
    /// 30 at a time.
    /// </summary>
    public float tiempo;
    public Image spr2;
    public Image spr3;
    public GameObject BotonAtaque;
    public GameObject Marcador;
    public GameObject BotonAtaque2;
    public GameObject BotonAtaque3;
    public Text textoMuniciones;
    /// <summary>
    /// Current health, kept between 0 and MaxHp by TakeDamage; the health bar's x scale is hp /
    /// MaxHp.
    /// </summary>
    public float hp;
    public float MaxHp;
    public Image health;
    public Text vida;
    public float Energia;
    public float MaxEnergia;
    public Image ImagenEnergia;
    private float time;
    public Text textoDePuntaje;
    public int puntajeGanado;
    public Text textoMayor;
    public Text textoActual;
    public GameObject ManoAlmacen;
    public GameObject ManoClick;
    public bool Manobool = false;
    public bool ManoClickbool = false;
    public bool PalabraInteractiva=false;
    /// <summary>
    /// True while the pause menu or mission panel holds the game frozen; Update stops the timer
    /// while it is set.
    /// </summary>
    public bool active;
    public GameObject Pausa;
    public bool Victoria;
    public GameObject MenuVictoria;
    public bool Derrota;
    public GameObject MenuDerrota;
    public GameObject Cuadro_tiempo;
    public GameObject Cuadro_Puntos;
    public GameObject Cuadro_Estrellas;
    /// <summary>
    /// Takes integer "Variable" as seen in this class: 1 in play, 2 paused, 3 missions, 4 defeat, 5
    /// victory.
    /// </summary>
    Animator Animador_Canvas;
    Animator Animador_tiempo;
    Animator Animador_Puntos;
    Animator Animador_BarraDeVida;
    Animator Animador_Estrellas;
    public CanvasGroup fadeGroup;
    /// <summary>
    /// Stars earned in this run. calcularestrellas may raise it to the best value already saved for
    /// the level.
    /// </summary>
    public int PuntosParaEstrella;
    public int PuntosParaEstrellaDeVictoria;
    public GameObject BotonArriba;
    public GameObject BotonAbajo;
    /// <summary>
    /// Build index loaded after a won level, set by CompleteLevel as currentLevel + 6; the value 20
    /// is redirected to scene 5 instead.
    /// </summary>
    public int ValorParaCambioNivel;
    /// <summary>
    /// False while the start panel waits for the player. IniciarNivel sets it to true, which starts
    /// the timer branch of Update.
    /// </summary>
    public bool Iniciador=true;
    public bool UnSoloIntentoLuegoDeAhogarse=true;
    public bool IntentoDeReanimacion=true;
    public Text IndicadorDelNivelTextual;
    public GameObject PanelDeInicio;
    public Sprite[] BotonesDeMover;
    public Sprite[] BotonesDeSalto;
    public Sprite[] BotonesDePoderEspecial;
    public Sprite[] BotonesDePelota;
    public Sprite[] BarrasDeEnergia;
    public Sprite[] CarasDePioneros;
    public Sprite[] PelotasBonus;
    public GameObject BotonIzquierda;
    public GameObject BotonDerecha;
    public GameObject ImagenDePionero;
    public GameObject BotonSalto;
    public GameObject BarraDeEnergia;
    public GameObject PelotaBonus;
    public GameObject Estrella1;
    public GameObject Estrella2;

    public GameObject Estrella3;
    public GameObject Inventario;
    public GameObject PanelMisiones;
    public Image ImagenObjetoMision;
    
    public Text Requiere;
    public Text CantidadObjetoMisiones;
    public Sprite[] imagenesMisiones;
    public GameObject BotonParaPublicidad;
    public GameObject PublicidadVista;
    public GameObject PublicidadNoVista;
    public Animator anim;

    GameObject camara;
    public Camera camara2;
    public GameObject BotonDeReanimacion;
    public GameObject PublicidadNegativa;
    public GameObject PublicidadPositiva;
    public GameObject ObjetoGuardado;
    public int SuicheDeNegro;
    public Sprite[] imagenesIconoGuardado;
    public GameObject Banner;
    public GameObject BannerCuadrado;
    public GameObject imagenDeSonido;
    public GameObject imagenDeMusica;
    public GameObject ImagenDeVibracion;
    public GameObject Cargador;
    public bool cerradorDeUpdate=false;
    public GameObject cuadroVida;
    public GameObject objetogotas;
    
    public GameObject BotonDeRevivirPorBiblia;
    /// <summary>
    /// Set by CambioEscena once the defeat menu opens; Update reads it to refresh the revive ad
    /// button.
    /// </summary>
    public bool VerificadorDeMuerte=false;
    
    public string EnlaceValoracionDelJuego;
    public GameObject PanelValoración;
    /// <summary>
    /// When a second copy awakens, it destroys the older copy's GameObject and takes the static
    /// slot, so the newest HUD always wins.
    /// </summary>
    public void Awake()
    {
         if (instance == null)
        {
          instance = this;
        }
        else if (instance != this)
         {
             Destroy(instance.gameObject);
             instance = this;
         }
        
        // Starts loading an interstitial early so MostrarIntersticial can find one ready later in
        // the level.
        TappxManagerUnity.instance.loadInterstitial(false);
       
        // Starts fully covered; Update then fades the CanvasGroup out.
        fadeGroup.alpha = 1;
        // Vida, Energia and the time come from save arrays indexed by the chosen character, so
        // PersonajeElegido must be a valid index into each array.
        MaxHp = SaveManager.instance.state.Vida[SaveManager.instance.state.PersonajeElegido];
        MaxEnergia = SaveManager.instance.state.Energia[SaveManager.instance.state.PersonajeElegido];
        tiempo = SaveManager.instance.state.Tiempo;
        
       
    }

    // Start is called before the first frame update

    
    public void Start()
    {
         // Time.timeScale is global and this class sets it to 0 for pause and panels, so it is
         // reset here in case the previous scene left it at 0.
         MobileAds.Initialize(GameManager.instance.appId);
         Time.timeScale = 1;
         TappxManagerUnity.instance.show(TappxSDK.TappxSettings.POSITION_BANNER.BOTTOM, false);
         // Runs before the animators are fetched below; it only swaps sprites, so it does not need
         // them.
         ConfiguradorInterfaz();
         
         BotonAtaque3.GetComponent<Image>().enabled = false;
         EscribirNivelDondeEstoy();
          // Every Activadorde… and Desactivadorde… method uses these animators, so those methods
          // must not run before Start has cached them.
          Animador_Puntos = Cuadro_Puntos.GetComponent<Animator>();
          Animador_tiempo = Cuadro_tiempo.GetComponent<Animator>();
          Animador_Canvas = this.GetComponent<Animator>();
          Animador_Estrellas = Cuadro_Estrellas.GetComponent<Animator>();
          Animador_BarraDeVida= cuadroVida.GetComponent<Animator>();


        spr2 = BotonAtaque2.GetComponent<Image>();
        spr3 = BotonAtaque3.GetComponent<Image>();
        camara = GameObject.FindWithTag("MainCamera");
        camara2 = camara.GetComponent<Camera>();


        // Awake has already loaded the maxima, so the run begins with full health and energy.
        hp = MaxHp;
        Energia = MaxEnergia;
        AudioManager.instance.DetenerMusica();
        AudioManager.instance.VerificarMusica();
        AudioManager.instance.VerificarSonido();
        OpcionesImagenes();
        AudioManager.instance.FuncionGenero();




            UpdateVidaText();
            System.GC.Collect();
    }


    // Update is called once per frame
    public void Update()
    {
        time += Time.deltaTime;
        
        // SuicheDeNegro drives the screen state: 0 fade pending, 1 in play, 2 next level, 3 Menu
        // (scene 2), 4 restart, 5 level list (scene 5). Values above 1 are handled once, on the
        // frame that shows the loader.
        if (SuicheDeNegro == 0)
        {


            // Fade-in example with fadeInSpeed 1: at 0.25 s after load, alpha is 0.75; the branch
            // below fires once alpha equals exactly 0.
            fadeGroup.alpha = 1 - Time.timeSinceLevelLoad * fadeInSpeed;
            
            // The start panel is still waiting. The rewarded-ad button is enabled only if Unity
            // Ads is initialized and the "rewardedVideo" placement is ready; otherwise it is
            // disabled and initialization is started if needed.
            if (fadeGroup.alpha == 0 && Iniciador==false)
            {
                
                if (!Advertisement.isInitialized || !Advertisement.IsReady("rewardedVideo"))
                {
                    BotonParaPublicidad.GetComponent<Button>().interactable = false;
                    if (!Advertisement.isInitialized)
                    {
                        Advertisement.Initialize(GameManager.instance.gameID);
                    }
                    
                }
                else
                {
                    BotonParaPublicidad.GetComponent<Button>().interactable = true;
                }
                AudioManager.instance.FuncionBajarVolumenAccionesJugador(true);
                // Freezes the player's physics until IniciarNivel makes the body dynamic again.
                PlayerController.instance.rb2d.isKinematic = true;
                SuicheDeNegro = 1;
                System.GC.Collect();
            }
            else if(Iniciador)
            {
                fadeGroup.alpha = 0;
                SuicheDeNegro = 1;
                System.GC.Collect();
            }
            

        }
       else if(SuicheDeNegro>1 && Cargador.activeSelf == false)
        {
            
            // Transitions can be requested from the paused menu, where timeScale is 0, so time is
            // restored first.
            Time.timeScale = 1;
            AudioManager.instance.MusicaEspecial = false;
            if (SuicheDeNegro == 2)
            {
              
                if (ValorParaCambioNivel == 20)
                {
                    BannerCuadrado.SetActive(false);
                    AudioManager.instance.DetenerMusica();
                  
                    SaveManager.instance.ADondeDeboir = 5;
                    Cargador.SetActive(true);
                }
                else
                {
                        SaveManager.instance.ADondeDeboir = ValorParaCambioNivel;
                        BannerCuadrado.SetActive(false);
                        // Analytics gets ValorParaCambioNivel - 5. For example, after
                        // CompleteLevel raises currentLevel to 3, ValorParaCambioNivel is 9 and
                        // the event logs level 4.
                        int resultado= ValorParaCambioNivel-5;
                        Analytics.CustomEvent("NivelesJugados", new Dictionary<string, object>
                        {
                            { "Nivel", resultado}
                        });
                        Cargador.SetActive(true);
                }
            }
        else if(SuicheDeNegro == 3)
            {
                AudioManager.instance.DetenerMusica();
                BannerCuadrado.SetActive(false);
                SaveManager.instance.ADondeDeboir = 2;
                Cargador.SetActive(true);
            }
            else if(SuicheDeNegro == 4)
            {
                AudioManager.instance.DetenerMusica();
                Cargador.SetActive(true);
                // The restart event logs the previous destination minus 5, so it must be read
                // before the next line overwrites ADondeDeboir with the build index of the first
                // loaded scene.
                int resultado = SaveManager.instance.ADondeDeboir - 5;
                Analytics.CustomEvent("NivelesReiniciados", new Dictionary<string, object>
                        {
                            { "Nivel", resultado}
                        });
                SaveManager.instance.ADondeDeboir= SceneManager.GetSceneAt(0).buildIndex;
            }

            else if(SuicheDeNegro==5)
            {
                BannerCuadrado.SetActive(false);
                AudioManager.instance.DetenerMusica();

                SaveManager.instance.ADondeDeboir = 5;
                Cargador.SetActive(true);
            }
        }
       else if(SuicheDeNegro==1 && Iniciador==false)
        {
            if(VerificadorDeMuerte == true)
            {
                if (!Advertisement.isInitialized || !Advertisement.IsReady("rewardedVideo"))
                {
                    BotonDeReanimacion.GetComponent<Button>().interactable = false;
                    if (!Advertisement.isInitialized)
                    {
                        Advertisement.Initialize(GameManager.instance.gameID);
                    }
                }
                else
                {
                    BotonDeReanimacion.GetComponent<Button>().interactable = true;
                }
            }
            
        }
        else if(Iniciador==true)
        {
             
             if (SuicheDeNegro == 1)
             {
            
                // The clock counts down only while the player has neither won nor died and no
                // pause or mission panel is open.
                if(PlayerController.instance.PioneroGanaste==false && PlayerController.instance.PioneroMuerto == false && active == false)
                {
                    
                tiempo -= Time.deltaTime;

                // The cast applies before the division. For example, tiempo 95.7 becomes 95,
                // giving 1 minute and 35 seconds, shown as "1:35".
                int minutos = (int)tiempo / 60;
                int segundos = (int)tiempo % 60;
                tiempoText.text = minutos.ToString("0") + ":" + segundos.ToString("00");
                    if (minutos == 0)
                    {
                       
                        // In the last minute, 31–59 s stay white; 1–30 s turn red and open the
                        // warning animation.
                        if (segundos > 30)
                        {
                            tiempoText.color = Color.white;
                            Animador_tiempo.SetBool("Open", false);

                        }

                        else if (segundos <= 30 && segundos >= 1)
                        {
                            
                            tiempoText.color = Color.red;
                            Animador_tiempo.SetBool("Open", true);
                        }
                        
                        else if (segundos == 0)
                        {
                            minutos = 0;
                            segundos = 0;
                            tiempo = 0;
                            
                            PlayerController.instance.PioneroMuerto = true;
                            PlayerController.instance.FuncionGanadorOPerdedor();
                            // The defeat menu opens four seconds later, leaving room for the
                            // player's death handling in FuncionGanadorOPerdedor.
                            Invoke("CambioEscena",4);
                            // The analytics level number is the active scene's build index minus
                            // 5.
                            int resultado = SceneManager.GetSceneAt(0).buildIndex - 5;
                            Analytics.CustomEvent("PerderPorTiempo", new Dictionary<string, object>
                            {
                                { "Nivel", resultado}
                            });
                        }



                    }

                    else if (minutos > 0)
                    {
                        tiempoText.color = Color.white;
                        Animador_tiempo.SetBool("Open", false);
                        
                    }
                }

                else if(PlayerController.instance.PioneroGanaste == true || PlayerController.instance.PioneroMuerto == true)
                {

                    int minutos = (int)tiempo / 60;
                    int segundos = (int)tiempo % 60;
                    tiempoText.text = minutos.ToString("0") + ":" + segundos.ToString("00");
                    if (minutos == 0)
                    {

                        if (segundos <= 30)
                        {
                            Animador_tiempo.SetBool("Open", false);
                            tiempoText.color = Color.red;

                        }
                    }

                    else if (minutos > 0)
                    {
                        Animador_tiempo.SetBool("Open", false);
                        tiempoText.color = Color.white;

                    }
                }

            }
        }
    }
    

    /// <summary>
    /// Shows the score as a bare number in the score text.
    /// </summary>
    public void FuncionEscribir()
    {
        Escribir(textoDePuntaje, "", puntajeGanado);
    }

    /// <summary>
    /// Writes the title followed by the number. For example, Escribir(t, "x", 7) sets "x7".
    /// </summary>
    public void Escribir(Text texto, string titulo, int punt)
    {

        texto.text = titulo + punt;
    }

    /// <summary>
    /// Stores a score in PlayerPrefs under the given key; FuncionVictoria reads "Puntaje_Actual"
    /// back.
    /// </summary>
    public void GuardarPuntaje(string clave, int punt)
    {
        PlayerPrefs.SetInt(clave, punt);
    }
    /// <summary>
    /// PlayerPrefs.GetInt returns 0 for a key that was never saved.
    /// </summary>
    public int RecuperarPuntaje(string clave)
    {
        return PlayerPrefs.GetInt(clave);
        }

        /// <summary>
        /// Shows the third attack button's image only once at least one point has been earned.
        /// </summary>
        public void FuncionBotonBiblia()
        {
            if (puntajeGanado >= 1)
            {
                BotonAtaque3.GetComponent<Image>().enabled = true;
            }
            else 
            {
                BotonAtaque3.GetComponent<Image>().enabled = false;
            }
           
        }

    /// <summary>
    /// Works as a toggle: it flips both the panel and `active`, so timeScale becomes 0 on open. The
    /// id must index imagenesMisiones and selects the item picture, and cantidad is shown as "X"
    /// plus the number.
    /// </summary>
    public void AbrirMisiones(int id, int cantidad, string texto)
    {
        PanelMisiones.SetActive(!PanelMisiones.activeInHierarchy);
        active = !active;
        Time.timeScale = active ? 0 : 1;
        Animador_Canvas.SetInteger("Variable", 3);
        CantidadObjetoMisiones.text = "X" + cantidad.ToString();
        ImagenObjetoMision.sprite = imagenesMisiones[id];
        Requiere.text = texto;
        System.GC.Collect();
    }
    /// <summary>
    /// Flips the panel and `active` back, restoring timeScale 1 after AbrirMisiones paused it, and
    /// restarts rain in the rain scenes.
    /// </summary>
    public void CerrarMisiones()
    {

        PanelMisiones.SetActive(!PanelMisiones.activeInHierarchy);
        active = !active;
        Time.timeScale = active ? 0 : 1;
        Animador_Canvas.SetInteger("Variable", 1);
        FuncionLluvia();
    }

    public void AbrirCerrarInventario()
    {
        Inventario.SetActive(!Inventario.activeInHierarchy);
    }
    /// <summary>
    /// Gives the defeat menu a four-second delay when the death comes from outside this class.
    /// </summary>
    public void InvocadorDeCambioEscena()
    {
        Invoke("CambioEscena", 4);

    }

    /// <summary>
    /// Opens the defeat menu. It also marks the death so Update can manage the revive ad button,
    /// and enables the gold-paid revive only when the save holds 300 gold or more.
    /// </summary>
    public void CambioEscena()
    {
        MostrarIntersticial();
        VerificadorDeMuerte = true;
        MenuDerrota.SetActive(true);
        TappxManagerUnity.instance.show(TappxSDK.TappxSettings.POSITION_BANNER.BOTTOM, false);
        Animador_Canvas.SetInteger("Variable", 4);
        System.GC.Collect();
        if (SaveManager.instance.state.gold >= 300)
        {
           
            BotonDeRevivirPorBiblia.GetComponent<Button>().interactable=true;
        }
        else
        {
           
            BotonDeRevivirPorBiblia.GetComponent<Button>().interactable = false;
        }
    }



    /// <summary>
    /// A negative amount heals. For example, with MaxHp 100 and hp 30, TakeDamage(-50) gives 80,
    /// while from hp 70 it clamps to 100.
    /// </summary>
    public void TakeDamage(float amount)
    {
        ActivadordeAnimacionBarraDeVida();
        hp = Mathf.Clamp(hp - amount,0, MaxHp);
        health.transform.localScale = new Vector2(hp/MaxHp,1);
        UpdateVidaText();
        // Mathf.Clamp returns exactly 0 at the lower bound, so the equality test is reliable.
        if (hp == 0)
        {
            PlayerController.instance.PioneroMuerto = true;
            PlayerController.instance.FuncionGanadorOPerdedor();
            Invoke("CambioEscena", 4);
            int resultado = SceneManager.GetSceneAt(0).buildIndex - 5;
            Analytics.CustomEvent("PerderPorVida", new Dictionary<string, object>
            {
                { "Nivel", resultado}
            });
        }
    }
    /// <summary>
    /// Clamped to between 0 and MaxEnergia like health, but reaching zero has no effect here.
    /// </summary>
    public void TakeEnergia(float amount)
    {
            Energia = Mathf.Clamp(Energia - amount, 0, MaxEnergia);
           ImagenEnergia.transform.localScale = new Vector2((Energia / MaxEnergia), 1);
        
    }
    public void UpdateVidaText()
    {
        // hp is a float, so a fractional value prints as is, for example 37.5 shows as "37.5%".
        vida.text = hp + "%";
    }
    public void UpdateMunicionesText()
    {
        // Shows the player's ammunition count prefixed with "x".
        textoMuniciones.text = "x" + PlayerController.instance.Municiones;
    }



    /// <summary>
    /// Raises Manobool for a short pulse that other code can poll, then hides the grab hand and
    /// calls the player's grab action.
    /// </summary>
    public void manoApretada()
    {
        Manobool = true;
        ManoAlmacen.SetActive(false);
        PlayerController.instance.agarrar();
        StartCoroutine(desactivadormanoapretada());


    }
    /// <summary>
    /// Same pulse pattern as manoApretada, for the interact hand, which opens the player's bag.
    /// </summary>
    public void manoClickApretada()
    {
        ManoClickbool = true;
        ManoClick.SetActive(false);
        PlayerController.instance.SonidoDeInteractuar();
            PlayerController.instance.funcionBolsito();


        StartCoroutine(desactivadormanoClickapretada());
    }
    public IEnumerator desactivadormanoapretada()
    {

        // WaitForSeconds uses scaled time, so while timeScale is 0 the flag stays true until play
        // resumes.
        yield return new WaitForSeconds(0.1f);
        Manobool = false;


    }
    public IEnumerator desactivadormanoClickapretada()
    {

        yield return new WaitForSeconds(0.1f);
        ManoClickbool = false;

    }

    /// <summary>
    /// Sets "Activo" as a short pulse; the matching Desactivador clears it after 0.09 s here and
    /// after 0.5 s in the methods below.
    /// </summary>
    public void ActivadordeAnimacionPuntos()
    {
        Animador_Puntos.SetBool("Activo",true);
        Invoke("DesactivadordeAnimacionPuntos",0.09f);
    }
    public void ActivadordeAnimacionTiempo()
    {
        Animador_tiempo.SetBool("Activo", true);
        Invoke("DesactivadordeAnimacionTiempo", 0.5f);
    }

    public void ActivadordeAnimacionBarraDeVida()
    {
        Animador_BarraDeVida.SetBool("Activo", true);
        Invoke("DesactivadordeAnimacionBarraDeVida", 0.5f);
    }


    public void ActivadordeAnimacionBarraEstrellas()
    {
        Animador_Estrellas.SetBool("Activo", true);
        Invoke("DesactivadordeAnimacionBarraEstrellas", 0.5f);
    }
    public void DesactivadordeAnimacionBarraEstrellas()
    {
        Animador_Estrellas.SetBool("Activo", false);
    }


    public void DesactivadordeAnimacionPuntos()
    {
        Animador_Puntos.SetBool("Activo", false);

    }
    public void DesactivadordeAnimacionTiempo()
    {

        Animador_tiempo.SetBool("Activo", false);
    }

    public void DesactivadordeAnimacionBarraDeVida()
    {

        Animador_BarraDeVida.SetBool("Activo", false);
    }

    /// <summary>
    /// These three only choose the state; Update runs the transition on a frame when the loader is
    /// inactive.
    /// </summary>
    public void restaurarEscena()
    {

        SuicheDeNegro = 4;
    }

    public void IrNiveles()
    {
        SuicheDeNegro = 5;
    }
    

    public void Menu()
    {

        SuicheDeNegro = 3;
    }
    public void SonidoRegarga()
    {
        AudioManager.instance.SonidoRecarga();
    }

    /// <summary>
    /// Moves to the next level. For example, currentLevel 2 becomes 3, IndicadorLevel becomes "3",
    /// and scene 9 is queued.
    /// </summary>
    public void CompleteLevel()
    {
        Manager.Instance.currentLevel++;
        if (Manager.Instance.currentLevel <= 9)
        {
            Manager.Instance.IndicadorLevel = Manager.Instance.currentLevel.ToString("0");
        }
        else
        {
            Manager.Instance.IndicadorLevel = Manager.Instance.currentLevel.ToString("00");
        }
        // Queues the transition through state 2 of Update, which loads ValorParaCambioNivel or
        // redirects 20 to scene 5.
        ValorParaCambioNivel = Manager.Instance.currentLevel + 6;
        SuicheDeNegro =2;
        
    }
    /// <summary>
    /// Keeps the best star count per level and adds only the improvement to the total. For example,
    /// saved 1 with a new 3 adds 2 and keeps 3, while saved 2 with a new 1 adds nothing and reports
    /// 2. The level is chosen by currentLevel at call time, and CompleteLevel increments it, so
    /// call order decides which level is scored.
    /// </summary>
    public void calcularestrellas()
    {
        if (SaveManager.instance.state.EstrellasPorNiveles[Manager.Instance.currentLevel] == 3)
        {
            PuntosParaEstrella = 3;
        }
        else
        {

            if (SaveManager.instance.state.EstrellasPorNiveles[Manager.Instance.currentLevel] == 2)
            {


                if (PuntosParaEstrella == 3)
                {
                    PuntosParaEstrella = 3;
                    SaveManager.instance.AumentadorDeEstrellas(1);
                }
                else
                {
                    PuntosParaEstrella = 2;
                }


            }
            // These are separate ifs rather than else-ifs; each one reads the saved value again
            // before testing it.
            if (SaveManager.instance.state.EstrellasPorNiveles[Manager.Instance.currentLevel] == 1)
            {

                if (PuntosParaEstrella == 3)
                {
                    PuntosParaEstrella = 3;
                    SaveManager.instance.AumentadorDeEstrellas(2);

                }
                else if (PuntosParaEstrella == 2)
                {
                    SaveManager.instance.AumentadorDeEstrellas(1);
                    PuntosParaEstrella = 2;
                }
                else if (PuntosParaEstrella == 1)
                {
                    PuntosParaEstrella = 1;
                }
                else
                {
                    // A run with no stars on a level that already has one still reports one.
                    PuntosParaEstrella = 1;
                }
            }

            if (SaveManager.instance.state.EstrellasPorNiveles[Manager.Instance.currentLevel] == 0)
            {
                if (PuntosParaEstrella == 3)
                {
                    PuntosParaEstrella = 3;
                    SaveManager.instance.AumentadorDeEstrellas(3);

                }
                else if (PuntosParaEstrella == 2)
                {
                    SaveManager.instance.AumentadorDeEstrellas(2);
                    PuntosParaEstrella = 2;
                }
                else if (PuntosParaEstrella == 1)
                {
                    SaveManager.instance.AumentadorDeEstrellas(1);
                    PuntosParaEstrella = 1;
                }
                else
                {
                    PuntosParaEstrella = 0;
                }
            }
        }

        // Whatever the branch, the resulting count is then written to the save.
        mostradorestrellas();
    }



    /// <summary>
    /// Records the level as completed, its score, and its star count, all indexed by the current
    /// level.
    /// </summary>
    public void mostradorestrellas()
    {
       
        SaveManager.instance.completeLevel(Manager.Instance.currentLevel);
        SaveManager.instance.PuntajeLevel(puntajeGanado);
        SaveManager.instance.EstrellasDeNivel(Manager.Instance.currentLevel, PuntosParaEstrella);

    }



    /// <summary>
    /// Each call whitens at most the one star numbered by PuntosParaEstrellaDeVictoria; values
    /// outside 1–3 change nothing.
    /// </summary>
    public void MostradorEstrellaCanvas()
    {
        if (PuntosParaEstrellaDeVictoria == 1)
        {
            Estrella1.GetComponent<Image>().color = Color.white;
        }
        else if (PuntosParaEstrellaDeVictoria == 2)
        {
            Estrella2.GetComponent<Image>().color = Color.white;
        }
        else if (PuntosParaEstrellaDeVictoria == 3)
        {
            Estrella3.GetComponent<Image>().color = Color.white;
        }

    }


    public void ActivadorDeBotonDerecha()
    {
        PlayerController.instance.DerechaEscalar();
    }
    public void ActivadorDeBotonIzquierda()
    {
        PlayerController.instance.IzquierdaEscalar();
    }

    /// <summary>
    /// Levels are shown starting from 1, so currentLevel 0 appears as "Nivel 1".
    /// </summary>
    public void EscribirNivelDondeEstoy()
    {
        int resultado = Manager.Instance.currentLevel+1;
        if(resultado<=9)
        {
            IndicadorDelNivelTextual.text = "Nivel " + resultado.ToString("0");
        }
        else
        {
            IndicadorDelNivelTextual.text = "Nivel " + resultado.ToString("00");
        }
        
    }


    /// <summary>
    /// Starts play from the start panel: it sets Iniciador so Update runs the timer, hides the
    /// Tappx banner, starts the music and makes the player's body dynamic again.
    /// </summary>
    public void IniciarNivel()
    {
        Iniciador = true;
        PanelDeInicio.SetActive(false);
        TappxManagerUnity.instance.hide();
        AudioManager.instance.SeleccionDeMusica();
        AudioManager.instance.SuicheMusica();
        AudioManager.instance.FuncionBajarVolumenAccionesJugador(false);
        PlayerController.instance.rb2d.isKinematic = false;
        Animador_Canvas.SetInteger("Variable", 1);
        // In scenes 10 and 16 the rain spawner is looked up by tag before FuncionLluvia uses it,
        // so that lookup must come first.
        if (AudioManager.instance.Escena == 10 || AudioManager.instance.Escena == 16)
        {
            objetogotas = GameObject.FindWithTag("InstanciadorDeGotas");
            instagota = objetogotas.GetComponent<InstanciadorGotas>();

        }
        FuncionLluvia();
    }

    /// <summary>
    /// PersonajeElegido 0–3 picks the same index in every sprite array, so each array needs at
    /// least four entries. Any other value leaves the sprites set in the editor.
    /// </summary>
    public void ConfiguradorInterfaz()
    {
        if (SaveManager.instance.state.PersonajeElegido == 0)
        {


            BotonIzquierda.GetComponent<Image>().sprite = BotonesDeMover[0];

            BotonDerecha.GetComponent<Image>().sprite = BotonesDeMover[0];

            BotonAbajo.GetComponent<Image>().sprite = BotonesDeMover[0];

             BotonArriba.GetComponent<Image>().sprite = BotonesDeMover[0];

            BotonAtaque.GetComponent<Image>().sprite = BotonesDePelota[0];

            BotonAtaque2.GetComponent<Image>().sprite = BotonesDePoderEspecial[0];

            BotonSalto.GetComponent<Image>().sprite = BotonesDeSalto[0];

            BarraDeEnergia.GetComponent<Image>().sprite = BarrasDeEnergia[0];

            ImagenDePionero.GetComponent<Image>().sprite = CarasDePioneros[0];

            PelotaBonus.GetComponent<Image>().sprite = PelotasBonus[0];

            ObjetoGuardado.GetComponent<Image>().sprite = imagenesIconoGuardado[0];
            

        }
        else if (SaveManager.instance.state.PersonajeElegido == 1)
        {
            BotonIzquierda.GetComponent<Image>().sprite = BotonesDeMover[1];

            BotonDerecha.GetComponent<Image>().sprite = BotonesDeMover[1];

            BotonAbajo.GetComponent<Image>().sprite = BotonesDeMover[1];

            BotonArriba.GetComponent<Image>().sprite = BotonesDeMover[1];

            BotonAtaque.GetComponent<Image>().sprite = BotonesDePelota[1];

            BotonAtaque2.GetComponent<Image>().sprite = BotonesDePoderEspecial[1];

            BotonSalto.GetComponent<Image>().sprite = BotonesDeSalto[1];

            BarraDeEnergia.GetComponent<Image>().sprite = BarrasDeEnergia[1];

            ImagenDePionero.GetComponent<Image>().sprite = CarasDePioneros[1];

            PelotaBonus.GetComponent<Image>().sprite = PelotasBonus[1];

            ObjetoGuardado.GetComponent<Image>().sprite = imagenesIconoGuardado[1];
        }
        else if (SaveManager.instance.state.PersonajeElegido == 2)
        {
            BotonIzquierda.GetComponent<Image>().sprite = BotonesDeMover[2];

            BotonDerecha.GetComponent<Image>().sprite = BotonesDeMover[2];

            BotonAbajo.GetComponent<Image>().sprite = BotonesDeMover[2];

            BotonArriba.GetComponent<Image>().sprite = BotonesDeMover[2];

            BotonAtaque.GetComponent<Image>().sprite = BotonesDePelota[2];

            BotonAtaque2.GetComponent<Image>().sprite = BotonesDePoderEspecial[2];

            BotonSalto.GetComponent<Image>().sprite = BotonesDeSalto[2];

            BarraDeEnergia.GetComponent<Image>().sprite = BarrasDeEnergia[2];

            ImagenDePionero.GetComponent<Image>().sprite = CarasDePioneros[2];

            PelotaBonus.GetComponent<Image>().sprite = PelotasBonus[2];

            ObjetoGuardado.GetComponent<Image>().sprite = imagenesIconoGuardado[2];
        }

        else if (SaveManager.instance.state.PersonajeElegido == 3)
        {


            BotonIzquierda.GetComponent<Image>().sprite = BotonesDeMover[3];

            BotonDerecha.GetComponent<Image>().sprite = BotonesDeMover[3];

            BotonAbajo.GetComponent<Image>().sprite = BotonesDeMover[3];

            BotonArriba.GetComponent<Image>().sprite = BotonesDeMover[3];

            BotonAtaque.GetComponent<Image>().sprite = BotonesDePelota[3];

            BotonAtaque2.GetComponent<Image>().sprite = BotonesDePoderEspecial[3];

            BotonSalto.GetComponent<Image>().sprite = BotonesDeSalto[3];

            BarraDeEnergia.GetComponent<Image>().sprite = BarrasDeEnergia[3];

            ImagenDePionero.GetComponent<Image>().sprite = CarasDePioneros[3];

            PelotaBonus.GetComponent<Image>().sprite = PelotasBonus[3];

            ObjetoGuardado.GetComponent<Image>().sprite = imagenesIconoGuardado[3];
        }
        
    }


    public void ConectorDeFuncionMuniciones()
    {
        PlayerController.instance.FuncionesMuniciones();
    }

        /// <summary>
        /// Reward for a finished rewarded video: 3 more ammo, doubled points, 30 extra seconds, and
        /// the ad button replaced by the "seen" marker, so it cannot be claimed again from that
        /// button.
        /// </summary>
        public void FuncionVerPublicidadPorPlus()
        {
           
        PlayerController.instance.Municiones += 3;
        PlayerController.instance.FuncionesMuniciones();
        PlayerController.instance.DuplicadorDePuntos = true;
        tiempo += 30;
        BotonParaPublicidad.SetActive(false);
 
            PublicidadVista.SetActive(true);
                
                
                
        }
    
    /// <summary>
    /// Does nothing unless Unity Ads is initialized and the placement is ready; the result arrives
    /// later in HandleAdResult.
    /// </summary>
    public void ShowAd()
    {
        if (Advertisement.isInitialized && Advertisement.IsReady("rewardedVideo"))
        {

            Advertisement.Show("rewardedVideo", new ShowOptions() { resultCallback = HandleAdResult });

        }

    }

    /// <summary>
    /// A skipped video and a failed one are treated alike. Both close the inventory and the
    /// player's bag and replace the ad button with the "not seen" marker.
    /// </summary>
    void HandleAdResult(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                FuncionVerPublicidadPorPlus();


                break;
            case ShowResult.Skipped:
                Inventario.SetActive(false);
                PlayerController.instance.Bolsito.SetActive(false);
                BotonParaPublicidad.SetActive(false);
                PublicidadNoVista.SetActive(true);
                break;
            case ShowResult.Failed:
                Inventario.SetActive(false);
                PlayerController.instance.Bolsito.SetActive(false);
                BotonParaPublicidad.SetActive(false);
                PublicidadNoVista.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Same guard as ShowAd, but the result goes to the revive handler.
    /// </summary>
    public void ShowAd2()
    {
        if (Advertisement.isInitialized && Advertisement.IsReady("rewardedVideo"))
        {

            Advertisement.Show("rewardedVideo", new ShowOptions() { resultCallback = HandleAdResult2 });

        }

    }

    /// <summary>
    /// Only a finished video revives. A skip or failure hides the revive button and shows the
    /// negative notice.
    /// </summary>
    void HandleAdResult2(ShowResult result)
    {
        switch (result)
        {
            case ShowResult.Finished:
                FuncionOtraOportunidad();
                break;
            case ShowResult.Skipped:
                BotonDeReanimacion.SetActive(false);
                PublicidadNegativa.SetActive(true);
                
                break;
            case ShowResult.Failed:
                BotonDeReanimacion.SetActive(false);
                PublicidadNegativa.SetActive(true);
                break;
        }
    }

    /// <summary>
    /// Revives after a rewarded video. It heals half of MaxHp through a negative TakeDamage, which
    /// also pulses the health bar, adds 30 s, closes the defeat menu and turns the camera follow
    /// back on. For example, with MaxHp 100, hp goes from 0 to 50, so the death check in TakeDamage
    /// does not fire.
    /// </summary>
    public void FuncionOtraOportunidad()
    {
        FuncionLluvia();
        float masvida = MaxHp / 2;
        tiempo += 30;
        MenuDerrota.SetActive(false);
        TappxManagerUnity.instance.hide();
        Animador_Canvas.SetInteger("Variable", 1);

        PlayerController.instance.FuncionRevivir();
        TakeDamage(-masvida);
        BotonAtaque.SetActive(true);
        BotonAtaque2.SetActive(true);
        BotonAtaque3.SetActive(true);
        AudioManager.instance.SuicheMusica();
        camara.GetComponent<CamaraPionero>().enabled = true;
    }

        /// <summary>
        /// Same revive as FuncionOtraOportunidad, then SaveManager handles the cost; CambioEscena
        /// enables this button only when the save holds 300 gold or more.
        /// </summary>
        public void FuncionOtraOportunidadPorBiblia()
        {
            FuncionLluvia();
            float masvida = MaxHp / 2;
            tiempo += 30;
            MenuDerrota.SetActive(false);
            TappxManagerUnity.instance.hide();
            Animador_Canvas.SetInteger("Variable", 1);

            PlayerController.instance.FuncionRevivir();
            TakeDamage(-masvida);
            BotonAtaque.SetActive(true);
            BotonAtaque2.SetActive(true);
            BotonAtaque3.SetActive(true);
            AudioManager.instance.SuicheMusica();
            camara.GetComponent<CamaraPionero>().enabled = true;
            SaveManager.instance.FuncionRevivirPorBiblia();

        }
    
    
    
    
    /// <summary>
    /// The sound and vibration icons are shown when they are enabled, while the music icon is shown
    /// when music is disabled.
    /// </summary>
    public void OpcionesImagenes()
    {
        if (SaveManager.instance.state.SinSonido == true)
        {
            imagenDeSonido.SetActive(false);
        }
        else if (SaveManager.instance.state.SinSonido == false)
        {
            imagenDeSonido.SetActive(true);
        }

        if (SaveManager.instance.state.SinMusica == true)
        {
            imagenDeMusica.SetActive(true);
        }
        else if (SaveManager.instance.state.SinMusica == false)
        {
            imagenDeMusica.SetActive(false);
        }

        if (SaveManager.instance.state.SinVibracion == true)
        {
            ImagenDeVibracion.SetActive(false);
        }
        else if (SaveManager.instance.state.SinVibracion == false)
        {
            ImagenDeVibracion.SetActive(true);
        }
    }

    public void OpcionesMusica()
    {
        AudioManager.instance.OpcionesMusica();
    }
    public void OpcionesSonido()
    {
        AudioManager.instance.OpcionesSonido();
    }
    public void OpcionesVibracion()
    {
        SaveManager.instance.funcionVibracion();
    }
    public void SonidoTactil()
    {
        AudioManager.instance.FuncionBotonBurbuja();
    }




    /// <summary>
    /// Toggles pause. The pause panel and square banner follow `active`, and timeScale drops to 0.
    /// On pausing it may show an interstitial and lowers the player sounds; on resuming it hides
    /// the Tappx banner and restarts rain.
    /// </summary>
    public void Pause()
    {
        AudioManager.instance.FuncionBotonBurbuja();
        active = !active;
        Pausa.SetActive(active);
        BannerCuadrado.SetActive(active);
        
        Time.timeScale = active ? 0 : 1;
        if (active)
        {
            MostrarIntersticial();
            TappxManagerUnity.instance.show(TappxSDK.TappxSettings.POSITION_BANNER.BOTTOM, false);
            Animador_Canvas.SetInteger("Variable",2);
            AudioManager.instance.SuicheMusica();
            AudioManager.instance.FuncionBajarVolumenAccionesJugador(true);
            System.GC.Collect();
        }
        else
        {
            FuncionLluvia();
   
            TappxManagerUnity.instance.hide();
            Animador_Canvas.SetInteger("Variable", 1);
            AudioManager.instance.SuicheMusica();
            AudioManager.instance.FuncionBajarVolumenAccionesJugador(false);

        }



    }
    /// <summary>
    /// Opens the victory menu with the stored "Puntaje_Actual" score. It decides between the rating
    /// panel and the square banner, so the two are never shown together, then may show an
    /// interstitial.
    /// </summary>
    public void FuncionVictoria()
    {
        Animador_Canvas.SetInteger("Variable", 5);
        Escribir(textoActual, "", RecuperarPuntaje("Puntaje_Actual"));
        MenuVictoria.SetActive(true);
        TappxManagerUnity.instance.show(TappxSDK.TappxSettings.POSITION_BANNER.BOTTOM, false);
        if (SaveManager.instance.state.ValoroLaApp == true)
        {
            PanelValoración.SetActive(false);
            BannerCuadrado.SetActive(true);
        }
        else
        {
            // The attempt counter is updated first. The rating panel opens only when the counter
            // is at 2 or more afterwards, and the counter is then reset.
            SaveManager.instance.FuncionIntentosDeValoracionDeApp();

            if (SaveManager.instance.state.IntentoParaValorarLaApp >= 2)
            {
                PanelValoración.SetActive(true);
                BannerCuadrado.SetActive(false);

                SaveManager.instance.FuncionResetearIntentosDeValoracionDeApp();
            }
            else
            {
                PanelValoración.SetActive(false);
                BannerCuadrado.SetActive(true);
            }
            
        }


        MostrarIntersticial();
        System.GC.Collect();
    }
    /// <summary>
    /// Only scenes 10 and 16 have rain, and instagota must already have been found by IniciarNivel.
    /// </summary>
    public void FuncionLluvia()
    {
        if (AudioManager.instance.Escena == 10 || AudioManager.instance.Escena == 16)
        {
            instagota.Instanciar();

        }

    }

    /// <summary>
    /// Counter-based pacing: the interstitial is shown only when the saved counter equals exactly
    /// 20 and an ad is ready. The counter resets at 20 even if no ad was ready; otherwise it is
    /// incremented.
    /// </summary>
    public void MostrarIntersticial()
    {
        if (SaveManager.instance.state.IntentoIntercencial == 20)
        {
            if (TappxManagerUnity.instance.isInterstitialReady())
            {
                TappxManagerUnity.instance.interstitialShow();
            }
            SaveManager.instance.FuncionResetearIntentosIntercencial();
        }
        else
        {
            SaveManager.instance.FuncionIntentosIntercencial();
        }
       
        
    }

    /// <summary>
    /// Marks the app as rated, so FuncionVictoria never opens the rating panel again, then opens
    /// the rating link and brings back the square banner.
    /// </summary>
    public void AbrirEnlaceOpinionSuperPionero()
    {
        SaveManager.instance.FuncionValoroLaApp();
        Application.OpenURL(EnlaceValoracionDelJuego);
        PanelValoración.SetActive(false);
        BannerCuadrado.SetActive(true);

    }

    /// <summary>
    /// Closes the panel without marking the app as rated, so the prompt can return after later
    /// attempts.
    /// </summary>
    public void CerrarPanelDeValoraciónDeApp()
    {
        PanelValoración.SetActive(false);
        BannerCuadrado.SetActive(true);
    }


}
