/*
 * Plays the intro animation with the menu buttons disabled, then runs two chained coroutines.
 * These fade the mask out, wait, fade it back in, hide the credit text and the covering image, and
 * re-enable the buttons with a sound. Show_Menu skips straight to that finished state. Play_Bubble
 * and Play_Applauses only play sounds.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;

public class Intro : MonoBehaviour 
{
	public Animation anim;
	public Image Mascara;
	public Image Desaparecer_img;
	public Text Createdby;
	
	public GameObject Button_Parent ;

	public Pantalla_Main_Menu menu;

	public Image Sprite_negro ;
	public float tiempo_fadeout_inicio ;

	// Use this for initialization
	void Awake () 
	{		
		anim = GetComponent<Animation>() ;
		Mascara = transform.Find("Mascara").GetComponent<Image>() ;
		Desaparecer_img = GameObject.Find("Desaparecer_img").GetComponent<Image>() ;
		Createdby = transform.Find("Createdby").GetComponent<Text>() ;	
		menu = GameObject.Find("Main Menu").GetComponent<Pantalla_Main_Menu>() ;
	}

	void Start () 
	{
	}

	public void Show_Menu()
	{
		Createdby.enabled = false ;
		Desaparecer_img.enabled = false ;		
		EnableMenu( true ) ;
	}

	public void Animate()
	{
		anim.Play() ;
		Createdby.enabled = true ;
		Mascara.color = new Color32( 0 , 0 , 0 , 255 ) ;
		Desaparecer_img.enabled = true ;
		Desaparecer_img.color = new Color32( 0 , 0 , 0 , 255 ) ;
		StartCoroutine( Animation_End( anim.clip.length) ) ;
		EnableMenu( false ) ;
	}

	IEnumerator Animation_End( float time )
	{
		// With a 3 s clip, the mask starts fading at 4 s, fades back at 8 s, and the menu is
		// enabled at 9 s.
		yield return new WaitForSeconds( time + 1f) ;
		Mascara.CrossFadeAlpha( 0f , 0.5f , false );
		StartCoroutine( Desaparecer( 4f ) ) ;
	}

	IEnumerator Desaparecer( float tiempo )
	{
		yield return new WaitForSeconds( tiempo ) ;
		Mascara.CrossFadeAlpha( 1f , 0.7f , false );
		yield return new WaitForSeconds( 1f ) ;
		Createdby.enabled = false ;
		// A 0.05 s fade makes the covering image vanish almost at once.
		Desaparecer_img.CrossFadeAlpha( 0f , 0.05f , false );
		EnableMenu( true ) ;
		menu.gc.Sonidos.Play( "ST_SFX_SWITCH_LIGHTS_03" ) ;
	}

	private void EnableMenu( bool activar )
	{
		menu.boton_play.enabled = activar ;
		menu.boton_rules.enabled = activar;
		menu.boton_about.enabled = activar;
	}

	public void Play_Bubble()
	{
		menu.gc.Sonidos.Play("ST_LOGO_BUBBLE_03") ;
	}

	public void Play_Applauses()
	{
		menu.gc.Sonidos.Play("ST_SFX_LOGO_APPLAUSES_01") ;
	}

}
