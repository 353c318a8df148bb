using UnityEngine;

/// <summary>
/// Holds a scroll offset that Go advances; current points to the last instance that started.
/// </summary>
public class FondoEnMovimiento : MonoBehaviour
{

    public float speed;
    public static FondoEnMovimiento current;
    float pos;

    // Use this for initialization
    void Start ()
    {
        current = this;
    }
	
	// Update is called once per frame
	void Update ()
    {

	}

    public void Go()
    {
        // pos wraps back into (0,1]; speed 0.3 from 0.9 gives 1.2, then 0.2.
        pos += speed;
        if (pos > 1)
            pos--;
    }
}
