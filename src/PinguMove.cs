/*
 * Runs a tap race between the object in Pinguino and the bear (Oso), with the object in Pinguinita
 * as the finish. Static methods only latch input flags, and FixedUpdate consumes them: it turns
 * the time between two steps into a speed that then decays, and it applies the bear's one-time
 * jump and turbo. The coroutine CongelarPantalla raises the ice opacity AlphaHielo during a random
 * blizzard, and stepping while the ice is thick freezes the character who stepped. A collision
 * sets the static GameOver flag, and the scene reloads 7.5 s later. Flags are shared with
 * Pinguina, Musica and ShakeDemo through static fields.
 */
using System;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class PinguMove : MonoBehaviour
{
	public GameObject EscenaMenu;

	public GameObject EscenaJuego;

	public GameObject Pinguino;

	public GameObject Oso;

	public GameObject Pinguinita;

	public Animator Pingu;

	public Animator OsoAnim;

	private float VelocidadPingu;

	private float VelocidadOso;

	public Rigidbody RigidOso;

	/// <summary>
	/// The jump and the turbo can each be used once per race. OnEnable sets these flags to true,
	/// and using the ability clears them.
	/// </summary>
	public static bool SoloUnSalto = false;

	public static bool SoloUnTurbo;

	public bool TurboMode;

	public bool EsperaTurbo;

	public bool OsoGrounded;

	public static bool GameOver;

	/// <summary>
	/// Stays true until the countdown in RutinaDeInicio ends. While it is true, FixedUpdate skips
	/// all movement, and the first blizzard waits 5 s longer.
	/// </summary>
	private static bool Iniciando;

	public bool PreparadoParaDescansar;

	public SpriteRenderer BotonCorrer;

	public SpriteRenderer BotonSaltar;

	public static bool GanaOso;

	public bool AcabaDeCaer;

	public bool SoloUnaVez;

	public bool InvocandoMenu;

	public GameObject Terreno;

	private float PosicionZOso = 3f;

	private Vector3 OsoVector;

	private Vector3 PinguinoVector;

	private Vector3 PinguinaVector;

	private static bool OsoHabilidadCorrer;

	private static bool OsoHabilidadSaltar;

	/// <summary>
	/// These are latched by the static step methods and cleared when FixedUpdate reads them, so
	/// several calls between two physics ticks count as a single step.
	/// </summary>
	private static bool PasoDePinguino;

	private static bool PasoDeOso;

	private float TiempoPingu;

	private float UltimoTiempoPingu;

	private float TiempoOso;

	private float UltimoTiempoOso;

	public Canvas Interfaz;

	public Canvas InterfazInicial;

	public Image InterfazInicialFondo;

	public Image Linea;

	public Image Preparados;

	public Image InicioEn3;

	public Image InicioEn2;

	public Image InicioEn1;

	public Image Tap;

	public Image Freeze;

	/// <summary>
	/// Opacity of the ice overlay. At 0.1 or more the idle animations switch to cold ones, above
	/// 0.2 the camera shakes, at 0.8 or less input is accepted, and at 0.8 or more a step freezes
	/// the one who took it.
	/// </summary>
	private float AlphaHielo;

	/// <summary>
	/// Holds 0, 1 or 2. A value of 0 gives a weak storm that stops at 0.5, and 1 or 2 gives a storm
	/// that reaches full ice.
	/// </summary>
	private int TormentaBuena;

	private float VelocidadCongelacion;

	private static bool PinguFreeze;

	private static bool OsoFreeze;

	public GameObject TormentaNieve;

	private int Direccion = 1;

	private float ValorAlpha;

	public AudioSource Pitido1;

	public AudioSource Pitido2;

	public AudioSource Click;

	public AudioSource PinguWinSFX;

	public AudioSource OsoWinSFX;

	/// <summary>
	/// When false, FixedUpdate thaws the ice on every tick until a new storm cycle starts.
	/// </summary>
	private bool Congelar = true;

	private int TiempoParaTormenta = 20;

	private int NumeroDeJugadores;

	private int VentiscaActivada;

	private static int HabCorrerActivada;

	private static int HabSaltarActivada;

	private int ValorVentaja;

	private int ValorDistancia;

	/// <summary>
	/// Static fields keep their values across a scene reload, so each one is reset here.
	/// InicializarSaves must run before the coroutines start, because CongelarPantalla checks
	/// VentiscaActivada before it first yields.
	/// </summary>
	private void OnEnable()
	{
		Pinguino.SetActive(true);
		Direccion = PlayerPrefs.GetInt("Direccion");
		NumeroDeJugadores = PlayerPrefs.GetInt("NumeroDeJugadores");
		if (NumeroDeJugadores == 1 && Direccion == 0)
		{
			BotonCorrer.gameObject.SetActive(false);
			BotonSaltar.gameObject.SetActive(false);
		}
		GanaOso = false;
		Pinguina.GanaPingu = false;
		ValorAlpha = 0f;
		AlphaHielo = 0f;
		OsoHabilidadCorrer = false;
		OsoHabilidadSaltar = false;
		PasoDePinguino = false;
		PasoDeOso = false;
		Musica.SonidoViento = false;
		ShakeDemo.AgitarCamara = 0;
		SoloUnaVez = true;
		InvocandoMenu = false;
		PinguFreeze = false;
		OsoFreeze = false;
		GameOver = false;
		Iniciando = true;
		OsoGrounded = false;
		SoloUnSalto = true;
		SoloUnTurbo = true;
		TurboMode = false;
		EsperaTurbo = false;
		PreparadoParaDescansar = false;
		InicializarSaves();
		StartCoroutine(RutinaDeInicio());
		StartCoroutine(CongelarPantalla());
	}

	private void FixedUpdate()
	{
		PosicionZOso = Oso.transform.position.z;
		// The bear is snapped back to z = 3 once it drifts 0.3 or more away from that value.
		if (PosicionZOso >= 3.3 || PosicionZOso <= 2.7)
		{
			Oso.transform.position = new Vector3(Oso.transform.position.x, Oso.transform.position.y, 3f);
		}
		if (GameOver && !InvocandoMenu)
		{
			InvocandoMenu = true;
			StartCoroutine(VolverAlMenu());
		}
		if (!GameOver && !Iniciando)
		{
			OsoVector = Oso.transform.position;
			PinguinoVector = Pinguino.transform.position;
			PinguinaVector = Pinguinita.transform.position;
			// Speed is 0.5 divided by the time since the last step, with that time floored at 0.09
			// s, so the top speed is about 5.56. For example, steps 0.25 s apart give 2 units/s
			// and an animator speed of about 0.67.
			if (PasoDePinguino && AlphaHielo <= 0.8 && !PinguFreeze)
			{
				PasoDePinguino = false;
				Pingu.SetInteger("Pingu", 1);
				TiempoPingu = Time.time - UltimoTiempoPingu;
				UltimoTiempoPingu = Time.time;
				if (TiempoPingu < 0.09f)
				{
					TiempoPingu = 0.09f;
				}
				VelocidadPingu = 0.5f / TiempoPingu;
				Pingu.speed = VelocidadPingu / 3f;
			}
			// Speed drops by 2.5 per second. Starting from 2, the penguin glides for 0.8 s and
			// covers about 0.8 units.
			if (VelocidadPingu > 0f)
			{
				Pinguino.transform.Translate(Vector3.right * VelocidadPingu * Time.deltaTime);
				VelocidadPingu -= 2.5f * Time.deltaTime;
			}
			else
			{
				Pingu.speed = 1f;
				if (AlphaHielo >= 0.1)
				{
					Pingu.SetInteger("Pingu", 2);
				}
				else
				{
					Pingu.SetInteger("Pingu", 0);
				}
				VelocidadPingu = 0f;
			}
			// The bear is never allowed ahead of the penguin's x, and it is held at least 2 units
			// behind Pinguinita.
			if (OsoVector.x > PinguinoVector.x)
			{
				Oso.transform.position = new Vector3(PinguinoVector.x, Oso.transform.position.y, Oso.transform.position.z);
			}
			if (OsoVector.x > PinguinaVector.x)
			{
				Oso.transform.position = new Vector3(PinguinaVector.x - 2f, Oso.transform.position.y, Oso.transform.position.z);
			}
			// VelocityChange adds 6.2 forward and 10 upward at once. PreparadoParaDescansar makes
			// the next ground contact start the landing recovery.
			if (OsoHabilidadSaltar && AlphaHielo <= 0.8f && !OsoFreeze && SoloUnSalto && OsoGrounded && !EsperaTurbo && !TurboMode)
			{
				if (NumeroDeJugadores == 2 || Direccion == 1)
				{
					Click.Play();
				}
				OsoHabilidadSaltar = false;
				BotonSaltar.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
				SoloUnSalto = false;
				TurboMode = false;
				RigidOso.AddForce(6.2f, 10f, 0f, ForceMode.VelocityChange);
				OsoAnim.SetInteger("OsoAnim", 2);
				OsoGrounded = false;
				PreparadoParaDescansar = true;
				OsoAnim.speed = 1f;
			}
			// Turbo runs as an Invoke chain: a 1.5 s stop, then 5 s of turbo steps, then another
			// 1.5 s stop, then normal play again.
			if (OsoHabilidadCorrer && AlphaHielo <= 0.8f && !OsoFreeze && SoloUnTurbo && OsoGrounded && !EsperaTurbo && !TurboMode)
			{
				if (NumeroDeJugadores == 2 || Direccion == 1)
				{
					Click.Play();
				}
				OsoHabilidadCorrer = false;
				SoloUnTurbo = false;
				BotonCorrer.color = new Color(0.5f, 0.5f, 0.5f, 0.25f);
				EsperaTurbo = true;
				TurboMode = true;
				VelocidadOso = 0f;
				Invoke("EsperaPreTurbo", 1.5f);
			}
			// Requests that failed the conditions are dropped here, so they cannot fire later when
			// the conditions become true.
			if (OsoHabilidadSaltar)
			{
				OsoHabilidadSaltar = false;
			}
			if (OsoHabilidadCorrer)
			{
				OsoHabilidadCorrer = false;
			}
			// In turbo a step gives 0.8 divided by the interval instead of 0.5. For example, a 0.2
			// s interval gives 4 units/s instead of 2.5.
			if (PasoDeOso && AlphaHielo <= 0.8 && !OsoFreeze && OsoGrounded && !EsperaTurbo && !AcabaDeCaer)
			{
				PasoDeOso = false;
				TiempoOso = Time.time - UltimoTiempoOso;
				UltimoTiempoOso = Time.time;
				if (TiempoOso < 0.09f)
				{
					TiempoOso = 0.09f;
				}
				if (!TurboMode)
				{
					OsoAnim.SetInteger("OsoAnim", 1);
					VelocidadOso = 0.5f / TiempoOso;
					OsoAnim.speed = VelocidadOso / 3f;
				}
				if (TurboMode)
				{
					OsoAnim.SetInteger("OsoAnim", 4);
					VelocidadOso = 0.8f / TiempoOso;
					OsoAnim.speed = VelocidadOso / 6f;
				}
			}
			// Translation happens only on the ground. While the bear is in the air, its Rigidbody
			// moves it.
			if (OsoGrounded && !AcabaDeCaer)
			{
				if (VelocidadOso > 0f)
				{
					Oso.transform.Translate(Vector3.right * VelocidadOso * Time.deltaTime);
					VelocidadOso -= 2.5f * Time.deltaTime;
				}
				else
				{
					VelocidadOso = 0f;
					OsoAnim.speed = 1f;
					if (EsperaTurbo || TurboMode)
					{
						OsoAnim.SetInteger("OsoAnim", 5);
					}
					else if (AlphaHielo >= 0.1)
					{
						OsoAnim.SetInteger("OsoAnim", 6);
					}
					else
					{
						OsoAnim.SetInteger("OsoAnim", 0);
					}
				}
			}
		}
		if (!Congelar)
		{
			DescongelarPantalla();
		}
		// With thick ice, a step, or a bear that is in the air, freezes that character. The flag
		// makes sure each timer coroutine starts only once.
		if (AlphaHielo >= 0.8)
		{
			if (!OsoGrounded || PasoDeOso)
			{
				OsoAnim.SetInteger("OsoAnim", 7);
				if (!OsoFreeze)
				{
					OsoFreeze = true;
					StartCoroutine(TemporizadorOsoFreeze());
				}
			}
			if (PasoDePinguino)
			{
				Pingu.SetInteger("Pingu", 3);
				if (!PinguFreeze)
				{
					PinguFreeze = true;
					StartCoroutine(TemporizadorPinguFreeze());
				}
			}
		}
		// The frozen animation is set again on every tick so the branches above cannot replace it.
		if (OsoFreeze && !GanaOso)
		{
			OsoAnim.SetInteger("OsoAnim", 7);
		}
		if (PinguFreeze)
		{
			Pingu.SetInteger("Pingu", 3);
		}
		// This is the path where the game ended without a bear win. SoloUnaVez makes the win sound
		// and the music stop happen once.
		if (GameOver && !GanaOso)
		{
			OsoAnim.SetInteger("OsoAnim", 7);
			if (SoloUnaVez)
			{
				SoloUnaVez = false;
				PinguWinSFX.Play();
				Musica.PararMusica = true;
			}
		}
		// Setting VentiscaActivada to 0 stops CongelarPantalla from starting another storm once
		// the ice has thawed.
		if (GameOver && GanaOso)
		{
			DescongelarPantalla();
			VentiscaActivada = 0;
			OsoAnim.SetInteger("OsoAnim", 3);
			ShakeDemo.AgitarCamara = 0;
			TormentaNieve.transform.localPosition = new Vector3(250f - 400f * AlphaHielo, 20f, 15f);
		}
		if (GameOver && Pinguina.GanaPingu)
		{
			DescongelarPantalla();
			VentiscaActivada = 0;
			ShakeDemo.AgitarCamara = 0;
			TormentaNieve.transform.localPosition = new Vector3(250f - 400f * AlphaHielo, 20f, 15f);
		}
		// Below 0.1 the storm object and the camera shake are left as they are.
		if (AlphaHielo < 0.1f)
		{
			return;
		}
		if (AlphaHielo <= 0.5f)
		{
			TormentaNieve.gameObject.SetActive(true);
			// The storm's x goes from 250 at zero ice to 50 at 0.5. For example, an opacity of 0.3
			// places it at 130.
			TormentaNieve.transform.localPosition = new Vector3(250f - 400f * AlphaHielo, 20f, 15f);
		}
		if (AlphaHielo > 0.2f)
		{
			if (TormentaBuena >= 1)
			{
				ShakeDemo.AgitarCamara = 2;
			}
			else
			{
				ShakeDemo.AgitarCamara = 1;
			}
		}
		else
		{
			TormentaNieve.gameObject.SetActive(false);
			ShakeDemo.AgitarCamara = 0;
		}
	}

	/// <summary>
	/// Reloading the current scene runs OnEnable again, which resets the whole race.
	/// </summary>
	private IEnumerator VolverAlMenu()
	{
		yield return new WaitForSeconds(7.5f);
		Application.LoadLevel(Application.loadedLevel);
	}

	/// <summary>
	/// The character stays frozen until the thawing ice has dropped below zero, and then for 1 s
	/// more. Speed is cleared so no earlier step carries over.
	/// </summary>
	private IEnumerator TemporizadorPinguFreeze()
	{
		while (AlphaHielo >= 0f)
		{
			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds(1f);
		PinguFreeze = false;
		VelocidadPingu = 0f;
	}

	private IEnumerator TemporizadorOsoFreeze()
	{
		while (AlphaHielo >= 0f)
		{
			yield return new WaitForSeconds(0.1f);
		}
		yield return new WaitForSeconds(1f);
		OsoFreeze = false;
		VelocidadOso = 0f;
	}

	/// <summary>
	/// Entry points for input code that has no reference to an instance. They are ignored while the
	/// bear or penguin is frozen, and the abilities also need their setting to equal 1.
	/// </summary>
	public static void OsoStep()
	{
		if (!OsoFreeze)
		{
			PasoDeOso = true;
		}
	}

	public static void PinguStep()
	{
		if (!PinguFreeze)
		{
			PasoDePinguino = true;
		}
	}

	public static void OsoCorrer()
	{
		if (!OsoFreeze && HabCorrerActivada == 1)
		{
			OsoHabilidadCorrer = true;
		}
	}

	public static void OsoSaltar()
	{
		if (!OsoFreeze && HabSaltarActivada == 1)
		{
			OsoHabilidadSaltar = true;
		}
	}

	/// <summary>
	/// Marks the start of the 5 s turbo window. EsperaTrasTurbo then stops the bear for 1.5 s
	/// before EsperaFinalTrasTurbo restores normal steps.
	/// </summary>
	private void EsperaPreTurbo()
	{
		EsperaTurbo = false;
		TurboMode = true;
		Invoke("EsperaTrasTurbo", 5f);
	}

	private void EsperaTrasTurbo()
	{
		EsperaTurbo = true;
		TurboMode = true;
		VelocidadOso = 0f;
		Invoke("EsperaFinalTrasTurbo", 1.5f);
	}

	private void EsperaFinalTrasTurbo()
	{
		EsperaTurbo = false;
		TurboMode = false;
		VelocidadOso = 0f;
	}

	/// <summary>
	/// When running is disabled, the jump button takes the run button's place. The penguin starts
	/// ValorVentaja ahead of the bear, and Pinguinita starts ValorDistancia ahead of the penguin.
	/// For example, a bear at x 0 with values 5 and 20 puts them at 5 and 25.
	/// </summary>
	private void InicializarSaves()
	{
		NumeroDeJugadores = PlayerPrefs.GetInt("NumeroDeJugadores");
		VentiscaActivada = PlayerPrefs.GetInt("VentiscaActivada");
		HabCorrerActivada = PlayerPrefs.GetInt("HabCorrerActivada");
		if (HabCorrerActivada == 0)
		{
			BotonSaltar.transform.position = BotonCorrer.transform.position;
			BotonCorrer.gameObject.SetActive(false);
		}
		HabSaltarActivada = PlayerPrefs.GetInt("HabSaltarActivada");
		if (HabSaltarActivada == 0)
		{
			BotonSaltar.gameObject.SetActive(false);
		}
		ValorVentaja = PlayerPrefs.GetInt("ValorVentaja");
		Pinguino.transform.position = new Vector3(ValorVentaja + Oso.transform.position.x, Pinguino.transform.position.y, Pinguino.transform.position.z);
		ValorDistancia = PlayerPrefs.GetInt("ValorDistancia");
		Pinguinita.transform.position = new Vector3(ValorDistancia + Pinguino.transform.position.x, Pinguino.transform.position.y, Pinguino.transform.position.z);
	}

	/// <summary>
	/// Collisions are matched by object name. Touching "Pinguino" gives the bear the win and zeroes
	/// its vertical and z velocity. Touching "MeshPiece" counts as landing.
	/// </summary>
	private void OnCollisionEnter(Collision col)
	{
		if (col.gameObject.name == "Pinguino")
		{
			RigidOso.velocity = new Vector3(RigidOso.velocity.x, 0f, 0f);
			col.gameObject.SetActive(false);
			GameOver = true;
			OsoAnim.SetInteger("OsoAnim", 3);
			GanaOso = true;
			OsoWinSFX.Play();
			Musica.PararMusica = true;
		}
		if (col.gameObject.name == "MeshPiece")
		{
			OsoGrounded = true;
			if (PreparadoParaDescansar)
			{
				PreparadoParaDescansar = false;
				AcabaDeCaer = true;
				EsperaTurbo = true;
				StartCoroutine(OsoCaeDeCulo());
			}
		}
	}

	/// <summary>
	/// Landing first blocks all bear movement for 0.1 s, then blocks steps through EsperaTurbo for
	/// 1.5 s more, which is 1.6 s in total.
	/// </summary>
	private IEnumerator OsoCaeDeCulo()
	{
		VelocidadOso = 0f;
		yield return new WaitForSeconds(0.1f);
		AcabaDeCaer = false;
		if (!OsoFreeze)
		{
			OsoAnim.SetInteger("OsoAnim", 5);
		}
		yield return new WaitForSeconds(1.5f);
		EsperaTurbo = false;
	}

	/// <summary>
	/// "Preparados" is held for 1 s and then fades over 1 s. Each countdown image fades from 1 to
	/// 0.3 at 0.7 per second, which takes about 1 s. Movement is unlocked as soon as Tap appears,
	/// before Tap fades.
	/// </summary>
	private IEnumerator RutinaDeInicio()
	{
		ValorAlpha = 1f;
		InterfazInicial.enabled = true;
		InterfazInicialFondo.enabled = true;
		Preparados.enabled = true;
		if (NumeroDeJugadores == 2)
		{
			Linea.enabled = true;
		}
		yield return new WaitForSeconds(1f);
		while (ValorAlpha > 0f)
		{
			Preparados.color = new Color(1f, 1f, 1f, ValorAlpha);
			Linea.color = new Color(1f, 1f, 1f, ValorAlpha);
			ValorAlpha -= 1f * Time.deltaTime;
			yield return null;
		}
		Preparados.enabled = false;
		Linea.enabled = false;
		ValorAlpha = 1f;
		InicioEn3.enabled = true;
		Pitido1.Play();
		while (ValorAlpha > 0.3f)
		{
			InicioEn3.color = new Color(1f, 1f, 1f, ValorAlpha);
			ValorAlpha -= 0.7f * Time.deltaTime;
			yield return null;
		}
		InicioEn3.enabled = false;
		ValorAlpha = 1f;
		InicioEn2.enabled = true;
		Pitido1.Play();
		while (ValorAlpha > 0.3f)
		{
			InicioEn2.color = new Color(1f, 1f, 1f, ValorAlpha);
			ValorAlpha -= 0.7f * Time.deltaTime;
			yield return null;
		}
		InicioEn2.enabled = false;
		ValorAlpha = 1f;
		InicioEn1.enabled = true;
		Pitido1.Play();
		while (ValorAlpha > 0.3f)
		{
			InicioEn1.color = new Color(1f, 1f, 1f, ValorAlpha);
			ValorAlpha -= 0.7f * Time.deltaTime;
			yield return null;
		}
		InicioEn1.enabled = false;
		ValorAlpha = 1f;
		Tap.enabled = true;
		Pitido2.Play();
		Iniciando = false;
		Musica.EmpezarMusica = true;
		yield return new WaitForSeconds(0.3f);
		InterfazInicialFondo.enabled = false;
		while (ValorAlpha > 0f)
		{
			Tap.color = new Color(1f, 1f, 1f, ValorAlpha);
			ValorAlpha -= 1f * Time.deltaTime;
			yield return null;
		}
		Tap.enabled = false;
		InterfazInicial.enabled = false;
	}

	/// <summary>
	/// The storm runs only when it is enabled and nobody has won. The delay is a whole number from
	/// 5 to 15 s, since Range with integers excludes its maximum. The ice then rises at a random
	/// rate between 0.4 and 1 per second. In two of the three TormentaBuena values it reaches 1 and
	/// holds for 3 to 5 s. Otherwise it reaches 0.5 and holds for 1 s.
	/// </summary>
	private IEnumerator CongelarPantalla()
	{
		if (VentiscaActivada == 1 && !Pinguina.GanaPingu && !GanaOso)
		{
			Congelar = true;
			TiempoParaTormenta = UnityEngine.Random.Range(5, 16);
			TormentaBuena = UnityEngine.Random.Range(0, 3);
			if (Iniciando)
			{
				TiempoParaTormenta += 5;
			}
			yield return new WaitForSeconds(TiempoParaTormenta);
			Musica.SonidoViento = true;
			VelocidadCongelacion = UnityEngine.Random.Range(0.4f, 1f);
			if (TormentaBuena >= 1)
			{
				while (AlphaHielo < 1f)
				{
					AlphaHielo += VelocidadCongelacion * Time.deltaTime;
					Freeze.color = new Color(1f, 1f, 1f, AlphaHielo);
					yield return null;
				}
				yield return new WaitForSeconds(UnityEngine.Random.Range(3, 6));
			}
			else
			{
				while (AlphaHielo < 0.5f)
				{
					AlphaHielo += VelocidadCongelacion * Time.deltaTime;
					Freeze.color = new Color(1f, 1f, 1f, AlphaHielo);
					yield return null;
				}
				yield return new WaitForSeconds(1f);
			}
			Musica.SonidoViento = false;
			Congelar = false;
		}
	}

	/// <summary>
	/// Ice thaws at 0.5 per second, so full ice clears in 2 s. At zero or below, a new cycle starts
	/// unless the game is over. That cycle sets Congelar back to true before its first yield when
	/// the storm is enabled and nobody has won.
	/// </summary>
	private void DescongelarPantalla()
	{
		if (AlphaHielo > 0f)
		{
			AlphaHielo -= 0.5f * Time.deltaTime;
			Freeze.color = new Color(1f, 1f, 1f, AlphaHielo);
		}
		else if (AlphaHielo <= 0f && !GameOver)
		{
			StartCoroutine(CongelarPantalla());
		}
	}
}
