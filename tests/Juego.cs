using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// A test's own run of the player, from empty preferences unless told otherwise, with its output
/// captured; it fails the test if a script threw.
/// </summary>
public class Juego : IDisposable {

	public const string CONFIG = "Config Juego/Canvas Pantalla/";
	public const string OPCIONES = CONFIG + "Contenedor Opciones/";
	public const string POPUPS = "Pantalla Flotante/Canvas Main Camera/";
	public const string TAPETE = "Pantalla Tablero/Canvas Pantalla/169/Tapete dado";
	readonly StringWriter salida = new StringWriter ();
	readonly TextWriter consola = Console.Out;

	public Juego (bool prefs_vacias = true, params string[] args) {
		if (prefs_vacias) PlayerPrefs.DeleteAll ();
		Console.SetOut (salida);
		Player.Start (args);
	}

	public string Salida => salida.ToString ();
	public GameControler gc => Find<GameControler> ("GameControler");

	public void Run (params string[] comandos) {
		foreach (string comando in comandos) Player.Command (comando);
	}

	/// <summary>What the commands print.</summary>
	public string Out (params string[] comandos) {
		int inicio = salida.GetStringBuilder ().Length;
		Run (comandos);
		return Salida.Substring (inicio);
	}

	/// <summary>The component on the object at a path, active or not.</summary>
	public static T Find<T> (string path) {
		return Host.Hierarchy ().First (o => Host.PathOf (o) == path).GetComponent<T> ();
	}

	/// <summary>From the main menu to the board, with the names typed into the first fields.</summary>
	public void Partida (params string[] nombres) {
		Run ("wait 10", "click Main Menu/Canvas Pantalla/Boton Play", "wait 2");
		for (int i = 0; i < nombres.Length; i++) {
			Run ("type " + CONFIG + "Players/Player (" + i + ")/InputField = " + nombres [i]);
		}
	}

	public void Empezar (params string[] nombres) {
		Partida (nombres);
		Run ("click " + CONFIG + "Boton Ready", "wait 2");
	}

	/// <summary>The current token moves that many squares and its square is resolved.</summary>
	public void Mover (int casillas) {
		gc.Tirar_Dado (casillas);
		Run ("wait " + (casillas * 0.3f + 4));
	}

	/// <summary>Frames until the condition holds, at most a minute of them.</summary>
	public void Hasta (Func<bool> condicion) {
		for (int i = 0; i < 1800 && !condicion (); i++) Host.Frame ();
	}

	public void Dispose () {
		Console.SetOut (consola);
		Assert.DoesNotContain ("Exception", Salida);
	}
}
