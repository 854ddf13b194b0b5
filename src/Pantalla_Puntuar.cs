/*
 * Voting screen where the other players rate the current player using five buttons.
 * Config_Pantalla opens the round with the player just before the current one. Each ready press
 * stores the chosen value in the current player's scores and steps one voter further back,
 * wrapping around. When the walk comes back to the current player, the turn passes to the next
 * player and the game returns to rolling the die.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pantalla_Puntuar : Pantalla
{
    public Vote_Button[] botones_votar;
    public int votante_actual;
    public int valor_votacion;
    public string texto_nombre;
    public Text Peor_txt;
    public Text Mejor_txt;
    public Text Text_color;
    public Text Text_name;

    void Start()
    {

        base.Start();
        Peor_txt = transform.Find("Canvas Pantalla/Button Vote 1/Peor_txt").GetComponent<Text>();
        Mejor_txt = transform.Find("Canvas Pantalla/Button Vote 5/Mejor_txt").GetComponent<Text>();
        Text_color = transform.Find("Canvas Pantalla/Text_color").GetComponent<Text>();
        Text_name = transform.Find("Canvas Pantalla/Text_name").GetComponent<Text>();


    }
    void Awake()
    {
        base.Awake();

        botones_votar = new Vote_Button[5];

        for (int i = 0; i < 5; i++)
        {

            botones_votar[i] = transform.Find("Canvas Pantalla/Button Vote " + (i + 1)).GetComponent<Vote_Button>();

        }



    }

    public override void Config_Pantalla()
    {
        // Starts at the current player, but SetVotante moves straight to the previous one, so the
        // rated player never votes.
        votante_actual = gc.ficha_actual;
        valor_votacion = 0;
        SetVotante();
        Nueva_Votacion();

        Peor_txt.text = TextManager.GetText("Improvement");
        Mejor_txt.text = TextManager.GetText("Outstanding");

        Peor_txt.color = gc.colors.colores_casillas[(int)gc.categoria_actual];
        Mejor_txt.color = gc.colors.colores_casillas[(int)gc.categoria_actual];
        Text_color.color = gc.colors.colores_casillas[(int)gc.categoria_actual];
        Text_color.text = TextManager.GetText("Player_rate");

        Text_name.text = gc.fichas_jugando[votante_actual].nombre;




    }

    public void Nueva_Votacion()
    {

        boton_ready.Set_Image(false);

        foreach (Vote_Button boton in botones_votar)
        {

            boton.Reset(gc.colors.colores_casillas[(int)gc.categoria_actual]);


        }
        Text_name.text = gc.fichas_jugando[votante_actual].nombre;

    }



    /// <summary>
    /// Clears every other button to the category colour so only one stays selected, then records
    /// the clicked id as the vote.
    /// </summary>
    public void Button_Clicked(int id_button)
    {


        foreach (Vote_Button boton in botones_votar)
        {

            if (boton.id != id_button)
            {
                boton.Reset(gc.colors.colores_casillas[(int)gc.categoria_actual]);


            }

        }

        valor_votacion = id_button;
        boton_ready.Set_Image(true);


    }

    public override void Real_Click_Boton_Ready()
    {

        gc.fichas_jugando[gc.ficha_actual].puntuaciones.Add(valor_votacion);

        SetVotante();

        if (votante_actual < gc.fichas_jugando.Count)
        {
            Nueva_Votacion();

        }

        // With 3 players and ficha_actual 1, the voters are 0 and then 2. After 2 votes, the walk
        // wraps back to 1, so the turn moves to (1 + 1) % 3 = 2.
        if (votante_actual == gc.ficha_actual)
        {
            gc.ficha_actual = (gc.ficha_actual + 1) % gc.fichas_jugando.Count;
            gc.Transition_States(GameControler.State.Tirar_Dado, true);
        }



    }

    public void SetVotante()
    {
        Debug.Log(votante_actual + "VOTANTE ACTUAL");

        // Decrements with wrap-around: from 0 it goes to the last index, Count - 1.
        if (votante_actual - 1 != -1)
        {

            votante_actual--;
        }
        else
        {

            votante_actual = gc.fichas_jugando.Count - 1;


        }


    }



}
