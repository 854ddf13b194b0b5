/*
 * Runs the game as a state machine in which each State maps to a Pantalla screen found by name in
 * the scene. Transition_States configures the target screen and moves the shared header between
 * canvases. It then asks the camera either to fade or to travel in the current category's
 * direction. The camera calls back Camara_Faded_Out and Camara_Faded_In, or Camara_Ha_Llegado, and
 * these swap the active screens and commit next_state through Change_State. Awake builds the
 * dictionaries, colours and language that everything else reads, and the first Update prepares the
 * board.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using System.Collections.Generic;
using UnityEngine.Assertions;


public class GameControler : MonoBehaviour {

	/// <summary>
	/// Only states registered in Init_Diccionarios have a screen, so passing any other state to
	/// Transition_States or Change_State makes the dictionary lookup throw.
	/// </summary>
	public enum State {Main_Menu, Config_Game,  Transicion, Tirar_Dado, Mover_Ficha, Resolver_Casilla, Coger_Carta, Elegir_Contenido, Preguntar, Rueda_Estructuras, Reflexion, Countdown, Escoger_Celda, Puntuar, Resultados, Resultados_Competitivo, Game_Over, Elegir_Estructura, Instrucciones, About};
	public enum Posicion_Instrucciones {Main_Menu, Settings, Topic, Challenge, Question, Reflection, Puntuar, Choice};
	public Camera_Travel camara;
	public bool size;
	public float screen_aspect;
	public Tablero tablero;
	public Colors colors;
	public RenderTexture rt;
	public Texture2D screenshot_origen;
	public Texture2D screenshot_destino;
	public Sprite dummy_sprite_origen;
	public Sprite dummy_sprite_destino;
	public SpriteRenderer dummy_screen_origen;
	public SpriteRenderer dummy_screen_destino;
	public Pantalla_Flotante pantalla_flotante;
	public bool competitive_game;
	public bool spech_2_mins;
	public bool dev_mode;
	public Ficha[] fichas_prefab;
	public List<Ficha> fichas_jugando;
	public int ficha_actual;
	public State current_state;
	public State next_state;
	public State return_state;
	bool init_current_state;
	//Categorias
	public enum Categoria{Topic, Challenge, Question, Reflection, Otros};
	/// <summary>
	/// Otros means no category is active, and Transition_States then fades instead of sending the
	/// camera on a trip.
	/// </summary>
	public Categoria categoria_actual;
	public int deck_id_topic;
	public int deck_id_challenge;
	public int numero_decks_topic;
	public int numero_decks_challenge;
	public int carta_actual;
	//Contenidos
	public enum Contenido{Tell_A_Story, Use_A_Quote, Evoke_The_Senses, Draw_An_Analogy, Use_Humor, Call_To_Action};
	public Contenido contenido_actual;
	//Estructuras
	public enum Estructura{Good_Better_Best, Bad_Worse_Worst, Past_Present_Future, One_Two_Three, Pros_And_Cons, Choice};
	public Estructura estructura_actual;
	//Globales
	bool init;
	public Dictionary<State, Pantalla> pantallas_estado;
	public Dictionary<Posicion_Instrucciones, RectTransform> posicion_instrucciones;
	public Dictionary<Categoria, Vector3> direcciones_categoria;
	public Canvas_Cabecera cabecera_categorias;
	/// <summary>
	/// cabecera_activa is true while the header is parented to a screen that uses it.
	/// cambiar_cabecera marks that the header must move to the main camera canvas once the camera
	/// arrives.
	/// </summary>
	public bool cabecera_activa;
	public bool cambiar_cabecera;
	public Canvas canvas_main_camera;
	/// <summary>
	/// When this is set and the board screen is involved, the camera callbacks keep or reopen the
	/// category selector instead of hiding the pop-ups.
	/// </summary>
	public bool choice_pop;
	public List<string> languages;
	public string current_language;
	public static SystemLanguage Lenguaje_sistema;
	public Sounds Sonidos;
	void Awake(){
		competitive_game = false;
		spech_2_mins = false;
		screen_aspect = (float)Screen.width / Screen.height;
		// Wider than 1.7:1 selects the 16:9 board. For example, 1920x1080 gives 1.78 and picks
		// Tablero169, while 1024x768 gives 1.33 and picks Tablero43.
		size = screen_aspect > 1.7f;
		print ("Size " + Screen.width + " " + Screen.height + " " + screen_aspect + " " + size);
		init = false;
		ficha_actual = 0;
		camara = GameObject.Find ("Main Camera").GetComponent<Camera_Travel> ();
		canvas_main_camera = GameObject.Find ("Canvas Main Camera").GetComponent<Canvas> ();
		pantalla_flotante = GameObject.Find ("Pantalla Flotante").GetComponent<Pantalla_Flotante> ();
		if (size) {
			tablero = GameObject.Find ("Tablero169").GetComponent<Tablero> ();
		} else {
			tablero = GameObject.Find ("Tablero43").GetComponent<Tablero> ();
		}
		cabecera_categorias = GameObject.Find("Cabecera Categoria").GetComponent<Canvas_Cabecera>();
		// These are sized to the screen once at startup, and Take_Picture reads the whole screen
		// into one of the two textures.
		rt = new RenderTexture(Screen.width, Screen.height, 24);
		screenshot_origen = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		screenshot_destino = new Texture2D(Screen.width, Screen.height, TextureFormat.RGB24, false);
		dummy_screen_origen = GameObject.Find("Dummy Screen Origen").GetComponent<SpriteRenderer>();
		dummy_screen_destino = GameObject.Find("Dummy Screen Destino").GetComponent<SpriteRenderer>();
		// The sprites wrap the screenshot textures at 256 pixels per unit, so each later Apply in
		// Take_Picture shows through the dummy renderers without building a new sprite.
		dummy_sprite_origen = Sprite.Create(screenshot_origen, new Rect(0,0,screenshot_origen.width, screenshot_origen.height), new Vector2(0.5f, 0.5f), 256f);
		dummy_sprite_destino = Sprite.Create(screenshot_destino, new Rect(0,0,screenshot_destino.width, screenshot_destino.height), new Vector2(0.5f, 0.5f), 256f);
		dummy_screen_origen.sprite = dummy_sprite_origen;
		dummy_screen_destino.sprite = dummy_sprite_destino;
		Resize_Sprite_To_Screen(dummy_screen_origen);
		Resize_Sprite_To_Screen(dummy_screen_destino);
		// Must run before anything indexes pantallas_estado, including the transitions and
		// New_Game.
		Init_Diccionarios();
		categoria_actual = Categoria.Otros;
		if (dev_mode) {
			current_state = State.Tirar_Dado;
			next_state = State.Tirar_Dado;
		} else {
			current_state = State.Main_Menu;
			next_state = State.Main_Menu;
		}
		colors = new Colors ();
		// The colours come from the Text/colors TextAsset in Resources, and Init_Colors is called
		// on them before Start or Preparar_Tablero read the colour tables.
		colors = JsonUtility.FromJson<Colors>((Resources.Load ("Text/colors") as TextAsset).text);
		colors.Init_Colors ();
		cabecera_activa = false;
		cambiar_cabecera = false;
		Lenguaje_sistema = Application.systemLanguage;
		// A saved Language preference wins. Otherwise the system language is mapped, so Spanish
		// gives ES and loads the text set Rhetoric_ES.
		current_language = PlayerPrefs.GetString ("Language", GetDefaultIdiom(Lenguaje_sistema.ToString()));
		TextManager.LoadLanguage ("Rhetoric_" + current_language);
		languages = new List<string>{ "CA", "DE", "EN", "ES", "FR", "RU" };
		deck_id_topic = PlayerPrefs.GetInt ("deck_id_topic", 0);
		deck_id_challenge = PlayerPrefs.GetInt ("deck_id_challenge", 0);
		Sonidos = GameObject.Find ("Sounds").GetComponent<Sounds> ();
	}

	/// <summary>
	/// Resets the per-match state and jumps straight to Config_Game without a camera transition,
	/// also resetting the board screen's die and the board itself.
	/// </summary>
	public void New_Game () {
		init = false;
		ficha_actual = 0;
		fichas_jugando.Clear ();
		categoria_actual = Categoria.Otros;
		current_state = State.Config_Game;
		next_state = State.Config_Game;
		cabecera_activa = false;
		cambiar_cabecera = false;
		pantallas_estado [State.Tirar_Dado].GetComponent<Pantalla_Tablero> ().dado.Reset();
		tablero.New_Game ();
	}

	void Start () {
		// Needs fichas_prefab to have at least eight slots and scene objects Ficha_0 to Ficha_7.
		// Each piece's id is its index, and the header later uses that id to look up the same
		// colour.
		for (int i = 0; i < 8; i++) {
			fichas_prefab[i] = GameObject.Find ("Ficha_" + i).GetComponent<Ficha> ();
			fichas_prefab [i].id = i;
			fichas_prefab[i].color.color = colors.colores_fichas [i];
		}
	}

	void Preparar_Size () {
	}

	/// <summary>
	/// Screens pick up the new language the next time Config_Pantalla runs, because their stored
	/// language no longer matches.
	/// </summary>
	public void LoadLanguage(string language)
	{
		TextManager.LoadLanguage ("Rhetoric_" + language);
		PlayerPrefs.SetString ("Language", language);
		current_language = language;
	}

	void Update () {
		// Board materials and colours are applied once, on the first frame rather than in Awake.
		if (!init) {
			Preparar_Tablero ();
			init = true;
		}

		// Escape quits only from the main menu and is ignored in every other state.
		if (Input.GetKeyDown(KeyCode.Escape) && current_state == GameControler.State.Main_Menu) {
			Application.Quit ();
		}

	}

	/// <summary>
	/// Only Catalan and Spanish get their own code. English and every other system language fall
	/// back to EN.
	/// </summary>
	public string GetDefaultIdiom(string system_language)
	{
		string idiom = null;
		switch (system_language) 
		{
		case "Catalan":
			idiom = "CA";
			break;
		case "Spanish":
			idiom = "ES";
			break;
		case "English":
			idiom = "EN";
			break;
		default:
			idiom = "EN";
			break;
		}
		return idiom;
	}

	/// <summary>
	/// A valor of 0 rolls 1 to 6, since Random.Range with ints excludes its maximum, and any other
	/// value is used as given. The move is clamped to the last square. For example, with 20
	/// squares, a piece on 17 and a roll of 5, 22 exceeds 19, so it moves 2. A piece already on the
	/// last square gets 0 and does not move.
	/// </summary>
	public void Tirar_Dado (int valor) {
		int resultado;
		//Para test:
		if (valor == 0) {
			resultado = Random.Range (1, 7);
		} else {
			resultado = valor;
		}
		if (fichas_jugando[ficha_actual].casilla_actual + resultado > tablero.casillas.Count - 1) {
			resultado = tablero.casillas.Count - 1 - fichas_jugando[ficha_actual].casilla_actual;
		}
		if (resultado > 0) {
			fichas_jugando[ficha_actual].Init_Movimiento (fichas_jugando[ficha_actual].casilla_actual + resultado);
		}
	}

	/// <summary>
	/// Choose opens the category selector without changing state. Square types with no case here do
	/// nothing.
	/// </summary>
	public void Resolver_Casilla () {
		switch(tablero.casillas [fichas_jugando [ficha_actual].casilla_actual].tipo_casilla){
		case Casilla.Tipo_Casilla.Topic: 
			categoria_actual = Categoria.Topic;
			Transition_States (State.Coger_Carta);
			break;
		case Casilla.Tipo_Casilla.Question:
			categoria_actual = Categoria.Question;
			Transition_States (State.Preguntar);
			break;
		case Casilla.Tipo_Casilla.Challenge:
			categoria_actual = Categoria.Challenge;
			Transition_States (State.Coger_Carta);
			break;
		case Casilla.Tipo_Casilla.Reflection:
			categoria_actual = Categoria.Reflection;
			Transition_States (State.Countdown);
			break;
		case Casilla.Tipo_Casilla.Choose:
			pantalla_flotante.Show_Category_Selector (true);
			break;
		case Casilla.Tipo_Casilla.End:
			categoria_actual = Categoria.Otros;
			// Setting Otros makes the results transition a fade rather than a camera trip.
			Transition_States (competitive_game ? State.Resultados_Competitivo : State.Resultados);
			break;
		}
	}

	/// <summary>
	/// Pass play_config false when returning from instructions or about, so the screen being
	/// returned to is not reconfigured.
	/// </summary>
	public void Transition_States (State new_state, bool play_config = true) {
		print ("Config " + pantallas_estado [new_state] + " " + play_config);
		if (play_config) {
			pantallas_estado [new_state].Config_Pantalla ();
		}
		print (new_state);
		// Leaving instructions restores normal time, which Change_State set to 0 on entering them.
		if (pantallas_estado [current_state].tipo_pantalla == Pantalla.Tipo_Pantalla.Instrucciones) {
			Time.timeScale = 1f;
		}
		// When the target screen uses the header and it is not already shown, the header becomes
		// the first child of the target canvas and is refilled. It is also flagged to move to the
		// main camera canvas when the camera arrives. Coming from instructions leaves it
		// untouched.
		if (pantallas_estado [new_state].usa_cabecera) {
			if (pantallas_estado [current_state].tipo_pantalla == Pantalla.Tipo_Pantalla.Instrucciones) {
			} else if (!cabecera_activa) {
				cabecera_categorias.transform.SetParent (pantallas_estado [new_state].canvas.transform);
				cabecera_categorias.transform.SetAsFirstSibling ();
				cabecera_categorias.Config_Cabecera ();
				cambiar_cabecera = true;
				cabecera_activa = true;
			}
		} else {
			// When heading to a screen without a header, other than instructions, the header goes
			// back onto the current screen's canvas so it leaves along with that screen.
			if (pantallas_estado [new_state].tipo_pantalla != Pantalla.Tipo_Pantalla.Instrucciones) {
				if (cabecera_activa) {
					cabecera_categorias.transform.SetParent (pantallas_estado [current_state].canvas.transform);
					cabecera_categorias.transform.SetAsFirstSibling ();
					cabecera_activa = false;
				}
			}
		}
		if (pantallas_estado.ContainsKey (new_state)) {
			// The fade path puts the target at the current screen's position and shifts the
			// current screen 0.5 units along its local z before fading out.
			if (categoria_actual == Categoria.Otros) {
				//Si estamos en categoria otros hacemos fade
				pantallas_estado[new_state].transform.position = pantallas_estado[current_state].transform.position;
				pantallas_estado[current_state].transform.Translate(0f, 0f, 0.5f);
				camara.Fade_Out();
			} else if(new_state == State.Instrucciones && current_state != GameControler.State.Main_Menu || current_state == State.Instrucciones && new_state != GameControler.State.Main_Menu){
				pantallas_estado[new_state].transform.position = pantallas_estado[current_state].transform.position;
				pantallas_estado[current_state].transform.Translate(0f, 0f, 0.5f);
				camara.Fade_Out();
			}else{
				// Si estamos en una categoria hacemos un recorrido
				pantallas_estado [new_state].gameObject.SetActive (true);
				camara.Set_Destino (pantallas_estado [current_state], pantallas_estado [new_state], direcciones_categoria [categoria_actual]);
			}
		}
		// current_state stays unchanged until a camera callback calls Change_State.
		next_state = new_state;
	}

	/// <summary>
	/// Called at the end of a camera trip. It finishes the swap that Transition_States started.
	/// </summary>
	public void Camara_Ha_Llegado (){
		if (!(choice_pop && pantallas_estado [current_state].tipo_pantalla == Pantalla.Tipo_Pantalla.Tablero)) {
			pantalla_flotante.Hide_Pops ();
		}

		// After a trip, the header leaves the screen's canvas for the main camera canvas and is
		// refilled.
		if (cambiar_cabecera) {
			cabecera_categorias.transform.SetParent (canvas_main_camera.transform);
			cabecera_categorias.transform.SetAsFirstSibling ();
			cabecera_categorias.Config_Cabecera ();
			cambiar_cabecera = false;
		}
		// The old screen is deactivated before Change_State, because afterwards current_state
		// already names the new screen.
		pantallas_estado [current_state].gameObject.SetActive (false);
		pantallas_estado [next_state].gameObject.SetActive (true);
		dummy_screen_origen.gameObject.SetActive (false);
		dummy_screen_destino.gameObject.SetActive (false);
		Change_State (next_state);
		// On the question screen, the ready button appears only after two seconds.
		if (pantallas_estado [current_state].tipo_pantalla == Pantalla.Tipo_Pantalla.Preguntar) {
			pantallas_estado [current_state].Ready_Wait_Seconds (2f);
		}
		pantallas_estado [current_state].Ha_Llegado ();
	}

	/// <summary>
	/// Called at the midpoint of a fade. It swaps the visible screens and the header, then fades
	/// back in, and the state changes only in Camara_Faded_In.
	/// </summary>
	public void Camara_Faded_Out (){
		if (!(choice_pop && pantallas_estado [next_state].tipo_pantalla == Pantalla.Tipo_Pantalla.Tablero)) {
			pantalla_flotante.Hide_Pops ();
		} else {
			pantalla_flotante.Show_Category_Selector (true);
		}

		// The header is hidden while instructions cover a screen that uses it, and shown again
		// when returning to such a screen.
		if (pantallas_estado [next_state].tipo_pantalla == Pantalla.Tipo_Pantalla.Instrucciones && pantallas_estado [current_state].usa_cabecera) {
			cabecera_categorias.gameObject.SetActive (false);
		}
		if (pantallas_estado [current_state].tipo_pantalla == Pantalla.Tipo_Pantalla.Instrucciones && pantallas_estado [next_state].usa_cabecera) {
			cabecera_categorias.gameObject.SetActive (true);
		}
		pantallas_estado [current_state].gameObject.SetActive (false);
		pantallas_estado [next_state].gameObject.SetActive (true);
		pantallas_estado [next_state].Fading_In ();
		camara.Fade_In ();
	}

	public void Camara_Faded_In (){
		Change_State (next_state);
	}

	/// <summary>
	/// Entering instructions pauses scaled time, and Transition_States resumes it when leaving
	/// them.
	/// </summary>
	public void Change_State (State new_state) {
		if (pantallas_estado [new_state].tipo_pantalla == Pantalla.Tipo_Pantalla.Instrucciones) {
			Time.timeScale = 0f;
		}
		init_current_state = false;
		current_state = new_state;
	}

	/// <summary>
	/// Choose and End squares keep their current material because no case handles them.
	/// </summary>
	public void Preparar_Tablero () {
		tablero.SetColors (colors);
		print (JsonUtility.ToJson (colors));
		for(int i = 0; i < tablero.casillas.Count; i++){
			switch(tablero.casillas[i].tipo_casilla){
			case Casilla.Tipo_Casilla.Start:
				tablero.casillas [i].SetMaterial (tablero.m_start);
				break;
			case Casilla.Tipo_Casilla.Topic:
				tablero.casillas [i].SetMaterial (tablero.m_topic);
				break;
			case Casilla.Tipo_Casilla.Challenge:
				tablero.casillas [i].SetMaterial (tablero.m_challenge);
				break;
			case Casilla.Tipo_Casilla.Question:
				tablero.casillas [i].SetMaterial (tablero.m_question);
				break;
			case Casilla.Tipo_Casilla.Reflection:
				tablero.casillas [i].SetMaterial (tablero.m_reflection);
				break;
			}
		}
	}

	void Init_Diccionarios () {
		pantallas_estado = new Dictionary<State, Pantalla> ();
		// Each state's screen is the component on the GameObject with that name. States such as
		// Transicion, Mover_Ficha or Reflexion get no entry.
		pantallas_estado [State.Main_Menu] = GameObject.Find ("Main Menu").GetComponent<Pantalla_Main_Menu> ();
		pantallas_estado [State.Tirar_Dado] = GameObject.Find ("Pantalla Tablero").GetComponent<Pantalla_Tablero> ();
		pantallas_estado [State.Coger_Carta] = GameObject.Find ("Coger Carta").GetComponent<Pantalla_Coger_Carta> ();
		pantallas_estado [State.Elegir_Contenido] = GameObject.Find ("Elegir Contenido").GetComponent<Pantalla_Elegir_Contenido> ();
		pantallas_estado [State.Preguntar] = GameObject.Find ("Preguntar").GetComponent<Pantalla_Preguntar> ();
		pantallas_estado [State.Puntuar] = GameObject.Find ("Puntuar").GetComponent<Pantalla_Puntuar> ();
		pantallas_estado [State.Resultados] = GameObject.Find ("Resultados").GetComponent<Pantalla_Resultados> ();
		pantallas_estado [State.Resultados_Competitivo] = GameObject.Find ("Resultados Competitivo").GetComponent<Pantalla_Resultados_Competitivo> ();
		pantallas_estado [State.Config_Game] = GameObject.Find ("Config Juego").GetComponent<Pantalla_Config_Juego> ();
		pantallas_estado [State.Countdown] = GameObject.Find ("Countdown").GetComponent<Pantalla_Countdown> ();
		pantallas_estado [State.Rueda_Estructuras] = GameObject.Find ("Rueda Estructuras").GetComponent<Pantalla_Rueda_Estructuras> ();
		pantallas_estado [State.Elegir_Estructura] = GameObject.Find ("Elegir Estructura").GetComponent<Pantalla_Elegir_Estructura> ();
		pantallas_estado [State.Instrucciones] = GameObject.Find ("Instrucciones").GetComponent<Pantalla_Instrucciones> ();
		pantallas_estado [State.About] = GameObject.Find ("About").GetComponent<Pantalla_About>();
		//Posiciones de los botones de ayuda
		posicion_instrucciones = new Dictionary<Posicion_Instrucciones, RectTransform> ();
		posicion_instrucciones [Posicion_Instrucciones.Main_Menu] = GameObject.Find ("Objective").GetComponent<RectTransform> ();
		posicion_instrucciones [Posicion_Instrucciones.Settings] = GameObject.Find ("Settings").GetComponent<RectTransform> ();
		posicion_instrucciones [Posicion_Instrucciones.Topic] = GameObject.Find ("Cabecera Spaces Topic").GetComponent<RectTransform> ();
		posicion_instrucciones [Posicion_Instrucciones.Challenge] = GameObject.Find ("Cabecera Spaces Challenge").GetComponent<RectTransform> ();
		posicion_instrucciones [Posicion_Instrucciones.Question] = GameObject.Find ("Cabecera Spaces Question").GetComponent<RectTransform> ();
		posicion_instrucciones [Posicion_Instrucciones.Reflection] = GameObject.Find ("Cabecera Spaces Reflection").GetComponent<RectTransform> ();
		posicion_instrucciones [Posicion_Instrucciones.Puntuar] = GameObject.Find ("Competitive Play").GetComponent<RectTransform> ();
		posicion_instrucciones [Posicion_Instrucciones.Choice] = GameObject.Find ("Cabecera Spaces Choice").GetComponent<RectTransform> ();
		//Direcciones
		direcciones_categoria = new Dictionary<Categoria, Vector3> ();
		// These are the travel directions for the camera. Otros maps to zero but always fades, so
		// it never travels.
		direcciones_categoria [Categoria.Topic] = Vector3.right;
		direcciones_categoria [Categoria.Challenge] = Vector3.down;
		direcciones_categoria [Categoria.Question] = Vector3.left;
		direcciones_categoria [Categoria.Reflection] = Vector3.up;
		direcciones_categoria [Categoria.Otros] = Vector3.zero;
	}

	public void Shuffle<T> (List<T> list) {
		// Swaps every position with a random position from itself to the end of the list, so every
		// order is equally likely; an empty list is left unchanged.
		for (int i = 0; i < list.Count; i++) {
			Swap (list, i, Random.Range (i, list.Count));
		}
	}

	/// <summary>
	/// Swapping an index with itself leaves the list unchanged.
	/// </summary>
	public void Swap <T>(List<T> list, int i, int j) {
		var temp = list[i];
		list[i] = list[j];
		list[j] = temp;
	}

	public void Set_Camera_Canvas_World () {
		canvas_main_camera.renderMode = RenderMode.WorldSpace;
	}

	/// <summary>
	/// Both canvases are set to the opposite of the current screen canvas's mode, so they end up
	/// matching even if they differed before.
	/// </summary>
	public void Change_Render () {
		if (pantallas_estado [current_state].canvas.renderMode == RenderMode.WorldSpace) {
			pantallas_estado [current_state].canvas.renderMode = RenderMode.ScreenSpaceCamera;
			canvas_main_camera.renderMode = RenderMode.ScreenSpaceCamera;
		} else {
			pantallas_estado [current_state].canvas.renderMode = RenderMode.WorldSpace;
			canvas_main_camera.renderMode = RenderMode.WorldSpace;
		}
	}

	/// <summary>
	/// Renders the main camera into rt and copies a screen-sized block into the chosen texture.
	/// Clearing targetTexture and the active RenderTexture afterwards returns the camera to drawing
	/// on screen.
	/// </summary>
	public void Take_Picture (bool destino) {
		camara.camara.targetTexture = rt;
		RenderTexture.active = rt;
		camara.camara.Render ();
		if (destino) {
			screenshot_destino.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0);
			screenshot_destino.Apply ();
		} else {
			screenshot_origen.ReadPixels (new Rect (0, 0, Screen.width, Screen.height), 0, 0);
			screenshot_origen.Apply ();
		}
		camara.camara.targetTexture = null;
		RenderTexture.active = null;
	}


	/// <summary>
	/// The scale is the visible world size divided by the sprite size. For example, an orthographic
	/// size of 5 gives a height of 10, and at 1920x1080 the width is 17.78. A 1920x1080 sprite at
	/// 256 pixels per unit is 7.5 by 4.22 units, giving a scale of about 2.37 on both axes.
	/// </summary>
	public void Resize_Sprite_To_Screen (SpriteRenderer sr) {
		if (sr == null) return;

		transform.localScale = Vector3.one;

		//line of code to assign the actual lenth and with of the sprite
		var width = sr.sprite.bounds.size.x;
		var height = sr.sprite.bounds.size.y;

		//check world height
		var worldScreenHeight = Camera.main.orthographicSize * 2.0f;

		//check world width
		var worldScreenWidth = worldScreenHeight / Screen.height * Screen.width;

		//Resizing
		sr.gameObject.transform.localScale = new Vector3(worldScreenWidth / width, worldScreenHeight / height, 1.0f);
	}

	/// <summary>
	/// The current state is remembered in return_state, and hiding goes back to it without
	/// rerunning Config_Pantalla.
	/// </summary>
	public void Show_Instrucciones (bool show) {
		if (show) {
			if (current_state != State.Main_Menu) {
				Sonidos.Play ("MN_UI_BUTTON_EXIT");
			}
			pantallas_estado [current_state].Show_Instrucciones ();
			return_state = current_state;
			Transition_States(State.Instrucciones);
		} else {
			pantallas_estado [return_state].Hide_Instrucciones ();
			Transition_States(return_state, false);
		}
	}

	/// <summary>
	/// Works like Show_Instrucciones and shares return_state with it.
	/// </summary>
	public void Show_About (bool show) {
		if (show) {
			if (current_state != State.Main_Menu) {
				Sonidos.Play ("MN_UI_BUTTON_EXIT");
			}
			pantallas_estado [current_state].Show_About ();
			return_state = current_state;
			Transition_States(State.About);
		} else {
			pantallas_estado [return_state].Hide_About ();
			Transition_States(return_state, false);
		}
	}

	public void Goto_Main_Menu () {
		Sonidos.Play ("MN_UI_BUTTON_EXIT");
		Transition_States(State.Main_Menu);
	}

	/// <summary>
	/// The help sound plays on every state except Resultados.
	/// </summary>
	public void Play_Ready_Sound () {
		if (current_state != State.Resultados) {
			Sonidos.Play ("MN_UI_BUTTON_HELP");
		}
	}
}
