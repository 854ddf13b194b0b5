/*
 * Question-structure choice: five buttons labelled Structure_0 to Structure_4 and coloured by
 * category. The picked index goes to gc.estructura_actual, which the countdown screen shows as the
 * heading of a Question turn. Ready stays disabled until a button is clicked, then moves to the
 * countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pantalla_Elegir_Estructura : Pantalla {
    public Contenido_Button[] botones_contenido;
    public Text text_color;
    public Text text_info;

    void Awake() {
        base.Awake();
        botones_contenido = new Contenido_Button[5];
        for (int i = 0; i < 5; i++) {
            botones_contenido[i] = transform.Find("Canvas Pantalla/Botones/Boton_Contenido_" + i).GetComponent<Contenido_Button>();
        }
    }

    void Start() {
        text_color = transform.Find("Canvas Pantalla/Text_color").GetComponent<Text>();
        text_info = transform.Find("Canvas Pantalla/Text_info").GetComponent<Text>();
        base.Start();
    }

    void Update() {

    }

    public override void Config_Pantalla() {

        base.Config_Pantalla();

        boton_ready.Set_Image(false);

        text_color.color = gc.colors.colores_casillas[(int)gc.categoria_actual];
        text_color.text = TextManager.GetText("Choose_structure");
        text_info.text = TextManager.GetText("your_question");


        for (int i = 0; i < 5; i++) {
            botones_contenido[i].Reset(gc.colors.colores_casillas[(int)gc.categoria_actual]);
            botones_contenido[i].texto.text = TextManager.GetText("Structure_" + i).ToUpper();
        }
    }

    /// <summary>
    /// Every other button is reset to the category colour; nothing records which structures were
    /// used, so all five are offered each time.
    /// </summary>
    public override void Button_Clicked(int id_button) {
        foreach (Contenido_Button cb in botones_contenido) {
            if (cb.id != id_button) {
                cb.Reset(gc.colors.colores_casillas[(int)gc.categoria_actual]);
            }
        }
        boton_ready.Set_Image(true);
        gc.estructura_actual = (GameControler.Estructura)id_button;
    }

    public override void Real_Click_Boton_Ready() {
        gc.Transition_States(GameControler.State.Countdown, true);
    }

}
