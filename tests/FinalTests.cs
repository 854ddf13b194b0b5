/*
 * Plays whole games through the Juego command harness (click, wait, type) and checks the
 * end-of-game and cross-screen behaviour: competitive voting after a speech, the voter rotation,
 * the competitive results screen with medals, the return to a fresh game, and the exit and help
 * popups pausing play. Each test owns a Juego in a using block, so its Dispose restores the
 * console and fails the test on any logged exception. Screens are reached by hierarchy path, and
 * most steps wait two or three seconds so a transition finishes before state is asserted.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Juego;

public class FinalTests {

	/// <summary>
	/// Prefix for the competitive results canvas; child paths are built by appending names to it.
	/// </summary>
	const string RESULTADOS = "Resultados Competitivo/Canvas Pantalla/";

	/// <summary>
	/// Goes to the configuration screen with the given names, turns on the competitive toggle and
	/// only then presses Ready, so the game starts in competitive mode; the 2-second wait lets the
	/// board screen arrive.
	/// </summary>
	static void Competitiva (Juego juego, params string[] nombres) {
		juego.Partida (nombres);
		juego.Run ("click " + OPCIONES + "Toggle Competitive", "click " + CONFIG + "Boton Ready", "wait 2");
	}

	[Fact]
	public void Cada_otro_jugador_puntua_hacia_atras_y_pasa_el_turno () {
		using (Juego juego = new Juego ()) {
			Competitiva (juego, "Ana", "Bob", "Eva");
			GameControler gc = juego.gc;
			// Copied to a list so the indexes below keep the starting seat order while the game
			// runs.
			List<Ficha> jugadores = gc.fichas_jugando.ToList ();
			juego.Mover (4);
			// Square 4 leads to the countdown; 16 seconds covers the roughly 15 seconds before its
			// Ready unlocks, and 3 more let the rating screen come in.
			juego.Run ("click Countdown/Canvas Pantalla/Timer_Fondo/Timer/Count_down_button", "wait 16", "click Countdown/Canvas Pantalla/Boton Ready", "wait 3");
			Assert.Equal (GameControler.State.Puntuar, gc.current_state);
			Button ready = Find<Button> ("Puntuar/Canvas Pantalla/Boton Ready");
			Text votante = Find<Text> ("Puntuar/Canvas Pantalla/Text_name");
			Assert.Equal ("Rate the speech", Find<Text> ("Puntuar/Canvas Pantalla/Text_color").text);
			// With three players the first voter is seat 2, the player before the speaker's seat
			// 0, wrapping backwards.
			Assert.Equal (jugadores [2].nombre, votante.text);
			// Ready stays locked until a vote button is picked, and it locks again for each new
			// voter.
			Assert.False (ready.interactable);
			juego.Run ("click Puntuar/Canvas Pantalla/Button Vote 4");
			Assert.True (ready.interactable);
			juego.Run ("click Puntuar/Canvas Pantalla/Boton Ready", "wait 0.1");
			Assert.Equal (jugadores [1].nombre, votante.text);
			Assert.False (ready.interactable);
			juego.Run ("click Puntuar/Canvas Pantalla/Button Vote 2", "click Puntuar/Canvas Pantalla/Boton Ready", "wait 3");
			// The speaker's list holds the votes in voting order: 4 from seat 2, then 2 from seat
			// 1.
			Assert.Equal (new [] { 4, 2 }, jugadores [0].puntuaciones);
			Assert.Equal (GameControler.State.Tirar_Dado, gc.current_state);
			// Turn index 1 means play moved on to the second seat once all votes were in.
			Assert.Equal (1, gc.ficha_actual);
		}
	}

	[Fact]
	public void Los_votantes_de_tres_jugadores_dan_la_vuelta () {
		using (Juego juego = new Juego ()) {
			juego.Empezar ("Ana", "Bob", "Eva");
			Pantalla_Puntuar puntuar = Find<Pantalla_Puntuar> ("Puntuar");
			// Set directly so the rotation can be checked without playing a turn.
			puntuar.votante_actual = 1;
			List<int> votantes = new List<int> ();
			for (int i = 0; i < 3; i++) {
				puntuar.SetVotante ();
				votantes.Add (puntuar.votante_actual);
			}
			// From 1 the voter steps to 0, then wraps from below zero to 2, the last of three
			// seats, then 1.
			Assert.Equal (new [] { 0, 2, 1 }, votantes);
		}
	}

	[Fact]
	public void Al_final_se_ordenan_las_puntuaciones_con_medallas_y_se_vuelve_a_empezar () {
		using (Juego juego = new Juego ()) {
			Competitiva (juego, "Ana", "Bob", "Eva");
			GameControler gc = juego.gc;
			// The first three prefab tokens are the ones playing, so their score lists can be
			// preloaded before the final move.
			Ficha ana = gc.fichas_prefab [0], bob = gc.fichas_prefab [1], eva = gc.fichas_prefab [2];
			ana.puntuaciones.AddRange (new [] { 3, 4 });
			bob.puntuaciones.AddRange (new [] { 5, 5 });
			eva.puntuaciones.AddRange (new [] { 5, 5 });
			// Out with no commands returns an empty string, so this starts the sound log at the
			// current point of the output.
			string sonidos = juego.Out ();
			// Twenty-six squares from square 0 lands on the last square, 26, which ends the game.
			gc.Tirar_Dado (26);
			// Frames are stepped until the next state is set, at most 1800 of them, so the results
			// screen is checked during its reveal.
			juego.Hasta (() => gc.next_state == GameControler.State.Resultados_Competitivo);
			Assert.True (Find<Text> (RESULTADOS + "Text Winner Is").enabled);
			string[] filas = Enumerable.Range (0, 3).Select (i => RESULTADOS + "Panel Resultados/Player Results (" + i + ")/").ToArray ();
			// The score is the mean vote times 20: 5 and 5 give 100 and 3 and 4 give 3.5 × 20 =
			// 70. Rows are sorted highest first, so the two tied players fill the first two rows.
			Assert.Equal (new [] { "100", "100", "70" }, filas.Select (f => Find<Text> (f + "Puntuacion").text));
			// The lowest row carries the first player's name in upper case.
			Assert.Equal ("ANA", Find<Text> (filas [2] + "Nombre").text);
			// Both tied players at the top get a medal; the third row gets none.
			Assert.Equal (new [] { true, true, false }, filas.Select (f => Find<Image> (f + "Medalla").enabled));
			// A fourth row exists but stays inactive with three players.
			Assert.False (Find<Transform> (RESULTADOS + "Panel Resultados/Player Results (3)").gameObject.activeSelf);
			Button ready = Find<Button> (RESULTADOS + "Boton Ready");
			// Ready is still locked 4.5 seconds in and open a second later, by which time the
			// winner text is hidden again.
			sonidos += juego.Out ("wait 4.5");
			Assert.False (ready.interactable);
			sonidos += juego.Out ("wait 1");
			Assert.True (ready.interactable);
			Assert.False (Find<Text> (RESULTADOS + "Text Winner Is").enabled);
			Assert.Contains ("[sound] ST_SFX_REDOBLE01", sonidos);
			Assert.Contains ("[sound] ST_SFX_SCORE_APPLAUSES_01", sonidos);
			// Ready leads to the plain results state, which shows the closing animation.
			string creditos = juego.Out ("click " + RESULTADOS + "Boton Ready", "wait 2", "show");
			Assert.Equal (GameControler.State.Resultados, gc.current_state);
			Assert.Contains ("Game_Over_Anim/Text_titulo: Thank you for playing", creditos);
			Assert.Contains ("[url] http://www.speechboard-site.example/", juego.Out ("click Resultados/Canvas Pantalla/Game_Over_Anim/footer/Text_link"));
			juego.Run ("wait 3", "click Resultados/Canvas Pantalla/Boton Ready", "wait 3");
			Assert.Equal (GameControler.State.Main_Menu, gc.current_state);
			// A second game with two names checks that nothing from the finished game carries
			// over.
			juego.Run ("click Main Menu/Canvas Pantalla/Boton Play", "wait 2", "type " + CONFIG + "Players/Player (0)/InputField = Ana", "type " + CONFIG + "Players/Player (1)/InputField = Bob", "click " + CONFIG + "Boton Ready", "wait 2");
			Assert.Equal (2, gc.fichas_jugando.Count);
			// Every token is back on square 0 with an empty vote list.
			Assert.All (gc.fichas_jugando, f => Assert.True (f.casilla_actual == 0 && f.puntuaciones.Count == 0));
			// The tokens left square 26 and only the two new ones sit on square 0.
			Assert.Empty (gc.tablero.casillas [26].fichas);
			Assert.Equal (2, gc.tablero.casillas [0].fichas.Count);
			Assert.True (Find<Dado> ("Pantalla Tablero/Tablero169/Contenedor Dado/Dado").activo);
		}
	}

	[Fact]
	public void El_dialogo_de_salida_pausa_el_juego_y_acepta_volver_al_menu () {
		using (Juego juego = new Juego ()) {
			juego.Empezar ("Ana", "Bob");
			string dialogo = juego.Out ("click Pantalla Tablero/Canvas Pantalla/Exit_Button", "show");
			Assert.Contains ("[stop] FX", dialogo);
			Assert.Contains (POPUPS + "Pantalla_Salir/Titulo: DO YOU WANT TO LEAVE THE GAME?", dialogo);
			Assert.Equal (0f, Time.timeScale);
			juego.Run ("click " + POPUPS + "Pantalla_Salir/Salir");
			Assert.Equal (1f, Time.timeScale);
			Assert.False (Find<Pantalla_Salir> (POPUPS + "Pantalla_Salir").gameObject.activeSelf);
			juego.Mover (4);
			Text timer = Find<Text> ("Countdown/Canvas Pantalla/Timer_Fondo/Timer_txt");
			// The countdown starts before the dialog is opened; the five seconds spent in the
			// dialog do not move the timer.
			juego.Run ("click Countdown/Canvas Pantalla/Timer_Fondo/Timer/Count_down_button", "wait 2", "click " + POPUPS + "Cabecera Categoria/Exit_Button", "wait 5");
			Assert.Equal ("0:57", timer.text);
			juego.Run ("click " + POPUPS + "Pantalla_Salir/Salir", "wait 5");
			// Once the dialog is closed the timer runs again, so five more seconds bring it from
			// 0:57 to 0:52.
			Assert.Equal ("0:52", timer.text);
			juego.Run ("click " + POPUPS + "Cabecera Categoria/Exit_Button", "click " + POPUPS + "Pantalla_Salir/Aceptar", "wait 2");
			Assert.Equal (GameControler.State.Main_Menu, juego.gc.current_state);
			// Leaving to the menu resets the current category to Otros and restores normal time.
			Assert.Equal (GameControler.Categoria.Otros, juego.gc.categoria_actual);
			Assert.Equal (1f, Time.timeScale);
		}
	}

	[Fact]
	public void La_ayuda_en_partida_abre_la_seccion_de_la_categoria_y_vuelve_a_la_misma_pantalla () {
		using (Juego juego = new Juego ()) {
			juego.Empezar ("Ana", "Bob");
			juego.Mover (1);
			juego.Run ("click Coger Carta/Canvas Pantalla/Fondo_Deck", "wait 2");
			// The drawn card's text is kept so the return can be checked against the same card.
			string carta = Find<Text> ("Coger Carta/Deck_Parent/Deck/Canvas/Contenido").text;
			juego.Run ("click " + POPUPS + "Cabecera Categoria/Help_Button", "wait 2");
			Assert.Equal (GameControler.State.Instrucciones, juego.gc.current_state);
			Assert.Equal (0f, Time.timeScale);
			Assert.False (Find<Canvas_Cabecera> (POPUPS + "Cabecera Categoria").gameObject.activeSelf);
			// Topic at y -1750 and 700 high: 1750 - 280 - 350.
			Assert.Equal (1120f, Find<Transform> ("Instrucciones/Canvas Pantalla/Scroll View/Viewport/Content").localPosition.y);
			// Back returns to the card screen with the same card, the Topic header and an unlocked
			// Ready, and time restored.
			string vuelta = juego.Out ("click Instrucciones/Canvas Pantalla/Cabecera Instrucciones/Back_Button", "wait 2", "show");
			Assert.Equal (GameControler.State.Coger_Carta, juego.gc.current_state);
			Assert.Equal (1f, Time.timeScale);
			Assert.Contains ("Coger Carta/Deck_Parent/Deck/Canvas/Contenido: " + carta, vuelta);
			Assert.Contains (POPUPS + "Cabecera Categoria/Categoria_txt: Topic", vuelta);
			Assert.True (Find<Button> ("Coger Carta/Canvas Pantalla/Boton Ready").interactable);
		}
	}
}
