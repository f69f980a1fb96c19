// Stands in for the engine's player: loads level 0, then runs frames at 50 a second in real time,
// turns the keys into clicks, key presses and touches, and prints what the screen shows twice a
// second. Esc ends it, and so does the game's own Quit.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

SceneManager.builders.Add(Escena.Construir);
SceneManager.LoadScene(0);
float arrastre = 0f;
int soltar = 0;
var reloj = Stopwatch.StartNew();
for (long n = 0; !Application.quitRequested; n++)
{
	while (Console.KeyAvailable)
	{
		var tecla = Console.ReadKey(true);
		if (tecla.Key == ConsoleKey.Escape) return;
		Pulsar(tecla);
	}
	Engine.Frame();
	// The drag moves the frame after the step in which the menu has seen the pointer held.
	if (arrastre != 0f) Escena.Menu.MarcoPinguino.value += arrastre;
	arrastre = 0f;
	if (soltar > 0 && --soltar == 0) Input.pointerHeld = false;
	if (n % 25 == 0) Console.WriteLine(Estado());
	long espera = (n + 1) * 20 - reloj.ElapsedMilliseconds;
	if (espera > 0) Thread.Sleep((int)espera);
}

void Pulsar(ConsoleKeyInfo tecla)
{
	char letra = char.ToLowerInvariant(tecla.KeyChar);
	if (letra >= 'a' && letra <= 'z') Input.PressKey((KeyCode)letra);
	var m = Escena.Menu;
	if (!m.EscenaMenu.activeSelf)
	{
		if (letra >= '1' && letra <= '4') Escena.Tocar(letra - '1');
		return;
	}
	var botones = new Dictionary<char, Button>
	{
		['1'] = m.Jugador1, ['2'] = m.Jugador2, ['f'] = m.DificultadFacil, ['m'] = m.DificultadMedia,
		['d'] = m.DificultadDificil, ['v'] = m.BotonVentisca, ['r'] = m.HabCorrer, ['j'] = m.HabSaltar,
		['\r'] = m.BotonPlay, ['o'] = Escena.BotonOpciones, ['q'] = Escena.BotonSalir, ['u'] = Escena.BotonPremium,
	};
	if (botones.TryGetValue(letra, out var boton)) Escena.Pulsar(boton);
	// The bars step by 5 m and 10 m from the saved value, through the menu's own mapping.
	if (letra == '+' || letra == '-')
		m.ScrollVentaja.value = (PlayerPrefs.GetInt("ValorVentaja") + (letra == '+' ? 5 : -5) - 5) / 95f;
	if (letra == '.' || letra == ',')
		m.ScrollDistancia.value = (PlayerPrefs.GetInt("ValorDistancia") + (letra == '.' ? 10 : -10) - 20) / 280f;
	if (tecla.Key == ConsoleKey.LeftArrow || tecla.Key == ConsoleKey.RightArrow)
	{
		Input.pointerHeld = true;
		soltar = 20;
		arrastre += tecla.Key == ConsoleKey.LeftArrow ? -0.1f : 0.1f;
	}
}

string Estado()
{
	var m = Escena.Menu;
	if (m.EscenaMenu.activeSelf)
		return $"[menú{(m.MenuInicial.enabled ? "" : ", opciones")}] jugadores {(Blanco(m.Jugador1) ? 1 : 2)}"
			+ $" dificultad {(!m.Dificultades.activeSelf ? "-" : Blanco(m.DificultadFacil) ? "fácil" : Blanco(m.DificultadMedia) ? "media" : "difícil")}"
			+ $" ventisca {Si(Blanco(m.BotonVentisca))} correr {Si(Blanco(m.HabCorrer))} saltar {Si(Blanco(m.HabSaltar))}"
			+ $" ventaja {m.TextoVentaja.text} distancia {m.TextoDistancia.text} marco {m.MarcoPinguino.value:0.00}"
			+ $" insignias {(m.UnP.enabled ? m.UnP.sprite?.name + "|" + m.DosP.sprite?.name : "-")} play {Si(m.BotonPlay.interactable)}";
	var c = Escena.Carrera;
	var cuenta = c.Preparados.enabled ? "Preparados" : c.InicioEn3.enabled ? "3" : c.InicioEn2.enabled ? "2" : c.InicioEn1.enabled ? "1" : c.Tap.enabled ? "Tap" : "-";
	return $"[carrera] pingüino x {c.Pinguino.transform.position.x:0.0} oso x {c.Oso.transform.position.x:0.0}"
		+ $" pinguinita x {c.Pinguinita.transform.position.x:0.0} cuenta {cuenta} hielo {c.Freeze.color.a:0.00}"
		+ $" Pingu {c.Pingu.GetInteger("Pingu")} OsoAnim {c.OsoAnim.GetInteger("OsoAnim")} temblor {ShakeDemo.AgitarCamara}"
		+ $" espejo {Si(Escena.CamaraCarrera.projectionMatrix[0, 0] < 0f)}"
		+ $" ganador {(PinguMove.GanaOso ? "oso" : Pinguina.GanaPingu ? "pingüino" : "-")}";
}

static bool Blanco(Button boton) => boton.image.color.r == 1f;

static string Si(bool valor) => valor ? "sí" : "no";
