// Scene 1, the game scene, built in code in place of the engine's scene file: only the objects that
// the scripts look up, at the paths they use, with their inspector values and the persistent
// listeners of the buttons. Art is left blank.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.UI;

/// <summary>
/// Builds the game scene's object tree in code. Construir creates the controller, the cameras and
/// the shared objects, then calls the section builders in a fixed order. Each builder creates
/// objects by slash-separated path, adds components, and sets inspector values and button
/// listeners. Add and Obj share the objetos cache, so a path named twice reuses the same object and
/// its components. The gc and flotante fields are filled early and used by listeners in later
/// sections: lambdas read them at click time, while method groups bind the instance when the
/// listener is added.
/// </summary>
public static class Escena {

	/// <summary>
	/// Keyed by full path, so the same name under different parents gives separate objects.
	/// </summary>
	static Dictionary<string, GameObject> objetos;
	static GameControler gc;
	static Pantalla_Flotante flotante;

	public static void Construir () {
		// A fresh cache on each call, so a rebuild makes a new tree instead of finding objects
		// from an earlier build.
		objetos = new Dictionary<string, GameObject> ();
		// gc must be set before Config_Juego, which binds gc.Goto_Main_Menu as a method group; a
		// null target there would throw.
		gc = Add<GameControler> ("GameControler");
		gc.fichas_prefab = new Ficha[8];
		gc.numero_decks_topic = 2;
		gc.numero_decks_challenge = 1;
		// The tag lets Camera.main find this object; that lookup also needs an enabled Camera,
		// which is added two lines below on the same cached object.
		Obj ("Main Camera").tag = "MainCamera";
		Obj ("Main Camera").transform.localPosition = new Vector3 (0, 0, -10);
		Add<Camera> ("Main Camera").orthographicSize = 5;
		Add<Camera_Travel> ("Main Camera");
		Add<Camera> ("Camera Carta 3D");
		Add<Posiciones_y_Tablas> ("Posiciones_y_Tablas");
		Add<Sounds> ("Sounds");
		Add<SpriteRenderer> ("Dummy Screen Origen");
		Add<SpriteRenderer> ("Dummy Screen Destino");
		// Flotante runs before the other sections, so flotante is set before any listener reads
		// it.
		Flotante ();
		Main_Menu ();
		Tablero_Y_Fichas ();
		Pantallas_Categorias ();
		Puntuar_Y_Resultados ();
		Config_Juego ();
		Instrucciones_Y_About ();
	}

	static void Flotante () {
		flotante = Add<Pantalla_Flotante> ("Pantalla Flotante");
		string c = "Pantalla Flotante/Canvas Main Camera";
		Add<Canvas> (c);
		string pop = c + "/Pop Categorias";
		Add<Animation> (pop).clip = Clip (0.3f);
		Texto (pop + "/Categorias_txt");
		for (int i = 0; i < 4; i++) {
			// A per-iteration copy of i: capturing i itself would make all four buttons pass 4,
			// the loop's final value.
			int id = i;
			Opcion (pop + "/Button (" + i + ")", i, false);
			Boton (pop + "/Button (" + i + ")", () => flotante.Cat_Button_Clicked (id));
		}
		Boton (pop + "/Boton Ready", flotante.Ready_Cat_Button_Clicked);
		// Boton already put an Image and a Button here; Boton_Ready is added alongside them on the
		// same object.
		Add<Boton_Ready> (pop + "/Boton Ready");
		Add<Pantalla_Salir> (c + "/Pantalla_Salir");
		Texto (c + "/Pantalla_Salir/Titulo");
		Boton (c + "/Pantalla_Salir/Aceptar", flotante.Exit);
		Boton (c + "/Pantalla_Salir/Salir", () => flotante.Show_Salir (false));
		Add<Select_idioma> (c + "/Select_idioma");
		Texto (c + "/Select_idioma/Requadro_language/Contenedor_titulo/Titulo");
		Add<Select_decks> (c + "/Select_decks");
		Texto (c + "/Select_decks/Requadro/Contenedor_titulo/Titulo");
		// Two rows of four: the language labels count again from 0 in each row, the decks go on.
		for (int i = 0; i < 8; i++) {
			// For i = 5 this gives Language_Field (1)/Language1 and Deck_Field (1)/Deck5.
			string idioma = c + "/Select_idioma/Requadro_language/Language_Field (" + i / 4 + ")/Language" + i % 4;
			Etiqueta (idioma);
			Add<SetLanguage> (idioma);
			string deck = c + "/Select_decks/Requadro/Deck_Field (" + i / 4 + ")/Deck" + i;
			Etiqueta (deck);
			Add<Set_Deck> (deck);
		}
		Add<Image> (c + "/Fondo Popups");
		string cabecera = c + "/Cabecera Categoria";
		Add<Canvas_Cabecera> (cabecera);
		Add<Image> (cabecera + "/Jugador_img");
		Add<Image> (cabecera + "/Linea_img");
		Boton (cabecera + "/Exit_Button", () => flotante.Show_Salir (true));
		Boton (cabecera + "/Help_Button", () => gc.Show_Instrucciones (true));
		Texto (cabecera + "/Categoria_txt");
		Texto (cabecera + "/Jugador_txt");
		Add<Image> (c + "/Telon");
	}

	static void Main_Menu () {
		// The third argument false sets usa_cabecera off for this screen.
		Pantalla_Main_Menu menu = Nueva_Pantalla<Pantalla_Main_Menu> ("Main Menu", Pantalla.Tipo_Pantalla.Main_Menu, false);
		string c = "Main Menu/Canvas Pantalla";
		Boton (c + "/Boton Rules", menu.Rules);
		Texto (c + "/Boton Rules/Text");
		Boton (c + "/Boton Play", menu.Play);
		Texto (c + "/Boton Play/Text");
		Boton (c + "/Boton About", menu.About);
		Texto (c + "/Boton About/Text");
		// Intro is on the same object as the Animation below, so the clip's events are sent to it
		// by SendMessage.
		Add<Intro> (c + "/Animation_Parent");
		// A 3 s clip whose events call Play_Bubble at 0.5 s and Play_Applauses at 2 s after Play.
		Add<Animation> (c + "/Animation_Parent").clip = Clip (3f, ("Play_Bubble", 0.5f), ("Play_Applauses", 2f));
		Add<Image> (c + "/Animation_Parent/Mascara");
		Texto (c + "/Animation_Parent/Createdby");
		Add<Image> (c + "/Desaparecer_img");
	}

	static void Tablero_Y_Fichas () {
		Pantalla_Tablero tablero = Nueva_Pantalla<Pantalla_Tablero> ("Pantalla Tablero", Pantalla.Tipo_Pantalla.Tablero, false);
		string c = "Pantalla Tablero/Canvas Pantalla";
		// Both layouts, 169 and 43, get the same die mat and player info, so either one can be
		// shown.
		foreach (string formato in new [] { "169", "43" }) {
			Boton (c + "/" + formato + "/Tapete dado", tablero.Tirar_Dado);
			Add<Animator> (c + "/" + formato + "/Tapete dado/Glow dado");
			Add<Image> (c + "/" + formato + "/Info Jugador Actual/Imagen Ficha Actual/Color");
			Texto (c + "/" + formato + "/Info Jugador Actual/Text Nombre Actual");
		}
		Boton (c + "/Help_Button", () => gc.Show_Instrucciones (true));
		Boton (c + "/Exit_Button", () => flotante.Show_Salir (true));
		// The two boards differ in size flag and spacing: squares 2 units apart on Tablero169, 1.5
		// on Tablero43.
		Casillas ("Pantalla Tablero/Tablero169", true, 2f);
		Casillas ("Pantalla Tablero/Tablero43", false, 1.5f);
		for (int i = 0; i < 8; i++) {
			string f = "Pantalla Tablero/Fichas/Ficha_" + i;
			Ficha ficha = Add<Ficha> (f);
			ficha.travel_time = 0.25f;
			ficha.subir_time = 0.3f;
			ficha.size = 1f;
			// Evaluated linearly between keys, so the height is 0.2 at t = 0.25 and peaks at 0.4
			// halfway.
			ficha.parabola = new AnimationCurve (new Keyframe (0f, 0f), new Keyframe (0.5f, 0.4f), new Keyframe (1f, 0f));
			Add<SpriteRenderer> (f + "/Color");
			Add<Animator> (f + "/Glow");
		}
	}

	/// <summary>27 squares in three rows that wind back and forth: 0 Start, 26 End, and the five kinds in turn.</summary>
	static void Casillas (string path, bool size, float paso) {
		Tablero tablero = Add<Tablero> (path);
		tablero.size = size;
		// Each public field of Tablero typed Material gets its own new Material, named after the
		// field.
		foreach (FieldInfo campo in typeof (Tablero).GetFields ().Where (f => f.FieldType == typeof (Material))) {
			campo.SetValue (tablero, new Material { name = campo.Name });
		}
		for (int i = 0; i < 27; i++) {
			string c = path + "/Casilla (" + i + ")";
			Casilla casilla = Add<Casilla> (c);
			// Squares 1 to 25 cycle through enum values 0 to 4 in declared order; for example, i =
			// 7 gives (7 − 1) % 5 = 1.
			casilla.tipo_casilla = i == 0 ? Casilla.Tipo_Casilla.Start : i == 26 ? Casilla.Tipo_Casilla.End : (Casilla.Tipo_Casilla)((i - 1) % 5);
			Add<MeshRenderer> (c);
			Add<MeshRenderer> (c + "/Choice_Model");
			Add<MeshRenderer> (c + "/Marco");
			// Odd rows run backwards. Square 9 sits at column 8 of row 1, directly below square 8.
			// Square 10 is at column 7, so with paso 2 it lands at x = (7 − 4) × 2 = 6, y = 0.
			int fila = i / 9, columna = fila % 2 == 0 ? i % 9 : 8 - i % 9;
			casilla.transform.localPosition = new Vector3 ((columna - 4) * paso, (1 - fila) * paso, 0f);
			// Scaling to 0.9 of the spacing leaves a gap of a tenth of paso between neighbours.
			casilla.transform.localScale = new Vector3 (paso * 0.9f, paso * 0.9f, 1f);
		}
		string dado = path + "/Contenedor Dado";
		// Three rows span y = paso to −paso, so the die container sits at −3 × paso, which is −6
		// on the 2-unit board.
		Obj (dado).transform.localPosition = new Vector3 (0f, -3f * paso, 0f);
		Add<Rigidbody> (dado + "/Dado");
		// The floor's Rigidbody is created here and handed to the die as suelo.
		Add<Dado> (dado + "/Dado").suelo = Add<Rigidbody> (dado + "/Suelo");
		// Add returns the BoxCollider, whose transform is shifted one unit right of the container.
		Add<BoxCollider> (dado + "/Collider_Dado").transform.localPosition = new Vector3 (1f, 0f, 0f);
	}

	static void Pantallas_Categorias () {
		Nueva_Pantalla<Pantalla_Coger_Carta> ("Coger Carta", Pantalla.Tipo_Pantalla.Coger_Carta, true);
		string c = "Coger Carta/Canvas Pantalla";
		Texto (c + "/Text_color");
		Add<Animator> (c + "/Marker_Parent");
		Add<Image> (c + "/Marker_Parent/Pointer");
		string d = "Coger Carta/Deck_Parent/Deck";
		Deck deck = Add<Deck> (d);
		// The deck holds 6 cards; Elegir Contenido below also offers six content buttons.
		deck.total_cards = 6;
		Add<MeshRenderer> (d);
		Add<Animation> (d).clip = Clip (1.5f);
		Texto (d + "/Canvas/Contenido");
		Texto (d + "/Canvas/Titulo_Contenido");
		Add<MeshRenderer> (d + "/Carta Superior");
		// The click target is the Fondo_Deck panel, but the handler is bound to the Deck object
		// built above.
		Boton (c + "/Fondo_Deck", deck.Take_card);

		Nueva_Pantalla<Pantalla_Elegir_Contenido> ("Elegir Contenido", Pantalla.Tipo_Pantalla.Elegir_Contenido, true);
		Texto ("Elegir Contenido/Canvas Pantalla/Text_color");
		Texto ("Elegir Contenido/Canvas Pantalla/Text_info");
		for (int i = 0; i < 6; i++) {
			// Ids 0 to 5 with estructura false; the structure screen below uses ids 0 to 4 with
			// estructura true.
			Opcion ("Elegir Contenido/Canvas Pantalla/Botones/Boton_Contenido_" + i, i, false);
		}

		Nueva_Pantalla<Pantalla_Preguntar> ("Preguntar", Pantalla.Tipo_Pantalla.Preguntar, true);
		Texto ("Preguntar/Canvas Pantalla/Text_color");

		Nueva_Pantalla<Pantalla_Rueda_Estructuras> ("Rueda Estructuras", Pantalla.Tipo_Pantalla.Rueda_Estructuras, true);
		Ruleta ruleta = Add<Ruleta> ("Rueda Estructuras/Ruleta_estructuras");
		ruleta.distancia_minima = 0.5f;
		ruleta.min_decrement = 6f;
		ruleta.max_decrement = 10f;
		ruleta.travel_time = 0.5f;
		Add<SpriteRenderer> ("Rueda Estructuras/Ruleta_estructuras");
		Add<SphereCollider> ("Rueda Estructuras/Ruleta_estructuras");
		Texto ("Rueda Estructuras/Canvas Pantalla/Text_color");
		Texto ("Rueda Estructuras/Canvas Pantalla/Text_info");
		Add<Image> ("Rueda Estructuras/Canvas Pantalla/Circulo");
		Add<Animator> ("Rueda Estructuras/Canvas Pantalla/Marker_Parent");

		Nueva_Pantalla<Pantalla_Elegir_Estructura> ("Elegir Estructura", Pantalla.Tipo_Pantalla.Elegir_Estructuras, true);
		Texto ("Elegir Estructura/Canvas Pantalla/Text_color");
		Texto ("Elegir Estructura/Canvas Pantalla/Text_info");
		for (int i = 0; i < 5; i++) {
			Opcion ("Elegir Estructura/Canvas Pantalla/Botones/Boton_Contenido_" + i, i, true);
		}

		Pantalla_Countdown countdown = Nueva_Pantalla<Pantalla_Countdown> ("Countdown", Pantalla.Tipo_Pantalla.Countdown, true);
		// Empty Font objects fill the two public fields so they are not null.
		countdown.LiberatonBold = new Font ();
		countdown.Liberation_Cards = new Font ();
		c = "Countdown/Canvas Pantalla";
		Countdown timer = Add<Countdown> (c + "/Timer_Fondo/Timer");
		Add<Image> (c + "/Timer_Fondo/Timer");
		Texto (c + "/Timer_Fondo/Timer/timer_text_color");
		// The button sits under Timer and starts the Countdown that lives on Timer.
		Boton (c + "/Timer_Fondo/Timer/Count_down_button", timer.Start_Countdown);
		Texto (c + "/Timer_Fondo/Timer_txt");
		Texto (c + "/text_color");
		Texto (c + "/text_info");
		// No action is passed, so this button gets no listener here.
		Boton (c + "/Next_Card");
	}

	static void Puntuar_Y_Resultados () {
		Nueva_Pantalla<Pantalla_Puntuar> ("Puntuar", Pantalla.Tipo_Pantalla.Puntuar, true);
		string c = "Puntuar/Canvas Pantalla";
		for (int i = 1; i <= 5; i++) {
			Boton (c + "/Button Vote " + i);
			// Vote ids run from 1 to 5, not from 0, and each label shows its own id.
			Add<Vote_Button> (c + "/Button Vote " + i).id = i;
			Texto (c + "/Button Vote " + i + "/Text").text = i.ToString ();
		}
		Texto (c + "/Button Vote 1/Peor_txt");
		Texto (c + "/Button Vote 5/Mejor_txt");
		Texto (c + "/Text_color");
		Texto (c + "/Text_name");

		Nueva_Pantalla<Pantalla_Resultados_Competitivo> ("Resultados Competitivo", Pantalla.Tipo_Pantalla.Resultados_Competitivo, false);
		c = "Resultados Competitivo/Canvas Pantalla";
		Texto (c + "/Cabecera Competitivo/Text_titulo");
		Add<Image> (c + "/Cabecera Competitivo/Linea_img");
		Texto (c + "/Text_footer");
		Texto (c + "/Text Winner Is");
		Add<Image> (c + "/Panel");
		// Eight rows, matching the eight player pieces and the eight config slots.
		for (int i = 0; i < 8; i++) {
			string fila = c + "/Panel Resultados/Player Results (" + i + ")";
			Add<Player_Results> (fila);
			Add<Image> (fila + "/Contorno Ficha/Relleno Ficha");
			Texto (fila + "/Nombre");
			Texto (fila + "/Puntuacion");
			Add<Image> (fila + "/Medalla");
		}

		Pantalla_Resultados resultados = Nueva_Pantalla<Pantalla_Resultados> ("Resultados", Pantalla.Tipo_Pantalla.Resultados, false);
		c = "Resultados/Canvas Pantalla/Game_Over_Anim";
		Add<Animation> (c).clip = Clip (3f);
		Texto (c + "/Text_titulo");
		Texto (c + "/Text_footer");
		Texto (c + "/footer/Text_end");
		Texto (c + "/footer/Text_link");
		// This object already has a Text; it gets a Button but no Image, unlike those made by
		// Boton.
		Add<Button> (c + "/footer/Text_link").onClick.AddListener (resultados.Open_Link);
		Add<Image> (c + "/Rhetoric_logo");
	}

	static void Config_Juego () {
		Nueva_Pantalla<Pantalla_Config_Juego> ("Config Juego", Pantalla.Tipo_Pantalla.Config_Juego, false);
		string c = "Config Juego/Canvas Pantalla";
		string opciones = c + "/Contenedor Opciones";
		// The group goes on the container and is shared by the two minute toggles only.
		ToggleGroup minutos = Add<ToggleGroup> (opciones);
		foreach (string toggle in new [] { "Toggle Competitive", "Toggle 1 Mins", "Toggle 2 Mins" }) {
			// Competitive has no group, so it toggles on its own, apart from the 1- and 2-minute
			// choice.
			Add<Toggle> (opciones + "/" + toggle).group = toggle == "Toggle Competitive" ? null : minutos;
			Add<Image> (opciones + "/" + toggle + "/Background");
			Texto (opciones + "/" + toggle + "/Label");
		}
		Texto (c + "/Add_players_txt");
		Texto (opciones + "/Options_txt");
		Add<Image> (c + "/Cabecera Config/Linea_img");
		Texto (c + "/Cabecera Config/Settings_txt");
		Boton (c + "/Cabecera Config/Help_Button", () => gc.Show_Instrucciones (true));
		Boton (c + "/Cabecera Config/Back_Button", gc.Goto_Main_Menu);
		Boton (opciones + "/Choose Idioma", () => flotante.Show_idiomas (true));
		Texto (opciones + "/Choose Idioma/Idioma_txt");
		Texto (opciones + "/Choose Idioma/Choose Idioma txt");
		Texto (opciones + "/Choose Idioma/guion lang");
		Boton (opciones + "/Choose Decks", () => flotante.Show_Decks (true));
		Texto (opciones + "/Choose Decks/Choose Decks txt");
		Texto (opciones + "/Choose Decks/guion decks");
		Texto (opciones + "/Choose Decks/Topic Deck");
		for (int i = 0; i < 8; i++) {
			string p = c + "/Players/Player (" + i + ")";
			Config_UI_Player jugador = Add<Config_UI_Player> (p);
			Add<Image> (p + "/Contorno Ficha/Relleno Ficha");
			Add<Image> (p + "/Contorno Ficha/Button");
			InputField campo = Add<InputField> (p + "/InputField");
			// The field shows its text through the Text child created on this line.
			campo.textComponent = Texto (p + "/InputField/Text");
			// The delegate ignores the new value; jugador is declared inside the loop body, so
			// each field calls its own player slot.
			campo.onValueChanged.AddListener (delegate { jugador.Cambio_Texto (); });
		}
	}

	static void Instrucciones_Y_About () {
		Pantalla_Instrucciones instrucciones = Nueva_Pantalla<Pantalla_Instrucciones> ("Instrucciones", Pantalla.Tipo_Pantalla.Instrucciones, false);
		string c = "Instrucciones/Canvas Pantalla";
		Texto (c + "/Cabecera Instrucciones/Title_txt");
		Add<Image> (c + "/Cabecera Instrucciones/Linea_img");
		Boton (c + "/Cabecera Instrucciones/Back_Button", instrucciones.Volver);
		// The view gets a fixed 2400 × 1600 size.
		Add<RectTransform> (c + "/Scroll View").sizeDelta = new Vector2 (2400f, 1600f);
		string contenido = c + "/Scroll View/Viewport/Content/";
		string[] secciones = { "Objective", "Settings", "Cabecera Spaces Topic", "Cabecera Spaces Challenge", "Cabecera Spaces Question", "Cabecera Spaces Reflection", "Cabecera Spaces Choice", "Competitive Play", "Panel Ready" };
		for (int i = 0; i < secciones.Length; i++) {
			// For example, "Cabecera Spaces Topic" becomes Topic, giving keys Topic_title and
			// Topic_text, and "Competitive Play" becomes Competitive_Play.
			string clave = secciones [i].Replace ("Cabecera Spaces ", "").Replace (" ", "_");
			Seccion (contenido + secciones [i], i, ("Title", clave + "_title"), ("Text", clave + "_text"));
			// Celda and Help are added to the Topic, Challenge, Question and Reflection headers,
			// but not to Choice.
			if (secciones [i].StartsWith ("Cabecera Spaces ") && clave != "Choice") {
				Add<Image> (contenido + secciones [i] + "/Celda");
				Add<Image> (contenido + secciones [i] + "/Help");
			}
		}
		Add<Image> (contenido + "Panel Ready/ready_butt");

		Pantalla_About about = Nueva_Pantalla<Pantalla_About> ("About", Pantalla.Tipo_Pantalla.About, false);
		c = "About/Canvas Pantalla";
		Texto (c + "/Cabecera About/Title_txt");
		Add<Image> (c + "/Cabecera About/Linea_img");
		Boton (c + "/Cabecera About/Back_Button", about.Volver);
		Add<RectTransform> (c + "/Scroll View").sizeDelta = new Vector2 (2400f, 1600f);
		contenido = c + "/Scroll View/Viewport/Content/";
		Seccion (contenido + "About Text", 0, ("Title", "About_title"), ("Text", "About_text"));
		// Five text entries with pairs from ("Link (1)/Text", "About_link_1") to ("Link (5)/Text",
		// "About_link_5").
		Seccion (contenido + "Links", 1, Enumerable.Range (1, 5).Select (i => ("Link (" + i + ")/Text", "About_link_" + i)).ToArray ());
		for (int i = 1; i <= 5; i++) {
			// A string made fresh each iteration, so link i passes "i" rather than the loop's last
			// value.
			string url = i.ToString ();
			Boton (contenido + "Links/Link (" + i + ")", () => about.Open_Url (url));
		}
	}

	/// <summary>A screen: its Pantalla, the Canvas Pantalla and the Boton Ready that every screen looks up.</summary>
	static T Nueva_Pantalla<T> (string nombre, Pantalla.Tipo_Pantalla tipo, bool cabecera) where T : Pantalla, new() {
		T pantalla = Add<T> (nombre);
		pantalla.tipo_pantalla = tipo;
		pantalla.usa_cabecera = cabecera;
		// Every screen gets its Canvas Pantalla and Boton Ready under the screen object's name.
		Add<Canvas> (nombre + "/Canvas Pantalla");
		Boton (nombre + "/Canvas Pantalla/Boton Ready");
		Add<Boton_Ready> (nombre + "/Canvas Pantalla/Boton Ready");
		return pantalla;
	}

	/// <summary>A section of translated texts, placed one under another in its scroll content.</summary>
	static void Seccion (string path, int orden, params (string texto, string clave)[] textos) {
		Texto_Traducible seccion = Add<Texto_Traducible> (path);
		// textos and textos_msg_id are built from the same array in the same order, so entry n of
		// one matches entry n of the other.
		seccion.textos = textos.Select (t => Texto (path + "/" + t.texto)).ToList ();
		seccion.textos_msg_id = textos.Select (t => t.clave).ToList ();
		RectTransform rect = (RectTransform)seccion.transform;
		rect.sizeDelta = new Vector2 (2000f, 700f);
		// Sections are 700 tall and centred at −(350 + 700n): order 0 at −350, order 1 at −1050,
		// so each one starts where the previous one ends.
		rect.localPosition = new Vector3 (0f, -(350f + 700f * orden), 0f);
	}

	static void Opcion (string path, int id, bool estructura) {
		Boton (path);
		Contenido_Button opcion = Add<Contenido_Button> (path);
		opcion.id = id;
		opcion.estructura = estructura;
		Texto (path + "/Text");
		Add<Image> (path + "/Icono");
	}

	static void Etiqueta (string path) {
		Texto (path);
		Add<Button> (path);
		Add<LayoutElement> (path);
	}

	static Button Boton (string path, UnityAction persistente = null) {
		// The Image is added before the Button on every path given to Boton.
		Add<Image> (path);
		Button boton = Add<Button> (path);
		// A null action adds nothing, which leaves a button with no listener.
		if (persistente != null) {
			boton.onClick.AddListener (persistente);
		}
		return boton;
	}

	static Text Texto (string path) {
		return Add<Text> (path);
	}

	static AnimationClip Clip (float length, params (string funcion, float tiempo)[] eventos) {
		AnimationClip clip = new AnimationClip { length = length };
		foreach ((string funcion, float tiempo) in eventos) {
			clip.AddEvent (new AnimationEvent { functionName = funcion, time = tiempo });
		}
		return clip;
	}

	static T Add<T> (string path) where T : Component, new() {
		GameObject objeto = Obj (path);
		// An existing component of that type is returned instead of a second one, so repeated
		// calls on the same path reuse it. GetComponent matches derived types too.
		return objeto.GetComponent<T> () ?? objeto.AddComponent<T> ();
	}

	/// <summary>The object at a path of names from a root, made with its parents where missing.</summary>
	static GameObject Obj (string path) {
		if (!objetos.TryGetValue (path, out GameObject objeto)) {
			// For "A/B/C" the name is C and the parent is built recursively from "A/B". With no
			// slash, barra is −1 and the whole path becomes a root name.
			int barra = path.LastIndexOf ('/');
			objeto = new GameObject (path.Substring (barra + 1));
			// A leading slash gives barra 0, which leaves the object without a parent.
			if (barra > 0) {
				objeto.transform.SetParent (Obj (path.Substring (0, barra)).transform, false);
			}
			// Stored under the full path, so later calls for it or its descendants find it again.
			objetos [path] = objeto;
		}
		return objeto;
	}
}
