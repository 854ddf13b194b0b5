/*
 * Field choice for a Topic card: six buttons labelled Field_0 to Field_5 and coloured by category,
 * with the fields the current player has already used disabled. Picking one enables ready and
 * stores it in gc.contenido_actual. Ready moves to the countdown and records the field for that
 * player.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pantalla_Elegir_Contenido : Pantalla {
    public Contenido_Button[] botones_contenido;
    public Text text_color;
    public Text text_info;

    void Awake() {
        base.Awake();
        botones_contenido = new Contenido_Button[6];
        for (int i = 0; i < 6; i++) {
            botones_contenido[i] = transform.Find("Canvas Pantalla/Botones/Boton_Contenido_" + i).GetComponent<Contenido_Button>();
        }
    }

    void Start() {
        text_color = transform.Find("Canvas Pantalla/Text_color").GetComponent<Text>();
        text_info = transform.Find("Canvas Pantalla/Text_info").GetComponent<Text>();
        base.Start();
    }

    public override void Config_Pantalla() {

        boton_ready.Set_Image(false);


        text_color.color = gc.colors.colores_casillas[(int)gc.categoria_actual];
        text_color.text = TextManager.GetText("Choose_field");
        text_info.text = TextManager.GetText("topic_" + (gc.carta_actual));


        for (int i = 0; i < 6; i++) {
            botones_contenido[i].Reset(gc.colors.colores_casillas[(int)gc.categoria_actual]);
            botones_contenido[i].texto.text = TextManager.GetText("Field_" + i).ToUpper();
        }

        // Once a player has used all six fields the list is emptied, so on their seventh Topic
        // turn every field is open again.
        if (gc.fichas_jugando[gc.ficha_actual].campos_jugados.Count == 6) {
            gc.fichas_jugando[gc.ficha_actual].campos_jugados.Clear();
        }

        for (int i = 0; i < gc.fichas_jugando[gc.ficha_actual].campos_jugados.Count; i++) {
            botones_contenido[(int)gc.fichas_jugando[gc.ficha_actual].campos_jugados[i]].Disable_Button();
        }
    }

    public override void Button_Clicked(int id_button) {
        foreach (Contenido_Button cb in botones_contenido) {
            if (cb.id != id_button) {
                cb.Reset(gc.colors.colores_casillas[(int)gc.categoria_actual]);
            }
        }

        // Used fields are disabled again after the resets so they stay unavailable.
        for (int i = 0; i < gc.fichas_jugando[gc.ficha_actual].campos_jugados.Count; i++) {
            botones_contenido[(int)gc.fichas_jugando[gc.ficha_actual].campos_jugados[i]].Disable_Button();
        }
        boton_ready.Set_Image(true);
        gc.contenido_actual = (GameControler.Contenido)id_button;
    }

    public override void Real_Click_Boton_Ready() {
        gc.Transition_States(GameControler.State.Countdown, true);
        // The field is recorded only on ready, so changing the choice before ready leaves no
        // trace.
        gc.fichas_jugando[gc.ficha_actual].campos_jugados.Add(gc.contenido_actual);
    }

}
