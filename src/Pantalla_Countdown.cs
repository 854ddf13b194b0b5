/*
 * Timer screen for a turn: Config_Pantalla sets a 60- or 120-second timer, colours it by category
 * and lays out a heading and card text that depend on the category. In dev mode ready is enabled
 * at once, and a next-card button steps through the cards of the topic deck. On ready, a
 * competitive game goes to scoring; otherwise play passes to the next player and returns to the
 * dice.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pantalla_Countdown : Pantalla {

    public Countdown countdown;
    public Text text_color, text_info;
    public Font LiberatonBold, Liberation_Cards;
    public Button next_card;
    TextAnchor alineacion;

    void Awake() {
        base.Awake();
        countdown = transform.Find("Canvas Pantalla/Timer_Fondo/Timer").GetComponent<Countdown>();
        text_color = transform.Find("Canvas Pantalla/text_color").GetComponent<Text>();
        text_info = transform.Find("Canvas Pantalla/text_info").GetComponent<Text>();
        next_card = transform.Find("Canvas Pantalla/Next_Card").GetComponent<Button>();
        // The alignment set in the scene is kept so Config_Pantalla can restore it after the
        // Reflection layout has changed it.
        alineacion = text_info.alignment;
    }

    void Start() {
        base.Start();
    }
    /// <summary>
    /// Card ids are deck_id_topic * 1000 plus an index from 0 to 49; the index steps forward and
    /// wraps. With deck 2, card 2049 becomes 2000 and 2010 becomes 2011. Only Challenge and Topic
    /// reload their text.
    /// </summary>
    public void Change_Card() {
        gc.carta_actual -= (gc.deck_id_topic * 1000);
        gc.carta_actual = (gc.carta_actual+1) % 50;
        gc.carta_actual += (gc.deck_id_topic * 1000);

        switch (gc.categoria_actual) {
            case GameControler.Categoria.Challenge:
                text_info.text = TextManager.GetText("challenge_crono_" + gc.carta_actual);
                text_info.SetLayoutDirty();
                break;
            case GameControler.Categoria.Topic:
                text_info.text = TextManager.GetText("topic_" + gc.carta_actual);
                text_info.SetLayoutDirty();
                break;
        }
    }

    public override void Config_Pantalla() {
        countdown.Boton_countdown.enabled = true;

        // The label and total_time are set together: "2:00" with 120 seconds or "1:00" with 60.
        if (gc.spech_2_mins) {
            countdown.Timer_txt.text = "2:00";
            countdown.total_time = 120;
        } else {
            countdown.Timer_txt.text = "1:00";
            countdown.total_time = 60;
        }

        // Category colours come from colores_casillas, indexed by the enum value of the current
        // category.
        text_color.color = gc.colors.colores_casillas[(int)gc.categoria_actual];

        countdown.activado = false;
        countdown.Timer_txt.color = Color.white;
        countdown.Countdown_img.color = gc.colors.colores_casillas[(int)gc.categoria_actual];
        countdown.Countdown_img.fillAmount = 1;
        countdown.timer_color.color = gc.colors.colores_casillas[(int)gc.categoria_actual];
        countdown.Reset();

        // Outside dev mode ready starts disabled; in dev mode it is enabled and the next-card
        // button is shown.
        if (!gc.dev_mode) {
            boton_ready.Set_Image(false);
        } else {
            boton_ready.Set_Image(true);
            next_card.gameObject.SetActive(true);
        }

        text_info.alignment = alineacion;
        // Topic and Question show a heading at -510 with the text at -634; Challenge and
        // Reflection leave the heading empty and lift the text by 62 to -572.
        switch (gc.categoria_actual) {
            case GameControler.Categoria.Topic:
                text_color.rectTransform.anchoredPosition = new Vector2(text_color.rectTransform.anchoredPosition.x, -510);
                text_color.text = TextManager.GetText("Field_" + (int)gc.contenido_actual).ToUpper();
                text_info.rectTransform.anchoredPosition = new Vector2(text_info.rectTransform.anchoredPosition.x, -634);
                text_info.text = TextManager.GetText("topic_" + gc.carta_actual);
                text_info.font = Liberation_Cards;
                break;
            case GameControler.Categoria.Challenge:
                text_color.text = string.Empty;
                text_info.rectTransform.anchoredPosition = new Vector2(text_info.rectTransform.anchoredPosition.x, -(634 - 62));
                text_info.text = TextManager.GetText("challenge_crono_" + gc.carta_actual);
                text_info.font = Liberation_Cards;
                break;
            case GameControler.Categoria.Question:
                text_color.rectTransform.anchoredPosition = new Vector2(text_color.rectTransform.anchoredPosition.x, -510);
                text_color.text = TextManager.GetText("Structure_" + (int)gc.estructura_actual).ToUpper();
                text_info.rectTransform.anchoredPosition = new Vector2(text_info.rectTransform.anchoredPosition.x, -634);
                text_info.text = TextManager.GetText("Other_player");
                text_info.font = LiberatonBold;
                break;
            case GameControler.Categoria.Reflection:
                text_color.text = string.Empty;
                text_info.rectTransform.anchoredPosition = new Vector3(text_color.rectTransform.anchoredPosition.x, -(634 - 62));
                text_info.text = TextManager.GetText("Anything");
                text_info.alignment = TextAnchor.MiddleCenter;
                text_info.font = LiberatonBold;
                break;
        }
    }

    public override void Real_Click_Boton_Ready() {
        if (gc.competitive_game) {
            gc.Transition_States(GameControler.State.Puntuar, true);
        } else {
            // Play passes to the next player and wraps: with 4 players, player 3 goes back to
            // player 0.
            gc.ficha_actual = (gc.ficha_actual + 1) % (gc.fichas_jugando.Count);
            gc.Transition_States(GameControler.State.Tirar_Dado, true);
        }
    }
}
