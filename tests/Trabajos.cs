// One short test for each job in shared/jobs.md (J1..J21), then the rules that the jobs rest on.
// Every test builds the example's scene, clicks, presses and touches through the stand-in, and
// runs frames; the engine is one static world, so the tests run one at a time.
using System;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class Trabajos
{
	/// <summary>
	/// Read through Escena on every access, so after any reload M and C point at the newly built
	/// objects; J16 relies on this when it checks that the menu object has changed.
	/// </summary>
	static SeleccionMenu M => Escena.Menu;
	static PinguMove C => Escena.Carrera;
	/// <summary>
	/// Exact mid grey. The tests compare it with Assert.Equal to tell an unselected option's button
	/// from a selected one.
	/// </summary>
	static Color Gris = new Color(0.5f, 0.5f, 0.5f, 1f);

	/// <summary>
	/// Runs once before the first test and registers the builder that SceneManager.LoadScene(0)
	/// uses to build the menu and race objects.
	/// </summary>
	static Trabajos() => SceneManager.builders.Add(Escena.Construir);

	/// <summary>
	/// xUnit makes a new instance for each test, so this resets the shared static state. It clears
	/// saved choices so J01 sees the defaults, fixes the random seed so runs repeat, clears the
	/// music flags left by the last test, releases the pointer, and loads a fresh scene.
	/// </summary>
	public Trabajos()
	{
		PlayerPrefs.DeleteAll();
		UnityEngine.Random.InitState(3);
		Musica.EmpezarMusica = Musica.PararMusica = Musica.SonidoViento = false;
		Input.pointerHeld = false;
		Cargar();
	}

	static void Cargar()
	{
		// The frame after the load gives the new objects their first update, so the menu has
		// applied the saved choices before any assertion reads it.
		SceneManager.LoadScene(0);
		Engine.Frame();
	}

	static void Frames(float segundos)
	{
		// Runs 50 frames per simulated second, 0.02 s each. Rounding stops float error from adding
		// a frame: 0.3f * 50 is a little over 15, so a plain `<` would run 16 frames where
		// rounding gives 15. 0.04f gives 2 frames and 0f gives none.
		for (int i = 0; i < Math.Round(segundos * 50); i++) Engine.Frame();
	}

	/// <summary>Runs frames until the condition holds, at most the given seconds.</summary>
	static bool Hasta(Func<bool> condicion, float segundos)
	{
		// Checks the condition before each frame and stops as soon as it holds, so the world is
		// left right at the change. It returns the final check so callers can assert that the
		// change happened within the limit.
		for (int i = 0; i < segundos * 50 && !condicion(); i++) Engine.Frame();
		return condicion();
	}

	/// <summary>Presses a key once every 0.1 s for the given seconds.</summary>
	static void Teclear(KeyCode tecla, float segundos)
	{
		// Each press is followed by 0.1 s, which is five frames. Teclear(X, 1f) therefore gives
		// ten presses spread over one second.
		for (int i = 0; i < segundos * 10; i++)
		{
			Input.PressKey(tecla);
			Frames(0.1f);
		}
	}

	/// <summary>
	/// Sounds and URL opens are seen only as console text, so output is captured while the action
	/// runs. The finally restores the real writer even if an assertion inside throws.
	/// </summary>
	static string Consola(Action accion)
	{
		var salida = Console.Out;
		var texto = new StringWriter();
		Console.SetOut(texto);
		try { accion(); }
		finally { Console.SetOut(salida); }
		return texto.ToString();
	}

	/// <summary>Saves the choices, opens the menu, puts the penguin frame on a side, plays, and waits out the countdown.</summary>
	static void Carrera(int jugadores, int direccion, int dificultad = 2, int ventisca = 0, int correr = 1, int saltar = 1, int ventaja = 10, int distancia = 160, float espera = 5.1f)
	{
		// The choices must be stored before the reload, because the menu reads them when it loads.
		foreach (var (clave, valor) in new[] { ("NumeroDeJugadores", jugadores), ("NivelDificultad", dificultad), ("VentiscaActivada", ventisca),
			("HabCorrerActivada", correr), ("HabSaltarActivada", saltar), ("ValorVentaja", ventaja), ("ValorDistancia", distancia) })
			PlayerPrefs.SetInt(clave, valor);
		Cargar();
		// Direction 0 puts the penguin frame at the left end (0.1), any other value at the right
		// end (0.9). These are the two values a drag snaps to in J07.
		M.MarcoPinguino.value = direccion == 0 ? 0.1f : 0.9f;
		// Play does nothing until a side is chosen (J08), so a frame must pass for the menu to
		// take in the frame's value first.
		Engine.Frame();
		Escena.Pulsar(M.BotonPlay);
		// The default 5.1 s waits out the countdown; J21 shows race music starting between 4.9 s
		// and 5.2 s after Play.
		Frames(espera);
	}

	static float X(GameObject objeto) => objeto.transform.position.x;

	[Fact]
	public void J01_ElMenuAbreConLoGuardadoOEscribeLosValoresPorDefecto()
	{
		// The constructor cleared every saved choice, so these are the defaults that loading wrote
		// back, in the same order as the keys.
		Assert.Equal(new[] { 1, 2, 1, 1, 1, 10, 160 }, Array.ConvertAll(new[] { "NumeroDeJugadores", "NivelDificultad", "VentiscaActivada",
			"HabCorrerActivada", "HabSaltarActivada", "ValorVentaja", "ValorDistancia" }, PlayerPrefs.GetInt));
		Assert.Equal(Gris, M.Jugador2.image.color);
		Assert.Equal(Gris, M.DificultadFacil.image.color);
		Assert.Equal(Gris, M.DificultadDificil.image.color);
		Assert.NotEqual(Gris, M.DificultadMedia.image.color);
		Assert.True(M.Dificultades.activeSelf);
		Assert.Equal(("10m", "160m"), (M.TextoVentaja.text, M.TextoDistancia.text));

		// Saved choices that differ from the defaults must show on the next load: two players
		// hides the difficulty row, and turned-off options turn grey.
		PlayerPrefs.SetInt("NumeroDeJugadores", 2);
		PlayerPrefs.SetInt("VentiscaActivada", 0);
		PlayerPrefs.SetInt("HabSaltarActivada", 0);
		PlayerPrefs.SetInt("ValorDistancia", 300);
		Cargar();
		Assert.Equal(Gris, M.Jugador1.image.color);
		Assert.False(M.Dificultades.activeSelf);
		Assert.Equal(Gris, M.BotonVentisca.image.color);
		Assert.Equal(Gris, M.HabSaltar.image.color);
		Assert.NotEqual(Gris, M.HabCorrer.image.color);
		Assert.Equal("300m", M.TextoDistancia.text);
	}

	[Fact]
	public void J02_UnoODosJugadores()
	{
		Escena.Pulsar(M.Jugador2);
		Assert.Equal(2, PlayerPrefs.GetInt("NumeroDeJugadores"));
		Assert.False(M.Dificultades.activeSelf);
		Assert.Equal(Gris, M.Jugador1.image.color);
		Escena.Pulsar(M.Jugador1);
		Assert.Equal(1, PlayerPrefs.GetInt("NumeroDeJugadores"));
		Assert.True(M.Dificultades.activeSelf);
		Assert.Equal(Gris, M.Jugador2.image.color);
	}

	[Fact]
	public void J03_Dificultad()
	{
		Escena.Pulsar(M.DificultadFacil);
		Assert.Equal(1, PlayerPrefs.GetInt("NivelDificultad"));
		Assert.Equal((Gris, Gris), (M.DificultadMedia.image.color, M.DificultadDificil.image.color));
		Escena.Pulsar(M.DificultadDificil);
		Assert.Equal(3, PlayerPrefs.GetInt("NivelDificultad"));
		Assert.Equal((Gris, Gris), (M.DificultadFacil.image.color, M.DificultadMedia.image.color));
		Escena.Pulsar(M.DificultadMedia);
		Assert.Equal(2, PlayerPrefs.GetInt("NivelDificultad"));
	}

	[Fact]
	public void J04_Ventisca()
	{
		Escena.Pulsar(M.BotonVentisca);
		Assert.Equal((0, Gris), (PlayerPrefs.GetInt("VentiscaActivada"), M.BotonVentisca.image.color));
		Escena.Pulsar(M.BotonVentisca);
		Assert.Equal(1, PlayerPrefs.GetInt("VentiscaActivada"));
		Assert.NotEqual(Gris, M.BotonVentisca.image.color);
	}

	[Fact]
	public void J05_CorrerYSaltar()
	{
		Escena.Pulsar(M.HabCorrer);
		Escena.Pulsar(M.HabSaltar);
		Assert.Equal((0, 0), (PlayerPrefs.GetInt("HabCorrerActivada"), PlayerPrefs.GetInt("HabSaltarActivada")));
		Assert.Equal((Gris, Gris), (M.HabCorrer.image.color, M.HabSaltar.image.color));
		Escena.Pulsar(M.HabCorrer);
		Assert.Equal(1, PlayerPrefs.GetInt("HabCorrerActivada"));
	}

	[Fact]
	public void J06_BarrasDeVentajaYDistancia()
	{
		// Setting a bar's value must update both its label and the saved int. Half of the
		// advantage bar reads 52m and a quarter of the distance bar reads 90m; the bar ends read
		// 100m and 20m.
		M.ScrollVentaja.value = 0.5f;
		M.ScrollDistancia.value = 0.25f;
		Assert.Equal(("52m", "90m"), (M.TextoVentaja.text, M.TextoDistancia.text));
		Assert.Equal((52, 90), (PlayerPrefs.GetInt("ValorVentaja"), PlayerPrefs.GetInt("ValorDistancia")));
		M.ScrollVentaja.value = 1f;
		M.ScrollDistancia.value = 0f;
		Assert.Equal(("100m", "20m"), (M.TextoVentaja.text, M.TextoDistancia.text));
	}

	[Fact]
	public void J07_ElegirLadoArrastrandoLosMarcos()
	{
		Assert.False(M.BotonPlay.interactable);
		// While the pointer is held, moving one frame moves the other to the mirrored value: 0.4
		// gives 0.6. The arrows are half faded and the player badges are hidden.
		Input.pointerHeld = true;
		Engine.Frame();
		M.MarcoPinguino.value = 0.4f;
		Assert.Equal(0.6f, M.MarcoOso.value, 4);
		Assert.Equal(0.5f, M.Flecha1.color.a, 3);
		Assert.False(M.UnP.enabled);
		M.MarcoPinguino.value = 0.2f;
		// Letting go snaps both frames to the ends, plays the whoosh sound and enables Play. With
		// one player the other side is shown as the computer ("IA"); with two players and the
		// penguin frame past the middle, the badges read 2P and 1P.
		Input.pointerHeld = false;
		var sonido = Consola(Engine.Frame);
		Assert.Equal((0.1f, 0.9f), (M.MarcoPinguino.value, M.MarcoOso.value));
		Assert.Contains("Whoosh", sonido);
		Assert.Equal(0f, M.Flecha2.color.a);
		Assert.True(M.UnP.enabled && M.DosP.enabled && M.BotonPlay.interactable);
		Assert.Equal(("1P", "IA"), (M.UnP.sprite.name, M.DosP.sprite.name));
		Escena.Pulsar(M.Jugador2);
		M.MarcoPinguino.value = 0.7f;
		Engine.Frame();
		Assert.Equal(("2P", "1P"), (M.UnP.sprite.name, M.DosP.sprite.name));
	}

	[Fact]
	public void J08_PlayGuardaElLadoYEmpiezaLaCarrera()
	{
		// The first Play comes before any side is chosen. It must leave the menu open and store no
		// direction.
		Escena.Pulsar(M.BotonPlay);
		Assert.True(M.EscenaMenu.activeSelf);
		Assert.False(PlayerPrefs.HasKey("Direccion"));
		M.MarcoPinguino.value = 0.9f;
		Engine.Frame();
		Escena.Pulsar(M.BotonPlay);
		Assert.Equal(1, PlayerPrefs.GetInt("Direccion"));
		Assert.False(M.EscenaMenu.activeSelf);
		Assert.True(M.EscenaJuego.activeSelf);
		Assert.True(C.Preparados.enabled);
	}

	[Fact]
	public void J09_OpcionesSalirYPremium()
	{
		Escena.Pulsar(Escena.BotonOpciones);
		Assert.False(M.MenuInicial.enabled);
		Escena.Pulsar(Escena.BotonOpciones);
		Assert.True(M.MenuInicial.enabled);
		// The premium button is seen only through the OpenURL line it writes to the console.
		Assert.Contains("OpenURL https://play.google.com/store/apps/details?id=", Consola(() => Escena.Pulsar(Escena.BotonPremium)));
		Escena.Pulsar(Escena.BotonSalir);
		Assert.True(Application.quitRequested);
	}

	[Fact]
	public void J10_SalidaConVentajaDistanciaYCuentaAtras()
	{
		// With a 30 m lead and 100 m distance, the bear starts at 0, the penguin at 30 and
		// Pinguinita at 130. Waiting only 0.5 s leaves the countdown running.
		var sonidos = Consola(() => Carrera(2, 1, ventaja: 30, distancia: 100, espera: 0.5f));
		Assert.Equal((30f, 100f), (X(C.Pinguino) - X(C.Oso), X(C.Pinguinita) - X(C.Pinguino)));
		Assert.True(C.Preparados.enabled && C.InterfazInicial.enabled);
		sonidos += Consola(() =>
		{
			// Keys pressed during the countdown must not move either runner.
			Teclear(KeyCode.P, 4f);
			Teclear(KeyCode.X, 0.2f);
		});
		Assert.Equal((30f, 0f), (X(C.Pinguino), X(C.Oso)));
		Assert.False(C.Tap.enabled);
		sonidos += Consola(() => Hasta(() => C.Tap.enabled, 1f));
		Assert.True(C.Tap.enabled);
		// Three short beeps and one final beep in the captured output. The tap hint appears when
		// the race starts and is gone 1.5 s later.
		Assert.Equal(3, sonidos.Split("Pitido1").Length - 1);
		Assert.Contains("Pitido2", sonidos);
		Frames(1.5f);
		Assert.False(C.Tap.enabled || C.InterfazInicial.enabled);
	}

	[Fact]
	public void J11_PasoDelPinguino()
	{
		Carrera(2, 1);
		// Two steps 0.3 s apart, then two frames. The animation speed should be 0.5 divided by the
		// 0.3 s gap and by 3, about 0.556.
		Input.PressKey(KeyCode.P);
		Frames(0.3f);
		Input.PressKey(KeyCode.P);
		Frames(0.04f);
		Assert.Equal(1, C.Pingu.GetInteger("Pingu"));
		Assert.Equal(0.5f / 0.3f / 3f, C.Pingu.speed, 3);
		float x = X(C.Pinguino);
		Frames(0.5f);
		Assert.True(X(C.Pinguino) > x + 0.5f);
		// After 1.5 s with no step the penguin has stopped, and its animation is back to 0.
		Frames(1f);
		x = X(C.Pinguino);
		Frames(0.5f);
		Assert.Equal(x, X(C.Pinguino));
		Assert.Equal(0, C.Pingu.GetInteger("Pingu"));
	}

	[Fact]
	public void J12_PasoDelOso()
	{
		Carrera(2, 1);
		Teclear(KeyCode.X, 1f);
		Assert.Equal(1, C.OsoAnim.GetInteger("OsoAnim"));
		Assert.True(X(C.Oso) > 1f);
	}

	[Fact]
	public void J13_TurboDelOsoEnTresFases()
	{
		// Turbo has three phases. First, 1.4 s of steps with the button at quarter alpha leave the
		// bear at 0. Next comes running, with animation 4. After about 4.2 s of running it waits
		// again, and steps do not move it. After a further 0.4 s all turbo flags are clear and
		// steps are plain again (animation 1).
		Carrera(2, 1, ventaja: 100);
		Input.PressKey(KeyCode.C);
		Teclear(KeyCode.X, 1.4f);
		Assert.True(C.EsperaTurbo && C.TurboMode);
		Assert.Equal((0f, 0.25f), (MathF.Round(X(C.Oso), 2), C.BotonCorrer.color.a));
		Frames(0.2f);
		Teclear(KeyCode.X, 1f);
		Assert.Equal(4, C.OsoAnim.GetInteger("OsoAnim"));
		Assert.False(C.EsperaTurbo);
		Frames(4.2f);
		float x = X(C.Oso);
		Teclear(KeyCode.X, 1f);
		Assert.True(C.EsperaTurbo);
		Assert.Equal(x, X(C.Oso));
		Frames(0.4f);
		Assert.False(C.EsperaTurbo || C.TurboMode);
		Teclear(KeyCode.X, 0.4f);
		Assert.Equal(1, C.OsoAnim.GetInteger("OsoAnim"));
	}

	[Fact]
	public void J14_SaltoDelOsoYCaida()
	{
		Carrera(2, 1, ventaja: 50);
		Input.PressKey(KeyCode.S);
		Frames(0.5f);
		Assert.Equal(2, C.OsoAnim.GetInteger("OsoAnim"));
		Assert.False(C.OsoGrounded);
		Assert.True(C.Oso.transform.position.y > 3f);
		Assert.True(Hasta(() => C.OsoGrounded, 2f));
		Assert.True(C.AcabaDeCaer && C.EsperaTurbo);
		// Precision 0 rounds both sides to whole numbers, so any landing x from 12.5 up to, but
		// not including, 13.5 passes, since 12.6 rounds to 13. A y of 0.5 is the ground height.
		Assert.Equal(12.6f, X(C.Oso), 0);
		Assert.Equal(0.5f, C.Oso.transform.position.y, 3);
		// The landing flag clears within 0.2 s and the bear shows animation 5. It stays held back
		// until about 1.5 s later.
		Frames(0.2f);
		Assert.False(C.AcabaDeCaer);
		Assert.Equal(5, C.OsoAnim.GetInteger("OsoAnim"));
		Frames(1.5f);
		Assert.False(C.EsperaTurbo);
	}

	[Fact]
	public void J15_LaVentiscaCongelaTiemblaYVuelve()
	{
		Carrera(2, 1, ventisca: 1, ventaja: 100);
		var camara = Escena.CamaraCarrera.transform;
		var inicio = camara.position;
		// Storms come at random times, so the test polls for up to 25 s. The fixed seed makes the
		// wait the same on each run.
		Assert.True(Hasta(() => C.Freeze.color.a >= 0.25f, 25f));
		Assert.True(C.TormentaNieve.activeSelf);
		Assert.True(Escena.Musica.Viento.isPlaying);
		Assert.True(Hasta(() => C.Freeze.color.a >= 0.8f, 5f));
		// The first press lands while the storm is deepest. The following presses must show the
		// frozen animation (3) and leave the penguin where it was, while the camera shakes with
		// strength 2.
		Input.PressKey(KeyCode.P);
		Engine.Frame();
		float x = X(C.Pinguino);
		Teclear(KeyCode.P, 1f);
		Assert.Equal((3, x), (C.Pingu.GetInteger("Pingu"), X(C.Pinguino)));
		Assert.Equal(2, ShakeDemo.AgitarCamara);
		Assert.NotEqual(inicio, camara.position);
		// When the storm fades, the shake stops, the camera returns to exactly where it started
		// and the wind stops. A later storm must still come.
		Assert.True(Hasta(() => C.Freeze.color.a < 0.1f, 15f));
		Frames(0.1f);
		Assert.Equal((0, inicio), (ShakeDemo.AgitarCamara, camara.position));
		Assert.False(Escena.Musica.Viento.isPlaying);
		Assert.True(Hasta(() => C.Freeze.color.a > 0.15f, 25f));

		// A race that ends in a storm leaves no wind for the next one.
		Carrera(2, 1, ventisca: 1, ventaja: 5);
		Assert.True(Hasta(() => Escena.Musica.Viento.isPlaying, 25f));
		// The bear's jump over a 5 m lead ends the race during the storm, and the game then
		// returns to the menu.
		Input.PressKey(KeyCode.S);
		Assert.True(Hasta(() => M.EscenaMenu.activeSelf, 10f));
		Carrera(2, 1);
		Assert.False(Escena.Musica.Viento.isPlaying);
	}

	[Fact]
	public void J16_ElOsoAlcanzaAlPinguino()
	{
		Carrera(2, 1, ventaja: 5);
		Teclear(KeyCode.X, 3f);
		// GanaOso and GameOver are static, so they are read through the type and not through the
		// race object.
		Assert.True(PinguMove.GanaOso && PinguMove.GameOver);
		Assert.False(C.Pinguino.activeSelf);
		Assert.Equal(3, C.OsoAnim.GetInteger("OsoAnim"));
		Assert.True(C.OsoWinSFX.isPlaying);
		Assert.False(Escena.Musica.MusicaCarrera.isPlaying);
		// The menu object is kept so its identity can be compared. It is unchanged at 4 s and
		// replaced by 7.6 s, which shows the scene reloaded after the bear won.
		var menu = M;
		Frames(4f);
		Assert.Same(menu, M);
		Frames(3.6f);
		Assert.NotSame(menu, M);
		Assert.True(M.EscenaMenu.activeSelf && !M.EscenaJuego.activeSelf);
	}

	[Fact]
	public void J17_ElPinguinoLlegaAPinguinita()
	{
		Carrera(2, 1, distancia: 20);
		Teclear(KeyCode.P, 6f);
		Assert.True(Pinguina.GanaPingu && PinguMove.GameOver);
		Assert.False(PinguMove.GanaOso);
		Assert.Equal(1, C.Pinguinita.GetComponent<Animator>().GetInteger("PinguinaAnim"));
		Assert.True(C.PinguWinSFX.isPlaying);
		// Bear animation 7 is its pose when the penguin wins.
		Assert.Equal(7, C.OsoAnim.GetInteger("OsoAnim"));
		Assert.True(Hasta(() => M.EscenaMenu.activeSelf, 7.6f));
		// The next race keeps its blizzards.
		Carrera(2, 1, ventisca: 1, ventaja: 100);
		// A race won by the penguin must not stop storms in the race that follows.
		Assert.True(Hasta(() => C.Freeze.color.a > 0.1f, 25f));
	}

	[Fact]
	public void J18_UnJugadorContraLaMaquina()
	{
		foreach (var dificultad in new[] { 1, 2, 3 })
			foreach (var direccion in new[] { 0, 1 })
			{
				// Six races, one for each difficulty and side. A 6 m lead keeps the computer bear
				// close enough to use its jump.
				Carrera(1, direccion, dificultad, ventaja: 6);
				Frames(2f);
				// Direccion 0: the computer plays the bear, and jumps once close on medium and hard.
				if (direccion == 0)
				{
					Assert.True(X(C.Oso) > 1f && X(C.Pinguino) == 6f);
					// SoloUnSalto stays true until the jump has been used, so only easy leaves it
					// unused.
					Assert.Equal(dificultad == 1, PinguMove.SoloUnSalto);
					Assert.False(C.BotonCorrer.gameObject.activeSelf || C.BotonSaltar.gameObject.activeSelf);
				}
				else
					Assert.True(X(C.Pinguino) > 7f && X(C.Oso) < 0.1f);
			}
	}

	[Fact]
	public void J19_ControlesTactiles()
	{
		Carrera(2, 1, ventaja: 100);
		foreach (var boton in new[] { 0, 1, 0, 1 })
		{
			// Touches 0 and 1 in turn step the two runners. Touch 2 then starts turbo and uses up
			// SoloUnTurbo.
			Escena.Tocar(boton);
			Frames(0.1f);
		}
		Assert.True(X(C.Pinguino) > 100.1f && X(C.Oso) > 0.1f);
		Escena.Tocar(2);
		Frames(0.1f);
		Assert.True(C.EsperaTurbo && !PinguMove.SoloUnTurbo);

		// One player on the bear's side: both step buttons move the bear.
		Carrera(1, 1, ventaja: 100);
		Escena.Tocar(0);
		Frames(0.1f);
		Escena.Tocar(0);
		Frames(0.1f);
		Assert.True(X(C.Oso) > 0.1f);
		// Touch 3 is the jump, which clears SoloUnSalto.
		Escena.Tocar(3);
		Frames(0.1f);
		Assert.False(PinguMove.SoloUnSalto);
	}

	class Sonda : MonoBehaviour
	{
		public bool Invertido;
		/// <summary>
		/// Uses |= so that culling being inverted during any one pre-render is remembered for the
		/// later check.
		/// </summary>
		void OnPreRender() => Invertido |= GL.invertCulling;
	}

	[Fact]
	public void J20_VistaEspejoParaDosJugadores()
	{
		Carrera(2, 1, espera: 0.1f);
		// An entry of 1 at [0, 0] means the projection is not mirrored when the penguin is on the
		// right.
		Assert.Equal(1f, Escena.CamaraCarrera.projectionMatrix[0, 0]);
		// Direction 0 mirrors the projection on x (the [0, 0] entry becomes -1). It also inverts
		// culling only while this camera renders, which is why it is off again when checked here.
		Carrera(2, 0, espera: 0f);
		var sonda = Escena.CamaraCarrera.gameObject.AddComponent<Sonda>();
		Frames(0.1f);
		var proyeccion = Escena.CamaraCarrera.projectionMatrix;
		Assert.Equal((-1f, 1f, 1f), (proyeccion[0, 0], proyeccion[1, 1], proyeccion[2, 2]));
		Assert.True(sonda.Invertido);
		Assert.False(GL.invertCulling);
		var cartel = Escena.CamaraCarrera.GetComponent<InvertirCamara>().Cartel100;
		// A clean half turn about y: a unit quaternion.
		Assert.Equal((-1f, 0f), (cartel.transform.rotation.y, MathF.Round(cartel.transform.rotation.w, 3)));
		Assert.False(cartel.GetComponent<Rigidbody>().isKinematic);
		Frames(3f);
		// The sign has a Rigidbody that is not kinematic at first and becomes kinematic within 3
		// s.
		Assert.True(cartel.GetComponent<Rigidbody>().isKinematic);
	}

	[Fact]
	public void J21_MusicaDeLaCarrera()
	{
		Carrera(2, 1, espera: 4.9f);
		Assert.False(Escena.Musica.MusicaCarrera.isPlaying);
		Frames(0.3f);
		Assert.True(Escena.Musica.MusicaCarrera.isPlaying);
	}

	[Fact]
	public void HabilidadesApagadasNoHacenNada()
	{
		// With running turned off, its button is hidden and the jump button takes its place.
		// Pressing C starts nothing and leaves SoloUnTurbo unused.
		Carrera(2, 1, correr: 0, ventaja: 50);
		Assert.False(C.BotonCorrer.gameObject.activeSelf);
		Assert.Equal(C.BotonCorrer.transform.position, C.BotonSaltar.transform.position);
		Input.PressKey(KeyCode.C);
		Frames(0.1f);
		Assert.True(!C.EsperaTurbo && PinguMove.SoloUnTurbo);

		// With jumping turned off, S leaves the bear on the ground and SoloUnSalto unused.
		Carrera(2, 1, saltar: 0, ventaja: 50);
		Assert.False(C.BotonSaltar.gameObject.activeSelf);
		Input.PressKey(KeyCode.S);
		Frames(0.3f);
		Assert.True(C.OsoGrounded && PinguMove.SoloUnSalto);
	}

	[Fact]
	public void CorrerYSaltarUnaVezPorCarreraYNoMientrasCorre()
	{
		Carrera(2, 1, ventaja: 100);
		// An S pressed during turbo is dropped without using the jump. Once turbo has ended, C
		// cannot start it again. A second jump after the first is ignored, so the bear stays at
		// ground height 0.5.
		Input.PressKey(KeyCode.C);
		Frames(0.5f);
		Input.PressKey(KeyCode.S);
		Frames(8f);
		Assert.False(C.EsperaTurbo || C.TurboMode);
		Assert.True(PinguMove.SoloUnSalto && C.OsoGrounded);
		Input.PressKey(KeyCode.C);
		Frames(0.1f);
		Assert.False(C.EsperaTurbo);
		Input.PressKey(KeyCode.S);
		Frames(4f);
		Assert.False(PinguMove.SoloUnSalto);
		Input.PressKey(KeyCode.S);
		Frames(0.3f);
		Assert.Equal(0.5f, C.Oso.transform.position.y, 3);
	}

	[Fact]
	public void ElOsoNoPasaAlPinguino()
	{
		Carrera(2, 1, ventaja: 5);
		Input.PressKey(KeyCode.S);
		// Each step clamps the bear back before the physics moves it again, by 6.2 * 0.02 at most.
		for (int i = 0; i < 100 && !PinguMove.GanaOso; i++)
		{
			Engine.Frame();
			Assert.True(X(C.Oso) <= X(C.Pinguino) + 0.13f);
		}
		Assert.True(PinguMove.GanaOso);
	}
}
