using UnityEngine;

/// <summary>
/// Shakes the race camera while a blizzard blows. PinguMove sets AgitarCamara: 0 no shake, 1 a weak
/// storm, 2 a full storm, which shakes harder. At 0 the camera goes back to where it stood.
/// </summary>
public class ShakeDemo : MonoBehaviour
{
	public static int AgitarCamara = 0;

	private Vector3 PosicionInicial;

	private void Start()
	{
		PosicionInicial = transform.localPosition;
	}

	private void Update()
	{
		if (AgitarCamara > 0)
		{
			float Fuerza = AgitarCamara == 2 ? 0.3f : 0.1f;
			transform.localPosition = PosicionInicial + new Vector3(UnityEngine.Random.Range(-Fuerza, Fuerza), UnityEngine.Random.Range(-Fuerza, Fuerza), 0f);
		}
		else
		{
			transform.localPosition = PosicionInicial;
		}
	}
}
