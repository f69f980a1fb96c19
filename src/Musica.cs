using UnityEngine;

/// <summary>
/// Plays the race music and the wind. PinguMove raises EmpezarMusica when the countdown ends and
/// PararMusica when a side wins; each request is consumed once acted on. SonidoViento stays true
/// while a storm blows.
/// </summary>
public class Musica : MonoBehaviour
{
	public static bool EmpezarMusica;

	public static bool PararMusica;

	public static bool SonidoViento;

	public AudioSource MusicaCarrera;

	public AudioSource Viento;

	private void Update()
	{
		if (EmpezarMusica)
		{
			EmpezarMusica = false;
			MusicaCarrera.Play();
		}
		if (PararMusica)
		{
			PararMusica = false;
			MusicaCarrera.Stop();
		}
		if (SonidoViento && !Viento.isPlaying)
		{
			Viento.Play();
		}
		if (!SonidoViento && Viento.isPlaying)
		{
			Viento.Stop();
		}
	}
}
