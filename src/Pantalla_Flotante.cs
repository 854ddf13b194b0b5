/*
 * Manages the pop-ups over the board: a four-button category chooser, an exit confirmation, and
 * language and deck selectors, each shown over a shared dark background. In the category flow,
 * Show_Category_Selector opens the pop-up and Cat_Button_Clicked stores the chosen index and
 * enables Ready. Ready_Cat_Button_Clicked then maps that index to a GameControler category and
 * state, and clears both the choice and gc.choice_pop. The exit pop-up pauses the game through
 * Time.timeScale, and Exit restores the time scale before returning to the main menu.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pantalla_Flotante : MonoBehaviour {

	public GameControler gc;
	
	public GameObject pop_categorias;
	public GameObject salir_obj ;
	public GameObject idioma_obj ;
	public GameObject decks_obj ;
	
	public Pantalla_Salir salir_script ;
	public Contenido_Button[] botones ;
	private Image telon ;
	private Image fondo_popups;
	public Text Categorias_txt ;

	public Select_idioma Idioma_script;
	public Select_decks Decks_script;	
	
	public Boton_Ready boton_ready_cat;
	private int cat_button_clicked;

	// Use this for initialization
	void Awake () 
	{
		gc = GameObject.Find("GameControler").GetComponent<GameControler>() ;
		pop_categorias = GameObject.Find("Pop Categorias") ;
		salir_obj = GameObject.Find("Pantalla_Salir") ;
		idioma_obj = GameObject.Find("Select_idioma") ;
		decks_obj = GameObject.Find("Select_decks") ;
		salir_script = transform.Find( "Canvas Main Camera/Pantalla_Salir" ).GetComponent<Pantalla_Salir>() ;
		Categorias_txt = transform.Find("Canvas Main Camera/Pop Categorias/Categorias_txt").GetComponent<Text>();
		Idioma_script = transform.Find( "Canvas Main Camera/Select_idioma" ).GetComponent<Select_idioma>() ;
		Decks_script = transform.Find( "Canvas Main Camera/Select_decks" ).GetComponent<Select_decks>() ;
		boton_ready_cat = transform.Find("Canvas Main Camera/Pop Categorias/Boton Ready").GetComponent<Boton_Ready>();
	}

	void Start () 
	{
		// Button i shows GameControler.Categoria cast from i and colores_casillas[i], so the
		// button order must match both the enum order and the colour table.
		botones = new Contenido_Button [ 4 ] ;
		for( int i = 0 ; i < 4 ; i++ )
		{	
			botones[ i ] = transform.Find("Canvas Main Camera/Pop Categorias/Button ("+i+")").GetComponent<Contenido_Button>() ;
			botones[ i ].id = i ;
			botones[ i ].texto.text = TextManager.GetText(((GameControler.Categoria) i).ToString() ) ;
			botones[ i ].texto.color = gc.colors.colores_casillas[i] ;
			botones[ i ].boton.image.color = gc.colors.colores_casillas[i] ;
		}
		
		telon = GameObject.Find("Telon").GetComponent<Image>() ;		
		fondo_popups = GameObject.Find("Fondo Popups").GetComponent<Image>() ;
		Hide_Pops() ;
		Idioma_script.gameObject.SetActive(false) ;
		Decks_script.gameObject.SetActive(false) ;
		// -1 means no category has been chosen yet.
		cat_button_clicked = -1;
	}

	public void Show_Category_Selector( bool show )
	{	
		Categorias_txt.text = TextManager.GetText("Choose_category") ;
		fondo_popups.gameObject.SetActive( show ) ;
		if( show )
		{				
			// An alpha of 242 out of 255 makes the background about 95% opaque.
			fondo_popups.color = new Color32( 0 , 0 , 0 , 242 ) ;
			for( int i = 0 ; i < 4 ; i++ )
			{	
				botones[ i ].texto.text = TextManager.GetText(((GameControler.Categoria) i).ToString() ) ;
				botones[ i ].Reset( gc.colors.colores_casillas[i] ) ;
				botones[ i ].texto.color = gc.colors.colores_casillas[i] ;
				botones[ i ].icono.color = gc.colors.colores_casillas[i] ;
				botones[ i ].boton.interactable = true ;
			}
		}
		Categorias_txt.color = gc.colors.ficha_2 ;	
		// The opening animation runs only when no pop-up is flagged open and a choice is pending,
		// so reopening with an earlier choice is not animated again.
		if( !gc.choice_pop && cat_button_clicked == -1 ){
			pop_categorias.GetComponent<Animation>().Play();
		}		
		pop_categorias.SetActive( show ) ;
		// Ready stays disabled until a choice exists; when the pop-up reopens with a stored
		// choice, that button is redrawn filled and Ready is enabled again.
		boton_ready_cat.boton.interactable = false ;
		gc.choice_pop = true ;
		if(cat_button_clicked != -1){
			botones[cat_button_clicked].Set_Clicked_State() ;
			boton_ready_cat.boton.interactable = true ;
		}
	}
	
	public void Show_Salir ( bool show ) {
	
		gc.Sonidos.StopFX() ;
		gc.Sonidos.Play("MN_UI_BUTTON_EXIT") ;
		salir_script.Config() ;

		fondo_popups.gameObject.SetActive( show ) ;
		if( show )
		{				
			fondo_popups.color = new Color32( 0 , 0 , 0 , 242 ) ;
		}
		salir_obj.SetActive( show ) ;		
		// Hiding restores normal time and plays the exit sound a second time. Showing sets
		// timeScale to 0, which freezes Time.time and so stalls timed fades such as those in
		// Camera_Travel.
		if ( !show ) {
			Time.timeScale = 1 ;
			gc.Sonidos.Play("MN_UI_BUTTON_EXIT") ;
		} else {
			Time.timeScale = 0 ;
		}
	}

	public void Show_idiomas( bool show )
	{
		gc.Sonidos.Play("MN_UI_BUTTON_CONTINUE") ;
		// Config runs before the selector is shown, both when opening and when closing.
		Idioma_script.Config() ;

		fondo_popups.gameObject.SetActive( show ) ;
		if( show )
		{				
			fondo_popups.color = new Color32( 0 , 0 , 0 , 242 ) ;
		}	
		Idioma_script.gameObject.SetActive( show ) ;		
	}

	public void Show_Decks(bool show)
	{
		gc.Sonidos.Play("MN_UI_BUTTON_CONTINUE") ;
		Decks_script.Config() ;
		
		fondo_popups.gameObject.SetActive( show ) ;
		if( show )
		{				
			fondo_popups.color = new Color32( 0 , 0 , 0 , 242 ) ;
		}	
		Decks_script.gameObject.SetActive( show ) ;
	}

	public void Exit () 
	{
		Time.timeScale = 1 ;
		gc.Sonidos.Play("MN_UI_BUTTON_EXIT") ;
		gc.categoria_actual = GameControler.Categoria.Otros ;
		gc.Transition_States( GameControler.State.Main_Menu , true ) ;
		print ( "Bye!");
	}
	
	public void Hide_Pops()
	{	
		salir_obj.SetActive(false );
		pop_categorias.SetActive(false);
		fondo_popups.gameObject.SetActive(false ) ;
	}
	
	public void Cat_Button_Clicked( int button_id )
	{
		cat_button_clicked = button_id ;
		// All four buttons are reset to their category colours first. Button_Clicked then fills
		// only the chosen one, plays its sound and notifies that button's own screen.
		for( int i = 0 ; i < 4 ; i++ )
		{			
			botones[ i ].Reset( gc.colors.colores_casillas[i] ) ;
			botones[ i ].texto.color = gc.colors.colores_casillas[i] ;
			botones[ i ].icono.color = gc.colors.colores_casillas[i] ;
		}
		botones[ button_id ].Button_Clicked() ;
		boton_ready_cat.boton.interactable = true ;	
	}
		
	public void Ready_Cat_Button_Clicked()
	{
		gc.Sonidos.Play("MN_UI_BUTTON_HELP") ;
		// Index 0 or 1 leads to Coger_Carta, 2 to Preguntar and 3 to Countdown. With -1 the
		// category and state are left unchanged, but the choice and flag below are still cleared.
		switch ( cat_button_clicked ) 
		{
			case 0 :
				gc.categoria_actual = GameControler.Categoria.Topic ;
				gc.Transition_States( GameControler.State.Coger_Carta , true ) ;
				break ;
			case 1 :				
				gc.categoria_actual = GameControler.Categoria.Challenge ;
				gc.Transition_States( GameControler.State.Coger_Carta , true ) ;
				break ;
			case 2 :				
				gc.categoria_actual = GameControler.Categoria.Question ;
				gc.Transition_States( GameControler.State.Preguntar , true ) ;
				break ;
			case 3 :				
				gc.categoria_actual = GameControler.Categoria.Reflection ;
				gc.Transition_States( GameControler.State.Countdown , true ) ;
				break ;
		}
		cat_button_clicked = -1;
		gc.choice_pop = false;
	}
}
