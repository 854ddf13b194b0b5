/*
 * When Config is called, it colours the confirm and exit images from the controller palette and
 * sets the localized title in upper case. Pantalla_Flotante calls it each time the exit pop-up is
 * toggled.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pantalla_Salir : MonoBehaviour 
{

	public Text Yes;
	public Text No;
	public Text Titulo;

	public Image Aceptar;
	public Image Salir;

	public GameControler gc;

	void Awake () 
	{
		Titulo = transform.Find("Titulo").GetComponent<Text>() ;
		Aceptar = transform.Find("Aceptar").GetComponent<Image>() ;
		Salir = transform.Find("Salir").GetComponent<Image>() ;
	
		gc = GameObject.Find("GameControler").GetComponent<GameControler>() ;
	}
	public void Config()
	{		
		Aceptar.color = gc.colors.challenge ;
		Salir.color = gc.colors.topic ;

		Titulo.text = TextManager.GetText("Exit_confirmation").ToUpper() ;
	}
}
