/*
 * Drives one rating button. A click plays a sound, shows the filled sprite with black text, and
 * reports id to the Puntuar screen. Reset restores the outline sprite, a given tint and white
 * text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Vote_Button : MonoBehaviour {

	public Pantalla_Puntuar pantalla;
	public int id;
	public Button boton;
	public Sprite contorno;
	public Sprite relleno;
	public Text texto;
	public GameControler gc;

	// Use this for initialization
	void Awake () {
		gc = GameObject.Find ("GameControler").GetComponent<GameControler>();
		boton = GetComponent<Button>();
		// Requires a child object named "Text".
		texto = transform.Find ("Text").GetComponent<Text> ();
		pantalla = GameObject.Find ("Puntuar").GetComponent<Pantalla_Puntuar> ();
		boton.onClick.AddListener (Button_Clicked);
	}

	void Update () {
	
	}

	public void Reset(Color32 new_color){
		boton.image.sprite = contorno;
		boton.image.color = new_color;
		texto.color = Color.white;
	}

	public void Button_Clicked(){
		gc.Sonidos.Play ("MN_UI_BUTTON_CHOICE");
		boton.image.sprite = relleno;
		texto.color = Color.black;
		pantalla.Button_Clicked (id);
	}
}
