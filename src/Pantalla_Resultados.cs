/*
 * Closing screen. It fills its animated texts from TextManager, shows ready only after its
 * animation clip has had time to play, and returns to the main menu when ready is pressed.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class Pantalla_Resultados : Pantalla {


    public Text titulo;
    public Text footer;
    public Text end;
    public Text link;
    public Image Logo;


    public Animation Anim;
    public float duracion_anim;


    void Awake()
    {

        base.Awake();

     

        titulo = transform.Find("Canvas Pantalla/Game_Over_Anim/Text_titulo").GetComponent<Text>();
        footer = transform.Find("Canvas Pantalla/Game_Over_Anim/Text_footer").GetComponent<Text>();
        end = transform.Find("Canvas Pantalla/Game_Over_Anim/footer/Text_end").GetComponent<Text>();
        link = transform.Find("Canvas Pantalla/Game_Over_Anim/footer/Text_link").GetComponent<Text>();
        Logo = transform.Find("Canvas Pantalla/Game_Over_Anim/Rhetoric_logo").GetComponent<Image>();


        Anim = transform.Find("Canvas Pantalla/Game_Over_Anim").GetComponent<Animation>();


        // Clip length plus half a second. OnEnable uses this value, and Awake runs before OnEnable
        // on the same object, so it is already set.
        duracion_anim = Anim.clip.length + 0.5f;





    }


    void Start()
    {


        base.Start();


    }




    public override void Config_Pantalla()
    {


        titulo.text = TextManager.GetText("Sentence_1");
        footer.text = TextManager.GetText("Sentence_2");
        end.text = TextManager.GetText("Sentence_3");
        link.text = TextManager.GetText("Link");



    }

    public override void Real_Click_Boton_Ready()
    {

        gc.Sonidos.Play("ST_SFX_SWITCH_LIGHTS_02");
        gc.Transition_States(GameControler.State.Main_Menu, true);


    }

    void OnEnable()
    {

        // Each activation starts the wait again, so ready appears only once the animation has had
        // time to finish again.
        StartCoroutine(Activar_ready( duracion_anim));





    }

    IEnumerator Activar_ready(float time)
    {

        yield return new WaitForSeconds(time);
        boton_ready.Set_Image(true);
    }

    /// <summary>
    /// Opens a fixed external page with the platform's default handler.
    /// </summary>
    public void Open_Link()
    {


        Application.OpenURL("http://www.speechboard-site.example/");
        print("Click");


    }


}
