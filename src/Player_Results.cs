/*
 * A results row that hides itself in Awake. Set_Score then fills in a token's colour, name and
 * total score, and SetMedalla shows a medal only when that total equals the given maximum.
 */
using UnityEngine;
using UnityEngine.UI;

public class Player_Results : MonoBehaviour {

	public GameControler gc;
	public Image color_ficha ;
	public Text nombre;
	public Text puntuacion;
	public Image medalla;

	// Use this for initialization
	void Awake () {
		gc = GameObject.Find("GameControler").GetComponent<GameControler>();

		color_ficha = transform.Find("Contorno Ficha/Relleno Ficha").GetComponent<Image>();
		nombre = transform.Find("Nombre").GetComponent<Text>() ;
		puntuacion = transform.Find("Puntuacion").GetComponent<Text>() ;
		medalla = transform.Find("Medalla").GetComponent<Image>() ;

		gameObject.SetActive( false ) ;
	}

	public void Set_Score( Ficha ficha ){
		// The token's id indexes the palette, so ids must stay within the range of colores_fichas.
		color_ficha.color = gc.colors.colores_fichas [ ficha.id ] ;
		nombre.text = ficha.nombre ;
		puntuacion.text = ficha.puntuacion_total.ToString() ;
	}

	public void SetMedalla( int puntuacion_maxima , Ficha ficha ){
		// On a tie, every token whose total equals the maximum gets a medal.
		if ( puntuacion_maxima == ficha.puntuacion_total ){			
			medalla.enabled = true ;
			medalla.color = gc.colors.ficha_2;
		}else{
			medalla.enabled = false ;
		}
	}
}
