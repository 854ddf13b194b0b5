/*
 * Structure wheel screen. Config_Pantalla prepares and unlocks the Ruleta wheel and labels the
 * screen with the current structure. The pointer animation starts when Ha_Llegado fires. Ready
 * leads either to choosing a structure or straight to the countdown.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pantalla_Rueda_Estructuras : Pantalla {


    public Ruleta Ruleta;
    public Text Text_color;
    public Text Text_info;
    public Image Circulo;
    public Animator flecha_anim;

    void Start()
    {

        base.Start();
    




    }

    void Awake()
    {

        base.Awake();


        Ruleta = transform.Find("Ruleta_estructuras").GetComponent<Ruleta>();

        Text_color = transform.Find("Canvas Pantalla/Text_color").GetComponent<Text>();

        Text_info = transform.Find("Canvas Pantalla/Text_info").GetComponent<Text>();

        Circulo = transform.Find("Canvas Pantalla/Circulo").GetComponent<Image>();

        flecha_anim = transform.Find("Canvas Pantalla/Marker_Parent").GetComponent<Animator>();



    }


    public override void Config_Pantalla()
    {
        Ruleta.Resultado();
        Text_color.color = gc.colors.question;
        boton_ready.Set_Image(false);
        Ruleta.Inicio();
        Ruleta.CanRotate = true;
        Text_color.text = TextManager.GetText("Spin");
        Circulo.color = gc.colors.question;
        // The key is built from the enum's integer value, so value 2 reads "Structure_2". The
        // result is then upper-cased.
        Text_info.text = TextManager.GetText("Structure_" +(int) gc.estructura_actual).ToUpper();


    }



    public override void Real_Click_Boton_Ready()
    {

        // Only the Choice result sends the player to pick a structure; every other result goes to
        // the countdown.
        if (gc.estructura_actual == GameControler.Estructura.Choice)
        {
            gc.Transition_States(GameControler.State.Elegir_Estructura, true);
        }
        else
        {

            gc.Transition_States(GameControler.State.Countdown, true);

        }

    }


    public override void Ha_Llegado()
    {

        flecha_anim.SetBool("animate", true);
    }

    public void Stop_Pointer()
    {

        flecha_anim.SetBool("animate", false);


    }


}
