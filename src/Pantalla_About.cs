/*
 * Shows a translated About screen with a scrolling list of Texto_Traducible texts and buttons that
 * open web pages or a pre-filled email. Awake finds the UI parts and measures the screen diagonal
 * in inches. Start widens the scroll view on small screens and then runs Traducir. Volver closes
 * the screen through gc.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using System;

public class Pantalla_About : Pantalla {

    public Text title;
    public Image Linea_img;

    RectTransform scroll_view;
    Transform content;
    public float screen_size;

    // Use this for initialization
    void Awake() {
        base.Awake();
        title = transform.Find("Canvas Pantalla/Cabecera About/Title_txt").GetComponent<Text>();
        Linea_img = transform.Find("Canvas Pantalla/Cabecera About/Linea_img").GetComponent<Image>();
        screen_size = Screen_Inches();
        content = transform.Find("Canvas Pantalla/Scroll View/Viewport/Content");
        scroll_view = transform.Find("Canvas Pantalla/Scroll View").GetComponent<RectTransform>();
    }

    void Start() {
        boton_ready.gameObject.SetActive(false);
        base.Start();
        // The scroll view gets a width of 3180 only when gc.size is set and the screen is under 7
        // inches; its height is kept.
        if (gc.size && screen_size < 7) {
            scroll_view.sizeDelta = new Vector2(3180, scroll_view.sizeDelta.y);
        }
        Traducir();
    }

    public override void Config_Pantalla() {
        base.Config_Pantalla();
        boton_ready.Set_Image(false);

    }

    public override void Traducir() {

        title.text = TextManager.GetText("About");
        title.color = gc.colors.ficha_2;
        Linea_img.color = gc.colors.ficha_2;

        // GetComponentsInChildren without includeInactive returns only active texts, so inactive
        // ones are not re-translated here.
        Texto_Traducible[] t = content.GetComponentsInChildren<Texto_Traducible>();
        foreach (Texto_Traducible texto in t) {
            texto.Traducir(screen_size < 7);
        }
        base.Traducir();
    }

    public void Volver() {
        gc.Show_About(false);
        gc.Sonidos.Play("MN_UI_BUTTON_EXIT");
    }

    public void Open_Link() {
    }

    /// <summary>
    /// Diagonal pixels divided by dots per inch gives inches: 1920x1080 at 440 dpi gives about 2203
    /// / 440 ≈ 5.0, which counts as a small screen.
    /// </summary>
    public float Screen_Inches() {
        float diagonal = Mathf.Sqrt(Screen.width * Screen.width + Screen.height * Screen.height);
        return diagonal / Screen.dpi;
    }
    /// <summary>
    /// Keys "1" to "4" open fixed web pages and "5" composes an email; any other key does nothing.
    /// </summary>
    public void Open_Url(string url) {
        switch (url) {
            case "1":
                Application.OpenURL("http://www.speaker-one.example/");
                break;
            case "2":
                Application.OpenURL("http://www.speaking-blog.example/");
                break;
            case "3":
                Application.OpenURL("http://studio.example/");
                break;
            case "4":
                Application.OpenURL("http://www.boardgame.example/");
                break;
            case "5":
                string email = "contact@boardgame.example";
                string subject = TextManager.GetText("email_subject");
                string body = TextManager.GetText("email_body"); 
                // The "[r]" markers become CRLF line breaks, which MyEscapeURL then encodes.
                body = body.Replace("[r]", "\r\n");
                SendEmail(email, subject, body);
                break;
        }
    }

    void SendEmail(string email, string subject, string body) {
        Application.OpenURL("mailto:" + email + "?subject=" + MyEscapeURL(subject) + "&body=" + MyEscapeURL(body));
    }

    string MyEscapeURL(string url) {
        return WWW.EscapeURL(url).Replace("+", "%20");
    }
}
