/*
 * Game setup screen with eight name slots, a competitive toggle and a one- or two-minute speech
 * length. Config_Pantalla recolours the UI, restores the toggles from PlayerPrefs, clears every
 * name and disables ready. Suficientes_Jugadores enables ready once at least two slots are valid.
 * On ready the toggles are copied to gc and saved. Init_Tablero then starts a new game with the
 * valid players in shuffled order, all on the first square.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pantalla_Config_Juego : Pantalla {
    Toggle toggle_competitive, toggle_1_mins, toggle_2_mins;
    Config_UI_Player[] players_config;
    public Text Add_players_txt, Options_txt;
    public Image Linea_img;
    public Text Settings_txt, Idioma_txt, choose_idioma_txt, deck_text, topic_deck_text, guion_lang, guion_decks;

    int num_jugadores;

    // Use this for initialization
    void Awake() {
        base.Awake();
        toggle_competitive = transform.Find("Canvas Pantalla/Contenedor Opciones/Toggle Competitive").GetComponent<Toggle>();
        toggle_1_mins = transform.Find("Canvas Pantalla/Contenedor Opciones/Toggle 1 Mins").GetComponent<Toggle>();
        toggle_2_mins = transform.Find("Canvas Pantalla/Contenedor Opciones/Toggle 2 Mins").GetComponent<Toggle>();
        Add_players_txt = transform.Find("Canvas Pantalla/Add_players_txt").GetComponent<Text>();
        Options_txt = transform.Find("Canvas Pantalla/Contenedor Opciones/Options_txt").GetComponent<Text>();
        Linea_img = transform.Find("Canvas Pantalla/Cabecera Config/Linea_img").GetComponent<Image>();
        Settings_txt = transform.Find("Canvas Pantalla/Cabecera Config/Settings_txt").GetComponent<Text>();
        Idioma_txt = transform.Find("Canvas Pantalla/Contenedor Opciones/Choose Idioma/Idioma_txt").GetComponent<Text>();
        choose_idioma_txt = transform.Find("Canvas Pantalla/Contenedor Opciones/Choose Idioma/Choose Idioma txt").GetComponent<Text>();
        deck_text = transform.Find("Canvas Pantalla/Contenedor Opciones/Choose Decks/Choose Decks txt").GetComponent<Text>();
        guion_decks = transform.Find("Canvas Pantalla/Contenedor Opciones/Choose Decks/guion decks").GetComponent<Text>();
        guion_lang = transform.Find("Canvas Pantalla/Contenedor Opciones/Choose Idioma/guion lang").GetComponent<Text>();
        topic_deck_text = transform.Find("Canvas Pantalla/Contenedor Opciones/Choose Decks/Topic Deck").GetComponent<Text>();
        // Only the array is allocated here; the eight slots are filled in Start, so they stay null
        // until then.
        players_config = new Config_UI_Player[8];
    }

    void Start() {
        base.Start();
        // Each toggle plays the checkbox sound on any value change, including the isOn changes
        // Config_Pantalla makes when it restores saved settings.
        toggle_competitive.onValueChanged.AddListener(delegate {
            Play_Sound();
        });
        toggle_1_mins.onValueChanged.AddListener(delegate {
            Play_Sound();
        });
        toggle_2_mins.onValueChanged.AddListener(delegate {
            Play_Sound();
        });
        // Slot i is the child named "Player (i)" and its token takes colores_fichas[i], the same
        // index Init_Tablero uses to pick gc.fichas_prefab[i].
        for (int i = 0; i < 8; i++) {
            players_config[i] = transform.Find("Canvas Pantalla/Players/Player (" + i + ")").GetComponent<Config_UI_Player>();
            players_config[i].ficha.color = gc.colors.colores_fichas[i];
        }
    }

    // Update is called once per frame
    void Update() {

    }

    /// <summary>
    /// Counts the slots whose JugadorValido is true and enables ready only for two or more; with
    /// one or none the button stays off.
    /// </summary>
    public void Suficientes_Jugadores() {
        num_jugadores = 0;
        foreach (Config_UI_Player ficha in players_config) {
            if (ficha.JugadorValido()) {
                num_jugadores++;
            }
        }

        boton_ready.Set_Image(num_jugadores >= 2);
    }

    /// <summary>
    /// Slots map by index to gc.fichas_prefab; tokens of invalid slots are deactivated and never
    /// added to fichas_jugando.
    /// </summary>
    public void Init_Tablero() {
        gc.New_Game();
        for (int i = 0; i < 8; i++) {
            if (players_config[i].JugadorValido()) {
                gc.fichas_prefab[i].gameObject.SetActive(true);
                gc.fichas_prefab[i].New_Game();
                // Names are stored in upper case.
                gc.fichas_prefab[i].nombre = players_config[i].text_input.text.ToUpper();
                gc.fichas_jugando.Add(gc.fichas_prefab[i]);
            } else {
                gc.fichas_prefab[i].gameObject.SetActive(false);
            }
        }
        // Turn order follows the shuffled fichas_jugando, not the slot order.
        gc.Shuffle(gc.fichas_jugando);
        gc.Transition_States(GameControler.State.Tirar_Dado, true);

        // Every playing token is added to square 0, and Init_Recolocar gets its index in the
        // shuffled list, e.g. 0, 1, 2 for three players.
        for (int i = 0; i < gc.fichas_jugando.Count; i++) {
            gc.tablero.casillas[0].Add_Ficha(gc.fichas_jugando[i]);
            gc.fichas_jugando[i].Init_Recolocar(i);
        }
    }

    public override void Config_Pantalla() {

        Settings_txt.color = gc.colors.colores_fichas[2];
        Add_players_txt.color = gc.colors.colores_fichas[2];
        Options_txt.color = gc.colors.colores_fichas[2];
        Linea_img.color = gc.colors.colores_fichas[2];
        choose_idioma_txt.color = gc.colors.colores_fichas[2];
        deck_text.color = gc.colors.colores_fichas[2];
        toggle_competitive.transform.Find("Background").GetComponent<Image>().color = gc.colors.colores_fichas[2];
        toggle_1_mins.transform.Find("Background").GetComponent<Image>().color = gc.colors.colores_fichas[2];
        toggle_2_mins.transform.Find("Background").GetComponent<Image>().color = gc.colors.colores_fichas[2];
        boton_ready.Set_Image(false);

        // A missing key reads as 1 and selects one minute; any stored value other than 1 selects
        // two minutes.
        if (PlayerPrefs.GetInt("speech_length", 1) == 1) {
            toggle_1_mins.isOn = true;
            toggle_2_mins.isOn = false;
        } else {
            toggle_1_mins.isOn = false;
            toggle_2_mins.isOn = true;
        }

        // The default 0 leaves competitive off; only a stored 1 turns it on.
        if (PlayerPrefs.GetInt("competitive", 0) == 1) {
            toggle_competitive.isOn = true;
        } else {
            toggle_competitive.isOn = false;
        }

        for (int i = 0; i < 8; i++) {
            players_config[i].text_input.text = string.Empty;
        }
        Translate();
    }

    public void Translate() {
        Settings_txt.text = TextManager.GetText("id_settings");
        Add_players_txt.text = TextManager.GetText("Enter_name").ToUpper();
        Options_txt.text = TextManager.GetText("Options").ToUpper();
        
        // The language label is looked up using the current language code as the key.
        Idioma_txt.text = TextManager.GetText(gc.current_language).ToUpper();
        guion_lang.text = "-";
        choose_idioma_txt.text = TextManager.GetText("Language").ToUpper();
        toggle_competitive.transform.Find("Label").GetComponent<Text>().text = TextManager.GetText("Competitive").ToUpper();
        toggle_1_mins.transform.Find("Label").GetComponent<Text>().text = TextManager.GetText("1_minute").ToUpper();
        toggle_2_mins.transform.Find("Label").GetComponent<Text>().text = TextManager.GetText("2_minutes").ToUpper();


        // The deck label key is "Theme_" plus gc.deck_id_topic, e.g. "Theme_2" for deck 2.
        topic_deck_text.text = TextManager.GetText("Theme_" + gc.deck_id_topic);
        deck_text.text = TextManager.GetText("decks");
    }

    /// <summary>
    /// Writes the same keys Config_Pantalla reads: speech_length is 2 for two minutes or 1
    /// otherwise, and competitive is 1 or 0.
    /// </summary>
    public override void Real_Click_Boton_Ready() {
        gc.spech_2_mins = toggle_2_mins.isOn;
        if (gc.spech_2_mins) {
            PlayerPrefs.SetInt("speech_length", 2);
        } else {
            PlayerPrefs.SetInt("speech_length", 1);
        }
        gc.competitive_game = toggle_competitive.isOn;
        if (gc.competitive_game) {
            PlayerPrefs.SetInt("competitive", 1);
        } else {
            PlayerPrefs.SetInt("competitive", 0);
        }

        Init_Tablero();


    }
    public void Play_Sound() {
        gc.Sonidos.Play("MN_UI_CHECKBOX_05");
    }
}
