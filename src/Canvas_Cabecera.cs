/*
 * Fills and places the category header shown on game screens. Awake finds the child images and
 * texts and the GameControler. Config_Cabecera copies in the controller's current category text,
 * player name and colours, then resets its scale, position and offsets. Buttons_Enabled switches
 * whether the exit and help images receive pointer hits.
 */
using UnityEngine;
using UnityEngine.UI;

public class Canvas_Cabecera : MonoBehaviour {
	public Image Jugador_img, Linea_img, boton_exit, boton_help;
	public Text Categoria_txt, Jugador_txt;
	public Colors Colors;
	public GameControler gc;

	void Awake () {
		Jugador_img = transform.Find("Jugador_img").GetComponent<Image>();
		Linea_img = transform.Find("Linea_img").GetComponent<Image>();
		boton_exit = transform.Find("Exit_Button").GetComponent<Image>();
		boton_help = transform.Find("Help_Button").GetComponent<Image>();
		Categoria_txt = transform.Find("Categoria_txt").GetComponent<Text>();
		Jugador_txt = transform.Find("Jugador_txt").GetComponent<Text>();
		gc = GameObject.Find("GameControler").GetComponent<GameControler>();
	}

	public void Config_Cabecera () {
		Categoria_txt.text = TextManager.GetText (gc.categoria_actual.ToString());
		Jugador_txt.text = gc.fichas_jugando [gc.ficha_actual].nombre;
		// The piece's id indexes colores_fichas, and the category's enum value indexes
		// colores_casillas. For example, Challenge is 1, so it takes the second colour. This
		// requires fichas_jugando to have an entry at ficha_actual.
		Jugador_img.color = gc.colors.colores_fichas [gc.fichas_jugando [gc.ficha_actual].id];
		Linea_img.color = gc.colors.colores_casillas [((int)gc.categoria_actual)];
		Categoria_txt.color = gc.colors.colores_casillas [((int)gc.categoria_actual)];
		transform.localScale = Vector3.one;
		transform.localPosition = new Vector3(0f,1024f,0f);
		GetComponent<RectTransform>().offsetMin = new Vector2(98f, -297f);
		GetComponent<RectTransform>().offsetMax = new Vector2(-98f, -0.001f);
	}

	public void Buttons_Enabled (bool enable) {
		boton_exit.raycastTarget = enable;
		boton_help.raycastTarget = enable;
	}
}
