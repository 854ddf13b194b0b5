/*
 * Makes one language label clickable. A click on non-empty text loads that language through the
 * controller, plays the confirm sound, closes the picker and re-translates the game setup screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class SetLanguage : MonoBehaviour {
	public string Language;
	public Button Boton;
	public Text text;
	public GameControler gc;
	public Pantalla_Config_Juego conf_juego;
	public RectTransform Requadro;
	public LayoutElement layout;
	private void Awake()
	{
		Boton = GetComponent<Button>();
		text = GetComponent<Text>();
		// The lambda reads the Language field at click time, so the value Select_idioma assigns
		// after Awake is the one used.
		Boton.onClick.AddListener(() => { Loadlanguage(Language); });
		gc = GameObject.Find("GameControler").GetComponent<GameControler>();
		conf_juego = GameObject.Find("Config Juego").GetComponent<Pantalla_Config_Juego>();
		text.color = Color.white;
		Requadro = GameObject.Find ("Requadro_language").GetComponent<RectTransform> ();
		layout = GetComponent<LayoutElement> ();
	}
	private void Start () {
		// Each label takes a quarter of the container's width.
		layout.preferredWidth = Requadro.rect.width / 4;
	}
	public void Config_Buttons()
	{
		// Highlights the label of the language currently loaded.
		if (Language == gc.current_language)
		{
			text.color = gc.colors.ficha_2;
		}
		else
		{
			text.color = Color.white;
		}
	}
	public void Loadlanguage(string language)
	{
		if (text.text != string.Empty)
		{
			
			gc.LoadLanguage(language);
			gc.Sonidos.Play("MN_UI_BUTTON_CONTINUE");
			gc.pantalla_flotante.Show_idiomas(false);
			conf_juego.Translate();
		}
	}
}
