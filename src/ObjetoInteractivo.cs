/*
 * Pickup item: entering the trigger shows the hand prompt. While the player is inside and Manobool
 * is set, it adds cantidad of item id to the inventory, plays the grab action and destroys itself
 * 0.1 s later.
 */
using UnityEngine;

public class ObjetoInteractivo : MonoBehaviour
{
    public int id;
	public int cantidad;
    public bool variable;

	void OnTriggerStay2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player" && CanvasScript.instance.Manobool == true && variable==false)
		{
			InventarioManager.instance.AgregarAlgoAlInventario(id, cantidad, InventarioManager.instance.baseDatos.baseDatos[id].name);
			PlayerController.instance.agarrar();
			// Blocks repeat adds during the 0.1 s before destruction.
			variable = true;
			Invoke("destructor", 0.1f);

		}
        else
        {
            
        }
	}

	private void OnTriggerEnter2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player")
		{
			CanvasScript.instance.ManoAlmacen.SetActive(true);
		}
	}

	private void OnTriggerExit2D(Collider2D other)
	{
		if (other.gameObject.tag == "Player")
		{
			CanvasScript.instance.ManoAlmacen.SetActive(false);
		}
	}


	public void destructor()
	{
		Destroy(this.gameObject);
	}
}
