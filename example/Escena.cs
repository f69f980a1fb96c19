// Stands in for the engine's scene file, which is not written here: builds the one scene that the
// menu and the race share (level 0), with every field that the scripts read set before the first
// OnEnable, as a scene load does. Blank sprites stand in for the art.
using System;
using UnityEngine;
using UnityEngine.UI;

public static class Escena
{
	public static SeleccionMenu Menu;
	public static PinguMove Carrera;
	public static Camera CamaraCarrera;
	public static Musica Musica;
	public static Button BotonOpciones, BotonSalir, BotonPremium;
	/// <summary>The touch buttons: BotonPinguino, BotonOso, BotonCorrer, BotonSaltar.</summary>
	public static GameObject[] Botones;

	/// <summary>
	/// Runs as the level-0 builder inside the engine's Load, which holds back OnEnable until it
	/// returns; each reload makes fresh objects and repoints the static fields.
	/// </summary>
	public static void Construir()
	{
		var menu = Objeto("EscenaMenu", null);
		var juego = Objeto("EscenaJuego", null);
		// The race half starts inactive, so its scripts get no OnEnable, Start or Update, and
		// Camera.main and Raycast skip its parts, until the menu activates it.
		juego.SetActive(false);

		var m = Menu = menu.AddComponent<SeleccionMenu>();
		m.EscenaMenu = menu;
		m.EscenaJuego = juego;
		m.Click = Nuevo<AudioSource>("Click", menu);
		m.Whoosh = Nuevo<AudioSource>("Whoosh", menu);
		m.MarcoPinguino = Barra("MarcoPinguino", menu, 0.5f, m.ScrollPenguin);
		m.MarcoOso = Barra("MarcoOso", menu, 0.5f, m.ScrollOso);
		m.ScrollVentaja = Barra("ScrollVentaja", menu, 0f, m.ManipularVentaja);
		m.ScrollDistancia = Barra("ScrollDistancia", menu, 0f, m.ManipularDistancia);
		// The texts read the bars' starting values, as the menu shows them at 0.
		m.TextoVentaja = Nuevo<Text>("TextoVentaja", menu);
		m.TextoVentaja.text = "5m";
		m.TextoDistancia = Nuevo<Text>("TextoDistancia", menu);
		m.TextoDistancia.text = "20m";
		m.Flecha1 = Nuevo<Image>("Flecha1", menu);
		m.Flecha2 = Nuevo<Image>("Flecha2", menu);
		m.UnP = Nuevo<Image>("UnP", menu);
		m.DosP = Nuevo<Image>("DosP", menu);
		// The status line prints these sprite names for UnP and DosP to show which badge is set.
		m.UnPSprite = new Sprite { name = "1P" };
		m.DosPSprite = new Sprite { name = "2P" };
		m.IAPSprite = new Sprite { name = "IA" };
		m.BotonPlay = Boton("BotonPlay", menu, m.EmpezarJuego);
		m.Jugador1 = Boton("Jugador1", menu, m.Modo1Jugador);
		m.Jugador2 = Boton("Jugador2", menu, m.Modo2Jugadores);
		m.Dificultades = Objeto("Dificultades", menu);
		m.DificultadFacil = Boton("DificultadFacil", m.Dificultades, m.DificultadFacilSeleccionada);
		m.DificultadMedia = Boton("DificultadMedia", m.Dificultades, m.DificultadMediaSeleccionada);
		m.DificultadDificil = Boton("DificultadDificil", m.Dificultades, m.DificultadDificilSeleccionada);
		m.BotonVentisca = Boton("BotonVentisca", menu, m.HabilitarVentisca);
		m.HabCorrer = Boton("HabCorrer", menu, m.BotonHabilitarCorrer);
		m.HabSaltar = Boton("HabSaltar", menu, m.BotonHabilitarSaltar);
		m.MenuInicial = Nuevo<Canvas>("MenuInicial", menu);
		m.MenuOpciones = Nuevo<Canvas>("MenuOpciones", menu);
		m.MenuPremium = Nuevo<Canvas>("MenuPremium", menu);
		// Not menu fields, so kept here for the host's key map.
		BotonOpciones = Boton("Opciones", menu, m.Opciones);
		BotonSalir = Boton("Salir", menu, m.SalirDelJuego);
		BotonPremium = Boton("Premium", menu, m.ComprarPremium);
		// Camera.main takes the first enabled camera on an active object: this one while only the
		// menu half is active, CamaraCarrera while only the race half is.
		Nuevo<Camera>("CamaraMenu", menu);

		// The race camera looks along +z at the track; the touch buttons and the storm move with it.
		var camara = Objeto("CamaraCarrera", juego, 0f, 2f, -10f);
		CamaraCarrera = camara.AddComponent<Camera>();
		var invertir = camara.AddComponent<InvertirCamara>();
		camara.AddComponent<ShakeDemo>();
		foreach (var metros in new[] { 25, 50, 100, 150, 200, 250, 300, 350, 400 })
		{
			var cartel = Objeto("Cartel" + metros, juego, metros, 0f, 5.5f);
			cartel.AddComponent<Rigidbody>();
			// Each sign goes to the InvertirCamara field named like the object, such as Cartel25,
			// so that class needs a public field per distance listed, or SetValue throws.
			typeof(InvertirCamara).GetField(cartel.name).SetValue(invertir, cartel);
		}

		var oso = Objeto("Oso", juego, 0f, 0.5f, 3f);
		oso.AddComponent<BoxCollider>();
		var c = Carrera = oso.AddComponent<PinguMove>();
		c.EscenaMenu = menu;
		c.EscenaJuego = juego;
		c.Oso = oso;
		c.OsoAnim = oso.AddComponent<Animator>();
		c.RigidOso = oso.AddComponent<Rigidbody>();
		c.Pinguino = Objeto("Pinguino", juego, 10f, 0.5f, 3f);
		c.Pinguino.AddComponent<BoxCollider>();
		c.Pingu = c.Pinguino.AddComponent<Animator>();
		c.Pinguinita = Objeto("Pinguinita", juego, 170f, 0.5f, 3f);
		c.Pinguinita.AddComponent<BoxCollider>();
		c.Pinguinita.AddComponent<Pinguina>().PinguinaAnim = c.Pinguinita.AddComponent<Animator>();
		c.Terreno = Objeto("Terreno", juego);
		// The ground box spans x −10 to 420, y −1 to 0 and z 0 to 6; a sign falls about 0.004 in
		// one step and Physics.Step sets it back on this top at y 0.
		Nuevo<BoxCollider>("MeshPiece", c.Terreno, 205f, -0.5f, 3f).size = new Vector3(430f, 1f, 6f);

		c.Interfaz = Nuevo<Canvas>("Interfaz", camara);
		Botones = new GameObject[4];
		foreach (var (i, nombre, x, y) in new[] { (0, "BotonPinguino", -4f, -3f), (1, "BotonOso", 4f, -3f), (2, "BotonCorrer", 4f, -1f), (3, "BotonSaltar", 2f, -1f) })
		{
			// Objeto takes world coordinates and the camera stands at (0, 2, −10), so 2 + y and −5
			// place each button y below it and 5 in front.
			Botones[i] = Objeto(nombre, c.Interfaz.gameObject, x, 2f + y, -5f);
			// Raycast picks the lowest near face, so a ray crossing both a button and the ground
			// box behind it hits the button at z −5.05.
			Botones[i].AddComponent<BoxCollider>().size = new Vector3(1.5f, 1.5f, 0.1f);
			Botones[i].AddComponent<SpriteRenderer>();
		}
		c.BotonCorrer = Botones[2].GetComponent<SpriteRenderer>();
		c.BotonSaltar = Botones[3].GetComponent<SpriteRenderer>();
		c.InterfazInicial = Nuevo<Canvas>("InterfazInicial", juego);
		c.InterfazInicial.enabled = false;
		foreach (var nombre in new[] { "InterfazInicialFondo", "Linea", "Preparados", "InicioEn3", "InicioEn2", "InicioEn1", "Tap" })
		{
			var imagen = Nuevo<Image>(nombre, c.InterfazInicial.gameObject);
			imagen.enabled = false;
			// PinguMove needs a public field with each listed name, as InvertirCamara does for the
			// signs.
			typeof(PinguMove).GetField(nombre).SetValue(c, imagen);
		}
		c.Freeze = Nuevo<Image>("Freeze", camara);
		c.Freeze.color = new Color(1f, 1f, 1f, 0f);
		c.TormentaNieve = Objeto("TormentaNieve", camara, 250f, 22f, 5f);
		c.TormentaNieve.SetActive(false);
		foreach (var nombre in new[] { "Pitido1", "Pitido2", "Click", "PinguWinSFX", "OsoWinSFX" })
			typeof(PinguMove).GetField(nombre).SetValue(c, Nuevo<AudioSource>(nombre, juego));

		var prueba = Objeto("Prueba", juego).AddComponent<Prueba>();
		prueba.Pinguino = c.Pinguino;
		prueba.Oso = oso;
		prueba.PantallaDeHielo = c.Freeze;
		// In the race half, so Musica's Update, and any queued start or stop of the music, runs
		// only while the race is active.
		var musica = Musica = Objeto("Musica", juego).AddComponent<Musica>();
		musica.MusicaCarrera = Nuevo<AudioSource>("MusicaCarrera", musica.gameObject);
		musica.Viento = Nuevo<AudioSource>("Viento", musica.gameObject);
	}

	/// <summary>A click as the engine's event system gives it: a button that isn't interactable ignores it.</summary>
	public static void Pulsar(Button boton)
	{
		if (boton.interactable) boton.onClick.Invoke();
	}

	/// <summary>A touch on the screen spot of touch button i.</summary>
	public static void Tocar(int i)
	{
		// The buttons are the camera's children, so this difference is fixed: BotonPinguino gives
		// (−4, −3), which ScreenPointToRay turns back into a ray from (−4, −1, −10) along +z that
		// meets it.
		var punto = Botones[i].transform.position - CamaraCarrera.transform.position;
		Input.Tap(new Vector2(punto.x, punto.y));
	}

	static GameObject Objeto(string nombre, GameObject padre, float x = 0f, float y = 0f, float z = 0f)
	{
		var objeto = new GameObject(nombre);
		// The parent is set first, so x, y and z are world coordinates.
		if (padre != null) objeto.transform.SetParent(padre.transform);
		objeto.transform.position = new Vector3(x, y, z);
		return objeto;
	}

	static T Nuevo<T>(string nombre, GameObject padre, float x = 0f, float y = 0f, float z = 0f) where T : Component, new() =>
		Objeto(nombre, padre, x, y, z).AddComponent<T>();

	static Button Boton(string nombre, GameObject padre, Action clic)
	{
		// The Image comes first so Button.image finds it; the status line reads its colour.
		var boton = Nuevo<Image>(nombre, padre).gameObject.AddComponent<Button>();
		boton.onClick.AddListener(clic);
		return boton;
	}

	static Scrollbar Barra(string nombre, GameObject padre, float valor, Action cambio)
	{
		var barra = Nuevo<Scrollbar>(nombre, padre);
		// Set before the listener is added, so the starting value calls no menu method.
		barra.value = valor;
		barra.onValueChanged.AddListener(_ => cambio());
		return barra;
	}
}
