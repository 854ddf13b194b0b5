/*
 * Scored-game results screen. It totals each player's score, sorts the players and shows them
 * highest first in up to eight result rows, with medals judged against the top score. A black
 * panel and a winner caption first cover the rows. After 4 seconds they fade, and one second later
 * they are disabled, ready becomes clickable and a sound plays.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pantalla_Resultados_Competitivo : Pantalla {



    public Player_Results[] resultados;


    public Text titulo;

    public Text total_score;

    public Text footer;

    public Image linea;

    public int maxima_puntuacion;

    public Text winner_is;
    public Image panel;

    


    void Awake()
    {

        base.Awake();


        titulo = transform.Find("Canvas Pantalla/Cabecera Competitivo/Text_titulo").GetComponent<Text>();
        footer = transform.Find("Canvas Pantalla/Text_footer").GetComponent<Text>();
        linea = transform.Find("Canvas Pantalla/Cabecera Competitivo/Linea_img").GetComponent<Image>();

        winner_is = transform.Find("Canvas Pantalla/Text Winner Is").GetComponent<Text>() ;
        panel = transform.Find("Canvas Pantalla/Panel").GetComponent<Image>();


        resultados = new Player_Results[8];
        for(int i=0;i<resultados.Length;i++)
        {

            resultados[i] = transform.Find("Canvas Pantalla/Panel Resultados/Player Results ("+i+")").GetComponent<Player_Results>();

        }


        




    }

    void Start()
    {


        base.Start();




    }


    public override void Config_Pantalla()
    {

        titulo.text = TextManager.GetText("Results");
        titulo.color = gc.colors.ficha_2;

        footer.text = TextManager.GetText("Congrats");
        footer.color = gc.colors.ficha_2;

        linea.color = gc.colors.ficha_2;

        winner_is.enabled = true;
        winner_is.text = TextManager.GetText("Winner");
        winner_is.color = Color.white;
        // A duration of 0 restores full opacity at once, undoing the fade from a previous showing.
        winner_is.CrossFadeAlpha(1, 0, true);

        panel.enabled = true;
        panel.color = Color.black;
        panel.CrossFadeAlpha(1, 0, true);

        boton_ready.Set_Image(true);

        // Shown but not clickable until Disable_Panel runs.
        boton_ready.boton.interactable = false;

        // Starting at 0 means the maximum stays 0 when no total is positive.
        maxima_puntuacion = 0;

        foreach (Ficha ficha in gc.fichas_jugando)
        {

            ficha.Calcular_Puntuacion();
            if (ficha.puntuacion_total> maxima_puntuacion)
            {

                maxima_puntuacion = ficha.puntuacion_total;

            }


        }



        // Sorts in ascending order. List.Sort is not stable, so tied players may come out in
        // either order.
        gc.fichas_jugando.Sort((Ficha x, Ficha y) => x.puntuacion_total.CompareTo(y.puntuacion_total)
        );


        foreach (Player_Results resultado in resultados)
        {

            resultado.gameObject.SetActive(false);


        }

        // Walks the sorted list backwards so row 0 gets the highest total. Totals 5, 9, 7 sort to
        // 5, 7, 9 and fill the rows with 9, 7, 5. Rows past the player count stay hidden, and the
        // row index must stay below eight.
        for (int i = gc.fichas_jugando.Count - 1; i >= 0; i--)
        {


            resultados[gc.fichas_jugando.Count - 1 - i].gameObject.SetActive(true);

            resultados[gc.fichas_jugando.Count - 1 - i].Set_Score(gc.fichas_jugando[i]);

            resultados[gc.fichas_jugando.Count - 1 - i].SetMedalla(maxima_puntuacion, gc.fichas_jugando[i]);


        }

        // Invoke finds methods by string name, so Mostrar and Disable_Panel must keep the names
        // used in these strings.
        Invoke("Mostrar", 4f);


    }

    public void Mostrar()
    {

        panel.CrossFadeAlpha(0.001f, 0.5f, false);
        winner_is.CrossFadeAlpha(0.001f, 0.2f, false);


        Invoke("Disable_Panel", 1f);

    }

    public void Disable_Panel()
    {

        panel.enabled = false;
        winner_is.enabled = false;
        boton_ready.boton.interactable = true;
        gc.Sonidos.Play("ST_SFX_SCORE_APPLAUSES_01");



    }

    public override void Real_Click_Boton_Ready()

    {

        gc.Transition_States(GameControler.State.Resultados, true);

    }

    public override void Fading_In()
    {


        base.Fading_In();
        gc.Sonidos.Play("ST_SFX_REDOBLE01");
    }



}
