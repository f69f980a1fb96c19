/*
 * Gives the penguin the win when the object named "Pinguino" touches this one. It sets the shared
 * GameOver flag in PinguMove and its own static GanaPingu.
 */
using UnityEngine;

public class Pinguina : MonoBehaviour
{
	public Animator PinguinaAnim;

	public static bool GanaPingu = false;

	private void Start()
	{
		GanaPingu = false;
	}

	private void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.name == "Pinguino")
		{
			col.gameObject.SetActive(false);
			PinguMove.GameOver = true;
			GanaPingu = true;
			PinguinaAnim.SetInteger("PinguinaAnim", 1);
		}
	}
}
