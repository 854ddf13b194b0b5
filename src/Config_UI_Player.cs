/*
 * Drives one player entry row: Awake finds the piece fill, the name InputField and the add-button
 * image under this object, and Update checks the name every frame, hiding the add button once
 * there is text and showing it again when the text is empty. While the name is empty and the field
 * has focus, a select sound plays once per focus and the button stays hidden; leaving the field
 * re-arms the sound. Text edits are forwarded to Pantalla_Config_Juego.Suficientes_Jugadores.
 */
using UnityEngine;
using UnityEngine.UI;

public class Config_UI_Player : MonoBehaviour
{
    public GameControler gc;
    public Pantalla_Config_Juego pantalla_config;
    public Image ficha;
    public InputField text_input;
    public Image button_add;

    bool play_sound;

    private void Awake()
    {
        gc = GameObject.Find("GameControler").GetComponent<GameControler>();
        ficha = transform.Find("Contorno Ficha/Relleno Ficha").GetComponent<Image>();
        text_input = transform.Find("InputField").GetComponent<InputField>();
        pantalla_config = GameObject.Find("Config Juego").GetComponent<Pantalla_Config_Juego>();
        button_add = transform.Find("Contorno Ficha/Button").GetComponent<Image>();

    }
    // Use this for initialization
    void Start()
    {
        // Reads colores_fichas, which is null until Colors.Init_Colors has run.
        button_add.color = gc.colors.colores_fichas[2];
    }

    public bool JugadorValido()
    {
        if (text_input.text != string.Empty)
        {
            button_add.enabled = false;
            return true;
        }
        else
        {
            button_add.enabled = true;
            return false;
        }
    }

    void Update()
    {
        Disable_button();
    }

    void Disable_button()
    {
        if (!JugadorValido())
        {
            if (text_input.isFocused)
            {
               if (!play_sound)
               {
                    play_sound = true;
                    gc.Sonidos.Play("MN_UI_SELECT_PLAYER_01");
               }
                
                button_add.enabled = false;
                
            }
            else
            {
                play_sound = false;
            }
        }
        
    }

    public void Cambio_Texto()
    {
        pantalla_config.Suficientes_Jugadores();
    }

}
