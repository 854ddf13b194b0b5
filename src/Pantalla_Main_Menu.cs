/*
 * Main menu. It finds its three button labels, the credits text and the intro component by child
 * path, fills the labels from TextManager, and starts the intro animation once the platform splash
 * screen is gone. Each button plays the same sound before asking the controller to move to game
 * setup, open the rules overlay or open the about overlay.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pantalla_Main_Menu : Pantalla
{
    public Text boton_rules;
    public Text boton_play;
    public Text boton_about;

    public Text created_by;
    public Intro intro;
    public bool initialized;

  

    // Use this for initialization

    void Awake()
    {

        base.Awake();

        boton_rules = transform.Find("Canvas Pantalla/Boton Rules/Text").GetComponent<Text>();
        boton_play = transform.Find("Canvas Pantalla/Boton Play/Text").GetComponent<Text>();
        boton_about = transform.Find("Canvas Pantalla/Boton About/Text").GetComponent<Text>();
        intro = transform.Find("Canvas Pantalla/Animation_Parent").GetComponent<Intro>();
        created_by = transform.Find("Canvas Pantalla/Animation_Parent/Createdby").GetComponent<Text>();
        initialized = false;



    }

    // Update is called once per frame
    void Update()
    {

        // Checked every frame until the splash screen ends. The flag makes Animate run only once
        // per instance.
        if (!initialized && !Application.isShowingSplashScreen)
        {
            initialized = true; Animate();

        }
    }

    void Start()
    {

        base.Start();

        boton_ready.gameObject.SetActive(false);

        boton_rules.text = TextManager.GetText("Rules");
        boton_play.text = TextManager.GetText("Play");
        boton_about.text = TextManager.GetText("About");

        created_by.text = TextManager.GetText("Authors");

    }


    /// <summary>
    /// Reads the same keys as Start again, so the labels show whatever TextManager returns when the
    /// screen is configured again.
    /// </summary>
    public override void Config_Pantalla()
    {
        boton_rules.text = TextManager.GetText("Rules");
        boton_play.text = TextManager.GetText("Play");
        boton_about.text = TextManager.GetText("About");

        created_by.text = TextManager.GetText("Authors");
    }



    public override void Fading_In()
    {


        intro.Show_Menu();


    }

    public override void Animate()
    {

        intro.Animate();

    }





    public void Play()
    {
      
        gc.Sonidos.Play("ST_UI_BUTTON_PLAY");

        gc.Transition_States(GameControler.State.Config_Game, true);

        

    }
    public void Rules()
    {
        gc.Sonidos.Play("ST_UI_BUTTON_PLAY");

        gc.Show_Instrucciones(true);





    }

    public void About()
    {


        gc.Sonidos.Play("ST_UI_BUTTON_PLAY");
        gc.Show_About(true);

    }





}
