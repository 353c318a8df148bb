/*
 * Energy particle that flies toward the player at velocidad units per second; on arrival it sends
 * Imbestida with EnergiaGanable and plays the recharge sound. Its color depends on the character
 * chosen in the save state. It is destroyed without giving energy if the player's Impulso is
 * already at MaxImpulso or if it leaves the screen.
 */
using UnityEngine;

public class ParticulasBuscaPlayer : MonoBehaviour
{
    public float velocidad = 8f;
    public float EnergiaGanable = 100f;
    private GameObject player;
    private Vector3 posicionJugador;

    public bool Variable;
    // Use this for initialization
    void Start()
    {
        ConfiguradorInterfaz();
        player = GameObject.FindWithTag("Player");
        posicionJugador = player.transform.position;
    }

    // Update is called once per frame
    void Update()
    {
        posicionJugador = player.transform.position;
        if(PlayerController.instance.Impulso==PlayerController.instance.MaxImpulso)
        {
            Destroy(this.gameObject);
        }
        else
        {
            float step = velocidad * Time.deltaTime;
            transform.position = Vector3.MoveTowards(transform.position, posicionJugador, step);
            // Exact equality works because MoveTowards lands on the target once it is within one
            // step; for example, 0.1 units away with a step of 0.133 (8 units/s at 60 fps).
            if(this.transform.position==player.transform.position)
            {
                player.SendMessage("Imbestida", EnergiaGanable);
                if(Variable==false)
                {
                    CanvasScript.instance.SonidoRegarga();
                    Variable = true;
                }
                
                Destroy(this.gameObject);
            }
        }
    }

    public void ConfiguradorInterfaz()
    {
        // Characters 0 to 3 get fixed colors; any other value leaves the prefab's color.
        if(SaveManager.instance.state.PersonajeElegido==0)
        {
            this.GetComponent<ParticleSystem>().startColor = new Color(0f, 55f / 255f, 1f);
        }
        else if (SaveManager.instance.state.PersonajeElegido == 1)
        {
            this.GetComponent<ParticleSystem>().startColor = Color.red;
        }
        else if (SaveManager.instance.state.PersonajeElegido == 2)
        {
            this.GetComponent<ParticleSystem>().startColor = Color.green;
        }
        else if (SaveManager.instance.state.PersonajeElegido == 3)
        {
            this.GetComponent<ParticleSystem>().startColor = Color.magenta;
        }
    }

    void OnBecameInvisible()
    {
        Destroy(this.gameObject);
    }

    void Destructor()
    {
        Destroy(this.gameObject);
    }
}
