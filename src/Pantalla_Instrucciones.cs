/*
 * Rules screen. On wake it finds the header, the scroll view, the header images for each category
 * and the ready image by fixed child paths. Start then tints those images with the category
 * colours, hides the ready button and translates every translatable text under the scrolling
 * content. The physical screen diagonal is measured once in Awake. It decides whether the scroll
 * view is widened and which text variant each label uses. Whenever the screen fades in, the
 * content is later scrolled to the section that matches the controller's current state or
 * category, using anchor rectangles that the controller holds.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pantalla_Instrucciones  : Pantalla {

    public Text title;


    public float screen_size;


    RectTransform scroll_view;
    Transform content;
    Image[] imagenes_color;
    Image img_ready;
    public Image Linea_img;

    void Awake(){

        base.Awake();

        screen_size = Screen_Inches();

        // Four pairs, one for each category header. Index 2k is the cell and 2k+1 its help image,
        // and Start paints both with colours_casillas[k].
        imagenes_color = new Image[8];

        imagenes_color[0] = transform.Find("Canvas Pantalla/Scroll View/Viewport/Content/Cabecera Spaces Topic/Celda").GetComponent<Image>();
        imagenes_color[1] = transform.Find("Canvas Pantalla/Scroll View/Viewport/Content/Cabecera Spaces Topic/Help").GetComponent<Image>();

        imagenes_color[2] = transform.Find("Canvas Pantalla/Scroll View/Viewport/Content/Cabecera Spaces Challenge/Celda").GetComponent<Image>();
        imagenes_color[3] = transform.Find("Canvas Pantalla/Scroll View/Viewport/Content/Cabecera Spaces Challenge/Help").GetComponent<Image>();

        imagenes_color[4] = transform.Find("Canvas Pantalla/Scroll View/Viewport/Content/Cabecera Spaces Question/Celda").GetComponent<Image>();
        imagenes_color[5] = transform.Find("Canvas Pantalla/Scroll View/Viewport/Content/Cabecera Spaces Question/Help").GetComponent<Image>();

        imagenes_color[6] = transform.Find("Canvas Pantalla/Scroll View/Viewport/Content/Cabecera Spaces Reflection/Celda").GetComponent<Image>();
        imagenes_color[7] = transform.Find("Canvas Pantalla/Scroll View/Viewport/Content/Cabecera Spaces Reflection/Help").GetComponent<Image>();


        Linea_img = transform.Find("Canvas Pantalla/Cabecera Instrucciones/Linea_img").GetComponent<Image>();

        title = transform.Find("Canvas Pantalla/Cabecera Instrucciones/Title_txt").GetComponent<Text>();

        scroll_view = transform.Find("Canvas Pantalla/Scroll View").GetComponent<RectTransform>();

        content = transform.Find("Canvas Pantalla/Scroll View/Viewport/Content");


        img_ready = transform.Find("Canvas Pantalla/Scroll View/Viewport/Content/Panel Ready/ready_butt").GetComponent<Image>();

    }

	void Start () {


        imagenes_color[0].color = gc.colors.colores_casillas[0];
        imagenes_color[1].color = gc.colors.colores_casillas[0];

        imagenes_color[2].color = gc.colors.colores_casillas[1];
        imagenes_color[3].color = gc.colors.colores_casillas[1];

        imagenes_color[4].color = gc.colors.colores_casillas[2];
        imagenes_color[5].color = gc.colors.colores_casillas[2];

        imagenes_color[6].color = gc.colors.colores_casillas[3];
        imagenes_color[7].color = gc.colors.colores_casillas[3];

        img_ready.color = gc.colors.challenge;

        boton_ready.gameObject.SetActive(false);



        // The scroll view is widened to 3180 units only when gc.size is set and the screen is
        // under 7 inches. Its height is kept.
        if(gc.size && screen_size < 7)
        {

            scroll_view.sizeDelta = new Vector2(3180, scroll_view.sizeDelta.y);

        }

        Traducir();


        base.Start();

    }

    public void first_config()
    {

    }



    public override void Traducir()
    {
        title.text = TextManager.GetText("Rules");
        title.color = gc.colors.ficha_2;
        Linea_img.color = gc.colors.ficha_2;
        // The overload without includeInactive skips inactive objects, so only texts that are
        // currently active get translated.
        Texto_Traducible[] textos = content.GetComponentsInChildren<Texto_Traducible>();


        foreach(Texto_Traducible texto in textos)
        {
            // True selects the small-screen variant. If Screen.dpi is 0, the inch value is
            // infinite and this is false.
            texto.Traducir(screen_size<7);

        }
        // Rebuilds layout at once, so the section positions and sizes that Get_Y reads later
        // reflect the new text lengths.
        Canvas.ForceUpdateCanvases();

    }




    public override void Config_Pantalla()
    {
        Traducir();
        boton_ready.Set_Image(false);

        print(Time.time);



    }


    /// <summary>
    /// Gives the content y for an anchor: the anchor's local y negated, minus a fixed 280, minus
    /// half its height. For an anchor at y -1000 that is 400 high, this is 1000 - 280 - 200 = 520.
    /// </summary>
    float Get_Y(GameControler.Posicion_Instrucciones elem)
    {
        return -gc.posicion_instrucciones[elem].localPosition.y - 280 - gc.posicion_instrucciones[elem].sizeDelta.y/2;


    }



	/// <summary>
	/// Pixels along the diagonal divided by dots per inch gives inches. For example, 1920 x 1080 at
	/// 440 dpi is about 2203 / 440, roughly 5.0, which counts as a small screen.
	/// </summary>
	public float Screen_Inches(){

		float diagonal = Mathf.Sqrt ((Screen.width * Screen.width) + (Screen.height * Screen.height));

		return diagonal / Screen.dpi;

	}

    public void Volver()
    {
        // Hides through the controller, using the same call that Pantalla_Main_Menu.Rules makes
        // with true.
        gc.Show_Instrucciones(false);
        gc.Sonidos.Play("MN_UI_BUTTON_EXIT");


    }





    public override void Fading_In()
    {

       
        // Invoke finds the method by its string name, so renaming Set_Position would stop the
        // positioning without any compile error.
        Invoke("Set_Position", 0.2f);


    }


    public void Set_Position()
    {
        print(Time.time);
        print("Set Position" + gc.current_state);

        // States are checked before categories, so in Puntuar, Main_Menu, Config_Game or
        // Tirar_Dado the current category is ignored. If nothing matches, the content keeps its
        // last y.
        if(gc.current_state == GameControler.State.Puntuar)
        {

            content.transform.localPosition = new Vector3(content.transform.localPosition.x, Get_Y(GameControler.Posicion_Instrucciones.Puntuar),0);
        }
        else if(gc.current_state == GameControler.State.Main_Menu)
        {
            content.transform.localPosition = new Vector3(content.transform.localPosition.x, Get_Y(GameControler.Posicion_Instrucciones.Main_Menu), 0);

        }
        else if (gc.current_state == GameControler.State.Config_Game)
        {
            content.transform.localPosition = new Vector3(content.transform.localPosition.x, Get_Y(GameControler.Posicion_Instrucciones.Settings), 0);

        }
        else if(gc.current_state == GameControler.State.Tirar_Dado)
        {
            content.transform.localPosition = new Vector3(content.transform.localPosition.x, Get_Y(GameControler.Posicion_Instrucciones.Choice), 0);

        }
        else if(gc.categoria_actual == GameControler.Categoria.Topic)
        {
            content.transform.localPosition = new Vector3(content.transform.localPosition.x, Get_Y(GameControler.Posicion_Instrucciones.Topic), 0);

        }
        else if (gc.categoria_actual == GameControler.Categoria.Challenge)
        {
            content.transform.localPosition = new Vector3(content.transform.localPosition.x, Get_Y(GameControler.Posicion_Instrucciones.Challenge), 0);

        }
        else if (gc.categoria_actual == GameControler.Categoria.Question)
        {
            content.transform.localPosition = new Vector3(content.transform.localPosition.x, Get_Y(GameControler.Posicion_Instrucciones.Question), 0);

        }
        else if (gc.categoria_actual == GameControler.Categoria.Reflection)
        {
            content.transform.localPosition = new Vector3(content.transform.localPosition.x, Get_Y(GameControler.Posicion_Instrucciones.Reflection), 0);

        }

        print("instrussiones " + content.transform.localPosition.y);


    }





}
