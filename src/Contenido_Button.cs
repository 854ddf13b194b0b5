/*
 * A category or content button chooses its owning screen in Awake from the estructura flag, and on
 * a click it plays a sound, draws itself filled and passes its id to that screen. Reset and
 * Disable_Button return it to the outline sprite, with a given colour or grey; Set_Clicked_State
 * redraws the filled look without sound and without notifying the screen.
 */
using UnityEngine;
using UnityEngine.UI;

public class Contenido_Button : MonoBehaviour {

	public Pantalla pantalla;

	public int id;
	public Button boton;
	public Sprite contorno;
	public Sprite relleno;
	public Text texto;
	public Image icono;
	public bool estructura;

	public GameControler gc;

	// Use this for initialization
	void Awake () {
		gc = GameObject.Find("GameControler").GetComponent<GameControler>();

		boton = GetComponent<Button>();
		texto = transform.Find("Text").GetComponent<Text>();
		icono = transform.Find("Icono").GetComponent<Image>();		

		// estructura must already be set, for example in the inspector, before Awake runs, because
		// it decides which screen receives the clicks.
		if ( !estructura ) {
			pantalla = GameObject.Find("Elegir Contenido").GetComponent<Pantalla_Elegir_Contenido>() ;			
		} else {
			pantalla = GameObject.Find("Elegir Estructura").GetComponent<Pantalla_Elegir_Estructura>() ;			
		}

		// The listener is added once, in Awake; nothing here removes it.
		boton.onClick.AddListener(Button_Clicked);
	}

	// Update is called once per frame
	void Update () {
		
	}
	public void Reset ( Color32 new_color ) {
		boton.interactable = true ;
		boton.image.sprite = contorno;
		boton.image.color = new_color;
		texto.color = Color.white;
		icono.color = Color.white;
	}
	public void Disable_Button () {
		boton.interactable = false ;
		boton.image.sprite = contorno ;
		boton.image.color = Color.grey ;
		texto.color = Color.grey ;
		icono.color = Color.grey ;
	}

	public void Button_Clicked () {
		gc.Sonidos.Play("MN_UI_BUTTON_CHOICE") ;	
		boton.image.sprite = relleno;
		texto.color = Color.black ;
		icono.color = Color.black ;
		pantalla.Button_Clicked( id );
	}
	public void Set_Clicked_State(){
		boton.image.sprite = relleno;
		texto.color = Color.black ;
		icono.color = Color.black ;
	}
}
