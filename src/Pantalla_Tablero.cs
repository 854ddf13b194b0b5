/*
 * Board screen that shows whose turn it is and handles the die roll. Start chooses one of two
 * layouts by gc.size, hides the other, and binds the die, the glow animator and the current-player
 * widgets from the chosen layout. Config_Pantalla and the glow calls therefore depend on Start
 * having run. One second after fading in, or after Ha_Llegado, the die mat and the current
 * player's token glow. Rolling turns the mat glow off and rolls the die.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pantalla_Tablero : Pantalla {


    public Image ficha_actual;
    public Text nombre_jugador_actual;
    public Dado dado;
    public Animator glow_anim;

    void Awake()
    {

        base.Awake();






    }

    void Start()
    {

        base.Start();
        boton_ready.gameObject.SetActive(false);
        
        if (gc.size)
        {
            transform.Find("Canvas Pantalla/43").gameObject.SetActive(false);
            dado = transform.Find("Tablero169/Contenedor Dado/Dado").GetComponent<Dado>();
            glow_anim = transform.Find("Canvas Pantalla/169/Tapete dado/Glow dado").GetComponent<Animator>();
            ficha_actual = transform.Find("Canvas Pantalla/169/Info Jugador Actual/Imagen Ficha Actual/Color").GetComponent<Image>();
            nombre_jugador_actual = transform.Find("Canvas Pantalla/169/Info Jugador Actual/Text Nombre Actual").GetComponent<Text>();





        }
        else
        {

            transform.Find("Canvas Pantalla/169").gameObject.SetActive(false);


            dado = transform.Find("Tablero43/Contenedor Dado/Dado").GetComponent<Dado>();
            glow_anim = transform.Find("Canvas Pantalla/43/Tapete dado/Glow dado").GetComponent<Animator>();
            ficha_actual = transform.Find("Canvas Pantalla/43/Info Jugador Actual/Imagen Ficha Actual/Color").GetComponent<Image>();
            nombre_jugador_actual = transform.Find("Canvas Pantalla/43/Info Jugador Actual/Text Nombre Actual").GetComponent<Text>();

            


        }





        // In dev_mode the board sets itself up 0.2 seconds after start, with no setup screen
        // involved.
        if (gc.dev_mode)
        {
            Invoke("Init_Tablero", 0.2f);

        }








    }

    void Update()
    {

    }




    public void Init_Tablero()
    {
     

        for (int i = 0; i < 8; i++)
        {

            // Places exactly two players, prefabs 1 and 2 named "Player 1" and "Player 2", on
            // square 0. Each gets its index in fichas_jugando, 0 and then 1. All other prefabs are
            // hidden.
            if (i == 1 || i == 2)
            {

                gc.fichas_prefab[i].gameObject.SetActive(true);
                gc.fichas_prefab[i].nombre = "Player " + i;

                gc.fichas_jugando.Add(gc.fichas_prefab[i]);
                gc.tablero.casillas[0].Add_Ficha(gc.fichas_prefab[i]);
                gc.fichas_jugando[gc.fichas_jugando.Count - 1].Init_Recolocar(gc.fichas_jugando.Count - 1);
            }
            else
            {

                gc.fichas_prefab[i].gameObject.SetActive(false);


            }
        }

        // The state is set directly rather than through Transition_States, and the screen then
        // configures itself.
        gc.current_state = GameControler.State.Tirar_Dado;

        Config_Pantalla();


    }




    public override void Config_Pantalla()
    {

        print("Config Pantalla");

        Set_Jugador_Actual();

        dado.Set_Activo(true);
        gc.choice_pop = false;
     

    }

    public void Set_Jugador_Actual()
    {

        // The colour is indexed by the token's id, not by its position in fichas_jugando.
        ficha_actual.color = gc.colors.colores_fichas[gc.fichas_jugando[gc.ficha_actual].id];
        nombre_jugador_actual.text = TextManager.GetText("Turn").Replace("[P1]", gc.fichas_jugando[gc.ficha_actual].nombre.ToUpper());




    }



    void Init_Glows()
    {
       
        glow_anim.SetBool("glow", true);
        gc.fichas_jugando[gc.ficha_actual].Glow(true);
        

    }

    public override void Fading_In()
    {


        Invoke("Init_Glows", 1f);



    }

    public override void Ha_Llegado()
    {
        Invoke("Init_Glows", 1f);

    }

    public void Tirar_Dado()
    {

        glow_anim.SetBool("glow", false);
        dado.Tirar_Dado();



    }







}
