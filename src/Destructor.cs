/*
 * Removes this object's parent, half a second after destructor is called or at once when this
 * renderer is no longer seen by any camera. Effectos plays SonidoClip through the attached
 * AudioSource unless SaveManager's SinSonido setting is on.
 */
using UnityEngine;

public class Destructor : MonoBehaviour
{

    AudioSource AudioPlayer;
    public AudioClip SonidoClip;

    // Use this for initialization
    void Start()
    {
        AudioPlayer = GetComponent<AudioSource>();
    }

    void destructor()
    {
        // It acts on the parent, so this component must sit on a child object.
        Destroy(transform.parent.gameObject, 0.5f);
    }

    void Effectos()
    {
        if (!SaveManager.instance.state.SinSonido)
        {
            AudioPlayer.clip = SonidoClip;
            AudioPlayer.Play();
        }
    }

    void OnBecameInvisible()
    {
        Destroy(transform.parent.gameObject);
    }
}
