/*
 * Base class for the game screens. Awake finds the GameControler and the ready button, and Start
 * wires the button click and finds the screen canvas. One second later each screen deactivates
 * itself unless it is the starting screen. Subclasses override the virtual hooks the controller
 * calls during transitions.
 */
using UnityEngine;
using System.Collections;

public class Pantalla : MonoBehaviour {

	public enum Tipo_Pantalla {Config_Juego, Tablero, Coger_Carta, Elegir_Contenido, Preguntar, Rueda_Estructuras, Countdown, Puntuar, Resultados, Resultados_Competitivo, Game_Over, Main_Menu, Elegir_Estructuras, Instrucciones, About};
	public GameControler gc;
	public Canvas canvas;
	public bool usa_cabecera;
	public Tipo_Pantalla tipo_pantalla;
	public string current_language;
	public Boton_Ready boton_ready;

	public void Awake () {
		gc = GameObject.Find ("GameControler").GetComponent<GameControler> ();
		boton_ready = transform.Find ("Canvas Pantalla/Boton Ready").GetComponent<Boton_Ready> ();
		current_language = string.Empty;
	}

	public void Start () {
		boton_ready.boton.onClick.AddListener (Click_Boton_Ready);
		canvas = transform.Find ("Canvas Pantalla").GetComponent<Canvas> ();
		Invoke ("DisablePantalla", 1f);
	}

	/// <summary>
	/// Retranslates only when the controller's language differs from the last one this screen
	/// applied.
	/// </summary>
	public virtual void Config_Pantalla () {
		if (current_language != gc.current_language) {
			Traducir ();
		}
	}

	public virtual void Traducir () {
		print ("Traducir");
		current_language = gc.current_language;
	}

	public void DisablePantalla () {
		// The screen matching the controller's initial state stays active: the board in dev mode,
		// the main menu otherwise.
		if (tipo_pantalla != ((gc.dev_mode) ? Tipo_Pantalla.Tablero : Tipo_Pantalla.Main_Menu)) {
			gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Plays the sound and clears the button image, then runs the real action 0.035 seconds later
	/// through Invoke. Subclasses put their behaviour in Real_Click_Boton_Ready.
	/// </summary>
	public virtual void Click_Boton_Ready () {
		gc.Sonidos.Play ("MN_UI_BUTTON_HELP");
		boton_ready.Set_Image (false);
		Invoke ("Real_Click_Boton_Ready", 0.035f);
	}

	public virtual void Real_Click_Boton_Ready () {
		boton_ready.Set_Image (false);
	}

	public virtual void Button_Clicked (int id) {
	}

	public virtual void Show_Instrucciones () {
	}

	public virtual void Show_About () {
	}

	public virtual void Hide_Instrucciones () {
	}

	public virtual void Hide_About () {
	}

	public virtual void Fading_In () {
	}

	public virtual void Animate () {
	}

	public virtual void Ha_Llegado () {
	}

	public void Show_Ready () {
		boton_ready.Set_Image (true);
	}

	public void Ready_Wait_Seconds (float time) {
		StartCoroutine (Wait_Seconds (time));
	}

	/// <summary>
	/// WaitForSeconds uses scaled time, so while instructions set timeScale to 0 the ready button
	/// stays hidden.
	/// </summary>
	public IEnumerator Wait_Seconds (float time) {
		yield return new WaitForSeconds (time);
		boton_ready.Set_Image (true);
	}
}
