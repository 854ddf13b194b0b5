/*
 * Drives the settings screen with text commands given to a Juego (type into a field, click a path,
 * wait some seconds, show the screen). Each test then checks the controls, the saved PlayerPrefs
 * values and the game state that result. Every test opens its own Juego in a using block. Out
 * returns the printed output of its commands, so a test can count "[sound]" lines or look for
 * "path: text" pairs in the show listing.
 */
using System.Globalization;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Juego;

public class AjustesTests {

	const string IDIOMAS = POPUPS + "Select_idioma/Requadro_language/";
	const string DECKS = POPUPS + "Select_decks/Requadro/";

	[Fact]
	public void Ready_se_activa_desde_dos_nombres () {
		using (Juego juego = new Juego ()) {
			juego.Partida ("Ana");
			Button ready = Find<Button> (CONFIG + "Boton Ready");
			Assert.False (ready.interactable);
			juego.Run ("type " + CONFIG + "Players/Player (5)/InputField = Bob");
			Assert.True (ready.interactable);
			juego.Run ("type " + CONFIG + "Players/Player (0)/InputField =");
			Assert.False (ready.interactable);
		}
	}

	[Fact]
	public void Las_opciones_salen_de_las_preferencias_y_se_guardan_con_ready () {
		using (Juego juego = new Juego ()) {
			// The preferences are set before Partida so the toggles start from them: speech_length
			// 2 gives 2 Mins on, and competitive 1 gives Competitive on.
			PlayerPrefs.SetInt ("speech_length", 2);
			PlayerPrefs.SetInt ("competitive", 1);
			juego.Partida ("Ana", "Bob");
			Toggle un_minuto = Find<Toggle> (OPCIONES + "Toggle 1 Mins"), dos_minutos = Find<Toggle> (OPCIONES + "Toggle 2 Mins"), competitivo = Find<Toggle> (OPCIONES + "Toggle Competitive");
			Assert.True (dos_minutos.isOn && competitivo.isOn && !un_minuto.isOn);
			// The three clicks give three checkbox sounds. 1 Mins goes on and 2 Mins goes off,
			// then Competitive goes off. The second click on 1 Mins leaves it on, because a
			// grouped toggle that is on stays on when clicked.
			string sonidos = juego.Out ("click " + OPCIONES + "Toggle 1 Mins", "click " + OPCIONES + "Toggle Competitive", "click " + OPCIONES + "Toggle 1 Mins");
			Assert.Equal (3, sonidos.Split ("[sound] MN_UI_CHECKBOX_05").Length - 1);
			Assert.True (un_minuto.isOn && !dos_minutos.isOn && !competitivo.isOn);
			// A second after Ready, both flags read false and the choices are saved back as
			// speech_length 1 and competitive 0.
			juego.Run ("click " + CONFIG + "Boton Ready", "wait 1");
			Assert.False (juego.gc.spech_2_mins || juego.gc.competitive_game);
			Assert.Equal (1, PlayerPrefs.GetInt ("speech_length", 0));
			Assert.Equal (0, PlayerPrefs.GetInt ("competitive", 1));
		}
	}

	[Fact]
	public void El_idioma_elegido_traduce_la_pantalla_y_vale_al_empezar_otra_vez () {
		using (Juego juego = new Juego ()) {
			juego.Partida ();
			// The later games in this test are expected to start from the language left in
			// PlayerPrefs or in the UI culture by the earlier ones.
			string selector = juego.Out ("click " + OPCIONES + "Choose Idioma", "show");
			Assert.Contains ("Language_Field (0)/Language0: Català\n", selector);
			Assert.Contains ("Language_Field (0)/Language3: Español\n", selector);
			Assert.Contains ("Language_Field (1)/Language1: Русский\n", selector);
			Assert.DoesNotContain ("Language_Field (1)/Language2", selector);
			Assert.Equal ((Color)juego.gc.colors.ficha_2, Find<Text> (IDIOMAS + "Language_Field (0)/Language2").color);
			Assert.Equal (Color.white, Find<Text> (IDIOMAS + "Language_Field (0)/Language3").color);
			juego.Run ("click " + IDIOMAS + "Language_Field (1)/Language2");
			Assert.Equal ("EN", juego.gc.current_language);
			// Choosing Español saves ES, closes the popup and translates the labels already on
			// screen.
			string pantalla = juego.Out ("click " + IDIOMAS + "Language_Field (0)/Language3", "show");
			Assert.Equal ("ES", PlayerPrefs.GetString ("Language", ""));
			Assert.False (Find<Select_idioma> (POPUPS + "Select_idioma").gameObject.activeSelf);
			Assert.Contains ("Options_txt: OPCIONES", pantalla);
			Assert.Contains ("Idioma_txt: ESPAÑOL", pantalla);
		}
		using (Juego juego = new Juego (false)) {
			// The ES saved above is read back, so ten seconds in, the Rules button is in Spanish.
			Assert.Contains ("Boton Rules/Text: Reglas", juego.Out ("wait 10", "show"));
		}
		CultureInfo sistema = CultureInfo.CurrentUICulture;
		// The stub Application.systemLanguage reads CurrentUICulture. The culture is restored
		// before the assert, so a failing check cannot leave es-ES set for later tests.
		CultureInfo.CurrentUICulture = new CultureInfo ("es-ES");
		using (Juego juego = new Juego ()) {
			juego.Run ("wait 0.1");
			CultureInfo.CurrentUICulture = sistema;
			Assert.Equal ("ES", juego.gc.current_language);
		}
	}

	[Fact]
	public void El_mazo_elegido_se_guarda_y_da_las_cartas () {
		using (Juego juego = new Juego ()) {
			juego.Partida ("Ana", "Bob");
			string selector = juego.Out ("click " + OPCIONES + "Choose Decks", "show");
			Assert.Contains ("Deck_Field (0)/Deck0: Everyday life\n", selector);
			Assert.Contains ("Deck_Field (0)/Deck1: Society and ideas\n", selector);
			Assert.DoesNotContain ("Deck_Field (0)/Deck2", selector);
			Assert.DoesNotContain ("Deck_Field (1)", selector);
			// Only Deck0 and Deck1 are listed, and clicking Deck2 is expected to leave
			// deck_id_topic at 0.
			juego.Run ("click " + DECKS + "Deck_Field (0)/Deck2");
			Assert.Equal (0, juego.gc.deck_id_topic);
			string pantalla = juego.Out ("click " + DECKS + "Deck_Field (0)/Deck1", "show");
			Assert.Equal (1, juego.gc.deck_id_topic);
			Assert.Equal (1, PlayerPrefs.GetInt ("deck_id_topic", 0));
			Assert.False (Find<Select_decks> (POPUPS + "Select_decks").gameObject.activeSelf);
			Assert.Contains ("Choose Decks/Topic Deck: Society and ideas", pantalla);
			juego.Run ("click " + CONFIG + "Boton Ready", "wait 2");
			juego.Mover (1);
			juego.Run ("click Coger Carta/Canvas Pantalla/Fondo_Deck");
			// After Ready, the first move and a click on the deck, the card drawn must lie in 1000
			// to 1005, the range this test expects from deck 1.
			Assert.InRange (juego.gc.carta_actual, 1000, 1005);
		}
	}

	[Fact]
	public void Los_mazos_que_no_caben_en_un_campo_pasan_al_siguiente () {
		using (Juego juego = new Juego ()) {
			juego.Partida ();
			Select_decks select = Find<Select_decks> (POPUPS + "Select_decks");
			// Builds a third field holding Deck8 to Deck11, each given the same components as the
			// built decks: a Button, a LayoutElement and a Set_Deck with its Text and selector
			// set.
			GameObject campo = new GameObject ("Deck_Field (2)");
			campo.transform.SetParent (select.requadro);
			for (int i = 8; i < 12; i++) {
				GameObject deck = new GameObject ("Deck" + i);
				deck.transform.SetParent (campo.transform);
				deck.AddComponent<Button> ();
				deck.AddComponent<LayoutElement> ();
				Set_Deck set_deck = deck.AddComponent<Set_Deck> ();
				set_deck.text = deck.AddComponent<Text> ();
				set_deck.select_decks_script = select;
				set_deck.gc = juego.gc;
			}
			select.array_fields = select.array_fields.Append (campo).ToArray ();
			// With 9 topic decks, indices 0 to 8 are shown. Deck7 stays in field (1), Deck8 spills
			// into the new field (2), and Deck9 is left out.
			juego.gc.numero_decks_topic = 9;
			string selector = juego.Out ("click " + OPCIONES + "Choose Decks", "show");
			Assert.Contains ("Deck_Field (1)/Deck7: Theme_7\n", selector);
			Assert.Contains ("Deck_Field (2)/Deck8: Theme_8\n", selector);
			Assert.DoesNotContain ("Deck_Field (2)/Deck9", selector);
		}
	}

	[Fact]
	public void Ready_pone_las_fichas_validas_en_la_salida_y_muestra_el_turno () {
		using (Juego juego = new Juego ()) {
			juego.Partida ();
			// Names typed in lower case into slots 1 and 4 are expected in upper case, and only
			// the pieces with ids 1 and 4 are expected to be active.
			juego.Run ("type " + CONFIG + "Players/Player (1)/InputField = ana", "type " + CONFIG + "Players/Player (4)/InputField = bob");
			string tablero = juego.Out ("click " + CONFIG + "Boton Ready", "wait 2", "show");
			GameControler gc = juego.gc;
			Assert.Equal (GameControler.State.Tirar_Dado, gc.current_state);
			Assert.Equal (new [] { "ANA", "BOB" }, gc.fichas_jugando.Select (f => f.nombre).OrderBy (n => n));
			Assert.Equal (new [] { 1, 4 }, gc.fichas_prefab.Where (f => f.gameObject.activeSelf).Select (f => f.id));
			Assert.Equal (gc.fichas_jugando, gc.tablero.casillas [0].fichas);
			for (int i = 0; i < 2; i++) {
				// Piece i must stand at the start square's Get_Destino spot for index i. Vector3
				// == allows a tiny distance, so float error does not fail the check.
				Assert.True (gc.fichas_jugando [i].transform.position == gc.tablero.casillas [0].Get_Destino (0, gc.fichas_jugando [i], i));
			}
			Ficha primera = gc.fichas_jugando [0];
			// The turn banner shows the first piece's name, and its colour comes from
			// colores_fichas at that piece's id.
			Assert.Contains ("169/Info Jugador Actual/Text Nombre Actual: " + primera.nombre + "'s turn", tablero);
			Assert.Equal ((Color)gc.colors.colores_fichas [primera.id], Find<Image> ("Pantalla Tablero/Canvas Pantalla/169/Info Jugador Actual/Imagen Ficha Actual/Color").color);
		}
	}

	[Fact]
	public void La_ayuda_abre_las_reglas_en_settings_y_atras_vuelve_al_menu () {
		using (Juego juego = new Juego ()) {
			juego.Partida ();
			juego.Run ("click " + CONFIG + "Cabecera Config/Help_Button", "wait 2");
			Assert.Equal (GameControler.State.Instrucciones, juego.gc.current_state);
			// Settings at y -1050 and 700 high: 1050 - 280 - 350.
			Assert.Equal (420f, Find<Transform> ("Instrucciones/Canvas Pantalla/Scroll View/Viewport/Content").localPosition.y);
			// Back from the rules returns to Config_Game, where help was opened, and a second Back
			// reaches Main_Menu.
			juego.Run ("click Instrucciones/Canvas Pantalla/Cabecera Instrucciones/Back_Button", "wait 2");
			Assert.Equal (GameControler.State.Config_Game, juego.gc.current_state);
			juego.Run ("click " + CONFIG + "Cabecera Config/Back_Button", "wait 2");
			Assert.Equal (GameControler.State.Main_Menu, juego.gc.current_state);
		}
	}
}
