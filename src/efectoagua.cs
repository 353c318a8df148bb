/*
 * Makes the surface level of the attached BuoyancyEffector2D rise and fall in a sine wave around
 * the level it had at start.
 */
using UnityEngine;

public class efectoagua : MonoBehaviour {

    private BuoyancyEffector2D buoyancy;
    private float level;
    public float velocidad = 0.2f;
    public float rango = 1.00f;
	
	void Start ()
    {
        buoyancy = GetComponent<BuoyancyEffector2D>();
        level = buoyancy.surfaceLevel;
    }
	
	
	void FixedUpdate ()
    {
        // The offset is rango × 0.5 × 5 × sin, so with rango 1 the surface swings 2.5 above and
        // below its start. With velocidad 0.2 one full cycle takes 5 s of fixed time. The negated
        // time only reverses the phase.
        buoyancy.surfaceLevel = level - rango * 0.5f * (Mathf.Sin((2 * Mathf.PI) * velocidad * -Time.fixedTime) * 5f);
    }
}
