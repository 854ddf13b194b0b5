/*
 * A camera state machine run from Update fades a full-screen black image in and out and eases the
 * camera toward a target point. When each phase ends it reports back to the GameControler through
 * Camara_Ha_Llegado, Camara_Faded_In or Camara_Faded_Out. Set_Destino prepares a screen-to-screen
 * move: it toggles both screens around two controller pictures, places dummy screens one screen
 * width or height apart along the given direction, and then calls Mover_Hacia, which sets the
 * target and enters Mover. Fades measure elapsed time from state_init_time, so every entry into a
 * fade state sets it first.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic ;

public class Camera_Travel : MonoBehaviour 
{
	public Camera camara ;
	private GameControler gc ;

	private Canvas canvas; 	
	
	public Vector3 destino ;
	public Pantalla pantalla_origen;
	public Pantalla pantalla_destino;
	private bool init_pantallas ;

	public List<Transform> destinos ;
	public	int indice_destino_actual ;
	
	public float tiempo_viaje ;
	public float tiempo_pausa ;
	public float tiempo_fade ;

	public enum State
	{
		Quieta = 0,
		Mover = 1,
		Pausa = 2,
		FadeIn = 3,
		FadeOut = 4,		
	}
	public State current_state ;

	private float state_init_time ;
	
	private Vector3 origen_viaje ;
	public float ancho_pantalla ;
	public float alto_pantalla ;
	public float margen_entre_pantallas ;

	private Image telon;
	private Color32 color_telon ;
	private byte new_alpha ;

	// Use this for initialization
	void Awake () 
	{	
		camara = gameObject.GetComponent<Camera>() ;
		gc = GameObject.Find("GameControler").GetComponent<GameControler>() ;
		canvas = GameObject.Find("Canvas Main Camera").GetComponent<Canvas>();
		telon = GameObject.Find("Telon").GetComponent<Image>() ;
		telon.gameObject.SetActive( true);
		// The curtain starts fully opaque: the float alpha of 255 is clamped to 1 when the Color
		// converts to Color32, which gives byte 255.
		color_telon = new Color( 0 , 0 , 0 , 255 ) ;
		telon.color = color_telon ;
		tiempo_fade = 0.5f ;
		tiempo_viaje = 1.2f ;		
		// orthographicSize is half the visible height, so height is twice it and width is height
		// times aspect; for example, size 5 and aspect 1.6 give 10 by 16 units, the offsets
		// Set_Destino uses per direction step.
		alto_pantalla = camara.orthographicSize * 2 ;
		ancho_pantalla = alto_pantalla * camara.aspect ;
		margen_entre_pantallas = 0.1f ;
	}

	void Start () 
	{		
		indice_destino_actual = 0 ;
		// Ir a un estado y empezarlo a contar desde dentro del 1 segundo
		state_init_time = Time.time + 1 ;
		current_state = State.FadeIn ;
	}
	
	// Update is called once per frame
	void Update () 
	{
		switch( current_state )
		{
			case	State.Quieta :
				break ;
			case	State.Mover :
				// Each frame covers one sixth of the remaining distance, so the speed depends on
				// frame rate: 6 units away becomes 5, then about 4.17, until it is within 0.02 and
				// snaps.
				if (( destino - transform.position ).magnitude > 0.02 ) 
				{
					// Empezamos a mover las dos pantallas, la actual y la destino
					if( !init_pantallas )
					{
						init_pantallas = true ;
					}
					// Mover el origen
					Vector3 new_position = transform.position + ( destino - transform.position ) / 6 ;
					// Only x and y move; the camera keeps its own z so the view depth never
					// changes during travel.
					transform.position = new Vector3( new_position.x , new_position.y , transform.position.z ) ;
				}
				else 
				{
					transform.position = new Vector3( destino.x , destino.y , transform.position.z ) ;
					
					// Pantalla destino se ha colocado en su sitio de forma perfecta, o podemos tomar otras acciones
					state_init_time = Time.time ;
					// The state is set to Quieta before the callback, so a move or fade the
					// controller starts from inside Camara_Ha_Llegado is not overwritten
					// afterwards.
					current_state = State.Quieta;
					gc.Camara_Ha_Llegado() ;
				}
				break ;
				
			case State.FadeIn :				
				if( Time.time - state_init_time <= tiempo_fade )
				{
					// During the first second after Start the elapsed time is negative, so the
					// curtain is left fully opaque until the fade really begins.
					if( Time.time - state_init_time > 0 )
					{
						// Alpha falls linearly from 255 to 0; for example, 0.25 s into a 0.5 s
						// fade gives 127.5, which the byte cast truncates to 127.
						new_alpha =  (byte) Mathf.Lerp( 255 , 0 , ( Time.time - state_init_time )/tiempo_fade ) ;
						color_telon = telon.color ;
						color_telon.a = new_alpha ;
						telon.color = color_telon ;
					}
				}
				else 
				{
					current_state = State.Quieta ;
					// The curtain is deactivated once transparent, so it no longer covers the
					// view; Fade_Out reactivates it.
					telon.gameObject.SetActive( false ) ;
					gc.Camara_Faded_In() ;
				}
				break ;
			case State.FadeOut :
				if( Time.time - state_init_time <= tiempo_fade )
				{
					// The mirror of FadeIn: alpha rises from 0 to 255 over tiempo_fade, starting
					// from the time Fade_Out recorded.
					new_alpha =  (byte) Mathf.Lerp( 0 , 255 , ( Time.time - state_init_time )/tiempo_fade ) ;
					color_telon = telon.color ;
					color_telon.a = new_alpha ;
					telon.color = color_telon ;
				}
				else 
				{
					// The state is not changed here, so Camara_Faded_Out is called on every frame
					// until the controller moves the camera to another state.
					gc.Camara_Faded_Out() ;
				}
				break ;
		}
	}
	
	/// <summary>
	/// direccion scales the screen size into an offset; for example, (1,0,0) with a width of 16
	/// places the destination 16 units to the right of the camera's current x and y.
	/// </summary>
	public void Set_Destino ( Pantalla pantalla_origen, Pantalla pantalla_destino, Vector3 direccion )
	{
		init_pantallas = false ;
		this.pantalla_origen = pantalla_origen ;
		this.pantalla_destino = pantalla_destino ;		
		origen_viaje = transform.position ;
		print("- Hacer Foto -");
		if ( pantalla_origen.tipo_pantalla != Pantalla.Tipo_Pantalla.Tablero ) {
			gc.canvas_main_camera.gameObject.SetActive( false ) ;
		}
		
		// The origin screen is shown and the destination hidden for the first picture (false); the
		// two are then swapped and the destination is moved onto the camera for the second picture
		// (true), so both are captured at the same spot.
		pantalla_origen.gameObject.SetActive( true ) ;
		pantalla_destino.gameObject.SetActive( false ) ;
				
		gc.Take_Picture( false ) ;	
		if ( pantalla_origen.tipo_pantalla == Pantalla.Tipo_Pantalla.Tablero ){
			gc.pantalla_flotante.Hide_Pops();
		} 
		
		pantalla_origen.gameObject.SetActive( false ) ;		
		pantalla_destino.gameObject.SetActive( true ) ;		
		
		pantalla_destino.transform.position = new Vector3( origen_viaje.x , origen_viaje.y , 0 );
		gc.Take_Picture( true ) ;
		// The dummy screens stand in for the real ones during travel: the origin dummy stays where
		// the camera was, and the destination dummy is placed at the offset target.
		gc.dummy_screen_origen.gameObject.SetActive( true ) ;
		gc.dummy_screen_destino.gameObject.SetActive( true ) ;
		gc.dummy_screen_origen.transform.position = new Vector3( origen_viaje.x , origen_viaje.y , 0 );
		gc.dummy_screen_destino.transform.position = new Vector3( ancho_pantalla *direccion.x + origen_viaje.x , alto_pantalla * direccion.y + origen_viaje.y  , 0 ) ;
		pantalla_destino.transform.position = new Vector3( ancho_pantalla *direccion.x + origen_viaje.x , alto_pantalla * direccion.y + origen_viaje.y  , 0 ) ;
		// Both real screens are hidden so that only the dummies are visible while the camera
		// moves.
		pantalla_origen.gameObject.SetActive( false ) ;
		pantalla_destino.gameObject.SetActive( false ) ;
		
		gc.canvas_main_camera.gameObject.SetActive( true ) ;
		pantalla_destino.canvas.transform.localPosition = Vector3.zero ;

		// The camera heads for the destination screen's new position, one screen step away from
		// origen_viaje.
		Mover_Hacia( pantalla_destino.transform.position );
		
		print( " Mover de " + origen_viaje + " a " + pantalla_destino.transform.position ) ;
	}
	
	public void Mover_Hacia( Vector3 new_destino )
	{		
		// The target takes the camera's z, so the distance check in Update measures only the x/y
		// plane.
		new_destino.z = transform.position.z ;
		
		destino = new_destino;
		state_init_time = Time.time ;
		current_state = State.Mover ;
	}

	public void Fade_Out() 
	{
		state_init_time = Time.time ;
		telon.gameObject.SetActive(true) ;
		current_state = State.FadeOut ;
	}

	public void Fade_In() 
	{
		// Hacer una pausa para que se bloquee
		current_state = State.Quieta;

		// Invoke finds the method by its name string, so renaming Real_Fade_In breaks the delayed
		// fade without a compile error; the state stays Quieta during the 0.2 s wait.
		Invoke( "Real_Fade_In" , 0.2f );
	}

	public void Real_Fade_In()
	{
		state_init_time = Time.time ;
		current_state = State.FadeIn ;
	}
}
