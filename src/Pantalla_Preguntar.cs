/*
 * Prompt screen that names the current player in the colour of the current category, and moves to
 * the structure wheel when ready is pressed.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pantalla_Preguntar : Pantalla {
    public Text text_color;



    void Start()
    {

        base.Start();
        // Looked up in Start, so Config_Pantalla must not run before Start.
        text_color = transform.Find("Canvas Pantalla/Text_color").GetComponent<Text>();



    }



    void Awake()
    {

        base.Awake();



    }

    public override void Config_Pantalla()
    {

        text_color.text = TextManager.GetText("Tell_a_player").Replace("[P1]", gc.fichas_jugando[gc.ficha_actual].nombre.ToUpper());
        // The category enum value indexes colores_casillas, so the enum order has to match the
        // colour list.
        text_color.color = gc.colors.colores_casillas[(int)gc.categoria_actual];
        boton_ready.Set_Image(false);

       

    }


    public override void Real_Click_Boton_Ready()
    {

        gc.Transition_States(GameControler.State.Rueda_Estructuras, true);
    }




    public override void Show_Instrucciones()
    {



    }



    /// <summary>
    /// Ready stays disabled from Config_Pantalla until the instructions are hidden.
    /// </summary>
    public override void Hide_Instrucciones()
    {

        boton_ready.Set_Image(true);



    }


}
