// The start: does the host's part for the game's scripts. It registers the two scenes of the build,
// loads scene 0, runs frames and reads typed commands until the end of its input or
// Application.Quit (README.md).
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

public static class Player {

	public static bool salir;

	public static int Main (string[] args) {
		Start (args);
		string linea;
		while (!salir && (linea = Console.ReadLine ()) != null) {
			Command (linea);
		}
		return 0;
	}

	/// <summary>The screen size from -screen-width and -screen-height, then scene 0 and its first frame.</summary>
	public static void Start (params string[] args) {
		int ancho = 1920, alto = 1080;
		for (int i = 0; i + 1 < args.Length; i++) {
			if (args [i] == "-screen-width") ancho = int.Parse (args [i + 1]);
			if (args [i] == "-screen-height") alto = int.Parse (args [i + 1]);
		}
		Screen.SetResolution (ancho, alto, true);
		Time.timeScale = 1;
		salir = false;
		Application.quitting -= Quit;
		Application.quitting += Quit;
		Host.Register (0, () => new GameObject ("Splash").AddComponent<Wait_Splash> ());
		Host.Register (1, Escena.Construir);
		Host.Load (0);
		Host.Frame ();
	}

	static void Quit () {
		salir = true;
	}

	public static void Command (string linea) {
		linea = linea.Trim ();
		string[] partes = linea.Split (' ', 2);
		string resto = partes.Length > 1 ? partes [1].Trim () : "";
		if (linea == "" || linea.StartsWith ("#")) {
			return;
		} else if (partes [0] == "wait" && float.TryParse (resto, NumberStyles.Float, CultureInfo.InvariantCulture, out float segundos)) {
			Host.Wait (segundos);
		} else if (partes [0] == "click") {
			Click (resto);
		} else if (partes [0] == "type" && resto.Contains (" =")) {
			Type (resto.Substring (0, resto.IndexOf (" =")), resto.Substring (resto.IndexOf (" =") + 2).Trim ());
		} else if (linea == "key escape") {
			Input.PressKey (KeyCode.Escape);
			Host.Frame ();
		} else if (linea == "show") {
			Show ();
		} else {
			Console.WriteLine ("unknown command: " + linea);
		}
	}

	/// <summary>A Button, a Toggle, or a collider's OnMouseDown then OnMouseUp; then a frame.</summary>
	static void Click (string path) {
		GameObject objeto = GameObject.Find (path);
		if (objeto == null) {
			Console.WriteLine ("nothing active at " + path);
			return;
		}
		Collider collider = objeto.GetComponent<Collider> ();
		if (objeto.GetComponent<Button> () != null) {
			objeto.GetComponent<Button> ().OnPointerClick ();
		} else if (objeto.GetComponent<Toggle> () != null) {
			objeto.GetComponent<Toggle> ().OnPointerClick ();
		} else if (collider != null && collider.enabled) {
			objeto.SendMessage ("OnMouseDown");
			objeto.SendMessage ("OnMouseUp");
		} else {
			Console.WriteLine ("nothing to click at " + path);
		}
		Host.Frame ();
	}

	/// <summary>The field has the focus for a frame, then takes the text and keeps the focus for one more.</summary>
	static void Type (string path, string texto) {
		InputField campo = GameObject.Find (path)?.GetComponent<InputField> ();
		if (campo == null) {
			Console.WriteLine ("no active input field at " + path);
			return;
		}
		campo.ActivateInputField ();
		Host.Frame ();
		campo.text = texto;
		Host.Frame ();
		campo.DeactivateInputField ();
	}

	static void Show () {
		foreach (GameObject objeto in Host.Hierarchy ()) {
			Text texto = objeto.GetComponent<Text> ();
			if (objeto.activeInHierarchy && texto != null && texto.enabled && texto.text != "") {
				Console.WriteLine (Host.PathOf (objeto) + ": " + texto.text);
			}
		}
	}
}
