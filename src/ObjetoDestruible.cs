/*
 * Drives the player's pushing animation and sound while they lean on this object. During contact,
 * a player below the object's y plus 1.3 who holds the horizontal axis fully left or right sets
 * Empujando; any other input, or leaving contact, clears it.
 */
using UnityEngine;

public class ObjetoDestruible : MonoBehaviour
{
    public bool variableBoleana;

	void OnCollisionStay2D(Collision2D obj)
	{
		float YOffset = 1.3f;

		if (obj.transform.tag == "Player")
		{
			if (this.transform.position.y + YOffset > obj.transform.position.y)
			{
				if (CnControls.CnInputManager.GetAxis("Horizontal") == -1 || CnControls.CnInputManager.GetAxis("Horizontal") == 1)
				{
					PlayerController.instance.anim.SetBool("Empujando", true);
					// variableBoleana makes the start-sound call only once per push, while the
					// stop call repeats on every contact step.
					if (variableBoleana == false)
					{
						variableBoleana = true;
						AudioManager.instance.FuncionUnoDos(true);
					}
				}
				else
				{
					variableBoleana = false;
					PlayerController.instance.anim.SetBool("Empujando", false);
					AudioManager.instance.FuncionUnoDos(false);
				}
			}

			else
			{
				variableBoleana = false;
				PlayerController.instance.anim.SetBool("Empujando", false);
				AudioManager.instance.FuncionUnoDos(false);
			}

		}
	}

	void OnCollisionExit2D(Collision2D obj)
	{
		if (obj.transform.tag == "Player")
		{
			variableBoleana = false;
			PlayerController.instance.anim.SetBool("Empujando", false);
			AudioManager.instance.FuncionUnoDos(false);
		}
	}
}
