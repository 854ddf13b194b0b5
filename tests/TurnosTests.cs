/*
 * Walks through each category's turn screens: Topic draws a card and picks a speech content,
 * Challenge draws a challenge, Question asks and spins the structure wheel (with a pick screen on
 * Choice), Reflection goes straight to the timer, and the choose square opens a category popup.
 * Most screens keep their Ready button locked until a choice is made or a delay passes, which the
 * Ready helper reads. Later tests cover the countdown timing, the deck refill, the reuse of
 * contents and the wheel's segments.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Juego;

public class TurnosTests {

	/// <summary>
	/// The card face's canvas, which shows the drawn card's title and text.
	/// </summary>
	const string CARTA = "Coger Carta/Deck_Parent/Deck/Canvas/";
	/// <summary>
	/// Content buttons on the pick screen, suffixed with their index 0 to 5.
	/// </summary>
	const string CONTENIDOS = "Elegir Contenido/Canvas Pantalla/Botones/Boton_Contenido_";
	const string TIMER = "Countdown/Canvas Pantalla/Timer_Fondo/";

	/// <summary>
	/// Reads whether a screen's Ready button can be pressed, from the screen's root name.
	/// </summary>
	static bool Ready (string pantalla) => Find<Button> (pantalla + "/Canvas Pantalla/Boton Ready").interactable;

	[Fact]
	public void Topic_roba_una_carta_elige_un_campo_y_habla_con_los_dos () {
		using (Juego juego = new Juego ()) {
			juego.Empezar ("Ana", "Bob");
			juego.Mover (1);
			// The deck starts unrotated before a card is drawn.
			Assert.Equal (Quaternion.identity, Find<Deck> ("Coger Carta/Deck_Parent/Deck").transform.rotation);
			GameControler gc = juego.gc;
			Text pick = Find<Text> ("Coger Carta/Canvas Pantalla/Text_color");
			Assert.Equal ("Pick a card", pick.text);
			Assert.Equal ((Color)gc.colors.topic, pick.color);
			juego.Run ("click Coger Carta/Canvas Pantalla/Fondo_Deck");
			int carta = gc.carta_actual;
			// Topic cards are numbered 0 to 5, and the card text comes from the key topic_ plus
			// that number.
			Assert.InRange (carta, 0, 5);
			Assert.Equal (TextManager.GetText ("topic_" + carta), Find<Text> (CARTA + "Contenido").text);
			Assert.Equal ("Topic", Find<Text> (CARTA + "Titulo_Contenido").text);
			Assert.False (Ready ("Coger Carta"));
			juego.Run ("wait 1.6");
			// Ready stays locked right after the draw and opens within 1.6 seconds.
			Assert.True (Ready ("Coger Carta"));
			string campos = juego.Out ("click Coger Carta/Canvas Pantalla/Boton Ready", "wait 3", "show");
			Assert.Equal (GameControler.State.Elegir_Contenido, gc.current_state);
			// The drawn topic is carried to the content screen and then to the countdown.
			Assert.Contains ("Elegir Contenido/Canvas Pantalla/Text_info: " + TextManager.GetText ("topic_" + carta), campos);
			Assert.Contains (CONTENIDOS + "0/Text: TELL A STORY", campos);
			Assert.Contains (CONTENIDOS + "5/Text: CALL TO ACTION", campos);
			Assert.False (Ready ("Elegir Contenido"));
			// Button 2 is Evoke the Senses; picking it unlocks Ready and records it in the token's
			// used contents.
			juego.Run ("click " + CONTENIDOS + "2");
			Assert.True (Ready ("Elegir Contenido"));
			string countdown = juego.Out ("click Elegir Contenido/Canvas Pantalla/Boton Ready", "wait 3", "show");
			Assert.Equal (GameControler.State.Countdown, gc.current_state);
			Assert.Contains ("Countdown/Canvas Pantalla/text_color: EVOKE THE SENSES", countdown);
			Assert.Contains ("Countdown/Canvas Pantalla/text_info: " + TextManager.GetText ("topic_" + carta), countdown);
			Assert.Equal (new [] { GameControler.Contenido.Evoke_The_Senses }, gc.fichas_jugando [0].campos_jugados);
		}
	}

	[Fact]
	public void Challenge_roba_un_reto_y_va_al_tiempo_con_su_texto () {
		using (Juego juego = new Juego ()) {
			juego.Empezar ("Ana", "Bob");
			juego.Mover (2);
			juego.Run ("click Coger Carta/Canvas Pantalla/Fondo_Deck", "wait 2");
			int carta = juego.gc.carta_actual;
			Assert.Equal (TextManager.GetText ("challenge_" + carta), Find<Text> (CARTA + "Contenido").text);
			Assert.Equal ("Challenge", Find<Text> (CARTA + "Titulo_Contenido").text);
			string countdown = juego.Out ("click Coger Carta/Canvas Pantalla/Boton Ready", "wait 3", "show");
			Assert.Equal (GameControler.State.Countdown, juego.gc.current_state);
			// The card shows challenge_N, while the countdown shows the matching challenge_crono_N
			// text for the same card.
			Assert.Contains ("Countdown/Canvas Pantalla/text_info: " + TextManager.GetText ("challenge_crono_" + carta), countdown);
		}
	}

	[Fact]
	public void Question_pregunta_gira_la_rueda_y_habla_con_su_estructura () {
		using (Juego juego = new Juego ()) {
			juego.Empezar ("Ana", "Bob");
			GameControler gc = juego.gc;
			gc.Tirar_Dado (3);
			// Frames are stepped until the question screen is current, so the Ready delay below is
			// measured from its start.
			juego.Hasta (() => gc.current_state == GameControler.State.Preguntar);
			Assert.Contains ("Preguntar/Canvas Pantalla/Text_color: " + gc.fichas_jugando [0].nombre + ", ask another player a question", juego.Out ("show"));
			juego.Run ("wait 1.9");
			// Ready is still locked at 1.9 seconds and open a second later.
			Assert.False (Ready ("Preguntar"));
			juego.Run ("wait 1");
			string rueda = juego.Out ("click Preguntar/Canvas Pantalla/Boton Ready", "wait 3", "show");
			Assert.Equal (GameControler.State.Rueda_Estructuras, gc.current_state);
			Assert.Contains ("Rueda Estructuras/Canvas Pantalla/Text_color: Spin the wheel", rueda);
			Assert.False (Ready ("Rueda Estructuras"));
			// Eight seconds let the wheel finish spinning and settle.
			Assert.Contains ("[sound] ST_SFX_ROULLETE_BURST_DEF", juego.Out ("click Rueda Estructuras/Ruleta_estructuras", "wait 8"));
			Assert.True (Ready ("Rueda Estructuras"));
			Ruleta ruleta = Find<Ruleta> ("Rueda Estructuras/Ruleta_estructuras");
			// Once stopped, the wheel rests exactly at its snap angle, compared to three decimals.
			Assert.Equal (ruleta.recolocation_position, ruleta.transform.rotation.eulerAngles.z, 3);
			// The structure name is looked up by Structure_ plus the enum value and shown in upper
			// case.
			string estructura = TextManager.GetText ("Structure_" + (int)gc.estructura_actual).ToUpper ();
			Assert.Equal (estructura, Find<Text> ("Rueda Estructuras/Canvas Pantalla/Text_info").text);
			string siguiente = juego.Out ("click Rueda Estructuras/Canvas Pantalla/Boton Ready", "wait 3", "show");
			// The spin's outcome varies, so both outcomes are checked: Choice opens the pick
			// screen and any other structure goes straight to the countdown.
			if (gc.estructura_actual == GameControler.Estructura.Choice) {
				Assert.Equal (GameControler.State.Elegir_Estructura, gc.current_state);
			} else {
				Assert.Equal (GameControler.State.Countdown, gc.current_state);
				Assert.Contains ("Countdown/Canvas Pantalla/text_color: " + estructura, siguiente);
				Assert.Contains ("Countdown/Canvas Pantalla/text_info: Answer the question you were asked", siguiente);
			}
		}
	}

	[Fact]
	public void Choice_en_la_rueda_deja_elegir_entre_cinco_estructuras () {
		using (Juego juego = new Juego ()) {
			juego.Empezar ("Ana", "Bob");
			GameControler gc = juego.gc;
			juego.Mover (3);
			juego.Run ("wait 2", "click Preguntar/Canvas Pantalla/Boton Ready", "wait 3", "click Rueda Estructuras/Ruleta_estructuras", "wait 8");
			Ruleta ruleta = Find<Ruleta> ("Rueda Estructuras/Ruleta_estructuras");
			// Per the wheel table below, 70 degrees lies in the segment that snaps to 60, which
			// gives structure 5, the one that leads to the pick screen.
			ruleta.transform.rotation = Quaternion.Euler (0, 0, 70);
			ruleta.Resultado ();
			string opciones = juego.Out ("click Rueda Estructuras/Canvas Pantalla/Boton Ready", "wait 3", "show");
			Assert.Equal (GameControler.State.Elegir_Estructura, gc.current_state);
			// The pick screen lists five structures on buttons 0 to 4 and no sixth button.
			Assert.Contains ("Elegir Estructura/Canvas Pantalla/Botones/Boton_Contenido_4/Text: PROS AND CONS", opciones);
			Assert.DoesNotContain ("Boton_Contenido_5", opciones);
			Assert.False (Ready ("Elegir Estructura"));
			// Button 1 picks the structure the countdown then shows as BAD, WORSE, WORST.
			juego.Run ("click Elegir Estructura/Canvas Pantalla/Botones/Boton_Contenido_1");
			Assert.True (Ready ("Elegir Estructura"));
			string countdown = juego.Out ("click Elegir Estructura/Canvas Pantalla/Boton Ready", "wait 3", "show");
			Assert.Equal (GameControler.State.Countdown, gc.current_state);
			Assert.Contains ("Countdown/Canvas Pantalla/text_color: BAD, WORSE, WORST", countdown);
		}
	}

	[Fact]
	public void Reflection_va_al_tiempo_con_cualquier_tema () {
		using (Juego juego = new Juego ()) {
			juego.Empezar ("Ana", "Bob");
			juego.Mover (4);
			string countdown = juego.Out ("show");
			Assert.Contains ("Countdown/Canvas Pantalla/text_info: Talk about anything you like", countdown);
			// Without the two-minute option the timer starts at one minute.
			Assert.Contains (TIMER + "Timer_txt: 1:00", countdown);
		}
	}

	[Fact]
	public void Choose_sigue_la_categoria_elegida_en_el_popup () {
		using (Juego juego = new Juego ()) {
			juego.Empezar ("Ana", "Bob");
			juego.Mover (5);
			string popup = juego.Out ("show");
			Assert.Contains (POPUPS + "Pop Categorias/Categorias_txt: Choose a category", popup);
			Assert.Contains (POPUPS + "Pop Categorias/Button (3)/Text: Reflection", popup);
			Button ready = Find<Button> (POPUPS + "Pop Categorias/Boton Ready");
			Assert.False (ready.interactable);
			// Button 1 selects Challenge, which leads to the card screen with the Challenge deck.
			juego.Run ("click " + POPUPS + "Pop Categorias/Button (1)");
			Assert.True (ready.interactable);
			juego.Run ("click " + POPUPS + "Pop Categorias/Boton Ready", "wait 3");
			Assert.Equal (GameControler.State.Coger_Carta, juego.gc.current_state);
			Assert.Equal (GameControler.Categoria.Challenge, juego.gc.categoria_actual);
			Assert.False (Find<Transform> (POPUPS + "Pop Categorias").gameObject.activeSelf);
		}
	}

	[Fact]
	public void El_tiempo_cuenta_atras_ready_a_los_15_s_y_pasa_el_turno () {
		using (Juego juego = new Juego ()) {
			juego.Partida ("Ana", "Bob");
			// The two-minute toggle must be clicked before Ready for the timer to start at 2:00.
			juego.Run ("click " + OPCIONES + "Toggle 2 Mins", "click " + CONFIG + "Boton Ready", "wait 2");
			juego.Mover (4);
			Text timer = Find<Text> (TIMER + "Timer_txt");
			Assert.Equal ("2:00", timer.text);
			Assert.Contains ("[sound] ST_SFX_WATCH_START_01", juego.Out ("click " + TIMER + "Timer/Count_down_button"));
			juego.Run ("wait 13.5");
			// The display rounds down: 120 - 13.5 = 106.5 seconds shows 1:46, and 105.5 shows
			// 1:45.
			Assert.Equal ("1:46", timer.text);
			Assert.False (Ready ("Countdown"));
			juego.Run ("wait 1");
			Assert.Equal ("1:45", timer.text);
			// Ready opens between 13.5 and 14.5 seconds after the timer starts.
			Assert.True (Ready ("Countdown"));
			juego.Run ("wait 60");
			Assert.Equal ("0:45", timer.text);
			juego.Run ("wait 50");
			// After 124.5 seconds the timer stops at 0:00 rather than going negative, turns the
			// topic colour and stays there.
			Assert.Equal ("0:00", timer.text);
			Assert.Equal ((Color)juego.gc.colors.topic, timer.color);
			juego.Run ("wait 2");
			Assert.Equal ("0:00", timer.text);
			juego.Run ("click Countdown/Canvas Pantalla/Boton Ready", "wait 3");
			Assert.Equal (GameControler.State.Tirar_Dado, juego.gc.current_state);
			Assert.Equal (1, juego.gc.ficha_actual);
		}
	}

	[Fact]
	public void El_mazo_reparte_sin_repetir_y_se_rellena_al_vaciarse () {
		using (Juego juego = new Juego ()) {
			juego.Empezar ("Ana", "Bob");
			juego.Mover (1);
			Deck deck = Find<Deck> ("Coger Carta/Deck_Parent/Deck");
			// can_take is reset before each draw so seven cards can be taken in a row without the
			// normal wait.
			int[] cartas = Enumerable.Range (0, 7).Select (i => { deck.can_take = true; deck.Take_card (); return juego.gc.carta_actual; }).ToArray ();
			// The first six draws are each of the six topic cards once, in some order.
			Assert.Equal (Enumerable.Range (0, 6), cartas.Take (6).OrderBy (c => c));
			Assert.Equal (5, deck.cards_topic.Count);
			// The seventh draw refills the deck and removes the card it drew, leaving five.
			Assert.DoesNotContain (cartas [6], deck.cards_topic);
		}
	}

	[Fact]
	public void Los_campos_usados_se_desactivan_hasta_usar_los_seis () {
		using (Juego juego = new Juego ()) {
			juego.Empezar ("Ana", "Bob");
			Pantalla_Elegir_Contenido pantalla = Find<Pantalla_Elegir_Contenido> ("Elegir Contenido");
			Ficha ficha = juego.gc.fichas_jugando [0];
			ficha.campos_jugados.AddRange (new [] { GameControler.Contenido.Tell_A_Story, GameControler.Contenido.Use_Humor });
			pantalla.Config_Pantalla ();
			// Clicking button 2 only selects it and leaves the availability of the other buttons
			// unchanged.
			pantalla.Button_Clicked (2);
			// Tell a story and Use humor are buttons 0 and 4, so those two are the only ones
			// disabled.
			Assert.Equal (new [] { false, true, true, true, false, true }, pantalla.botones_contenido.Select (b => b.boton.interactable));
			ficha.campos_jugados.AddRange (new [] { GameControler.Contenido.Use_A_Quote, GameControler.Contenido.Evoke_The_Senses, GameControler.Contenido.Draw_An_Analogy, GameControler.Contenido.Call_To_Action });
			pantalla.Config_Pantalla ();
			// With all six used, Config_Pantalla clears the list and enables every button again.
			Assert.Empty (ficha.campos_jugados);
			Assert.All (pantalla.botones_contenido, b => Assert.True (b.boton.interactable));
		}
	}

	[Fact]
	public void La_rueda_da_la_estructura_de_su_segmento () {
		using (Juego juego = new Juego ()) {
			juego.Run ("wait 0.1");
			Ruleta ruleta = Find<Ruleta> ("Rueda Estructuras/Ruleta_estructuras");
			// Rows give a wheel angle, the expected snap angle and the structure. Angles snap to
			// the nearest multiple of 60, with 345 wrapping to 0; for example 89 snaps to 60 and
			// 100 to 120.
			float[,] segmentos = { { 10, 0, 4 }, { 89, 60, 5 }, { 100, 120, 0 }, { 200, 180, 1 }, { 269, 240, 2 }, { 300, 300, 3 }, { 345, 0, 4 } };
			for (int i = 0; i < segmentos.GetLength (0); i++) {
				ruleta.transform.rotation = Quaternion.Euler (0, 0, segmentos [i, 0]);
				ruleta.Resultado ();
				Assert.Equal (segmentos [i, 1], ruleta.recolocation_position);
				Assert.Equal ((GameControler.Estructura)segmentos [i, 2], juego.gc.estructura_actual);
			}
		}
	}
}
