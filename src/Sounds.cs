/*
 * Wraps MasterAudio so other scripts can start a sound by name and stop the FX bus.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.UI;



public class Sounds : MonoBehaviour
{
	public AudioSource aplauses;
	public AudioSource bubble;
	public AudioSource focos_intro;
	public AudioSource createdby;
	public AudioSource sonido_play; 
	public AudioSource exit;
	public AudioSource select_player;
	public AudioSource checkbox;
	public AudioSource continuar;
	public AudioSource select_deck;
	public AudioSource tirar_dado;
	public AudioSource ficha_start;
	public AudioSource ficha_stop;
	public AudioSource entrada_pantalla;
	public AudioSource ultima_casilla;
	public AudioSource girar_carta;
	public AudioSource choice;
	public AudioSource count_down;
	public AudioSource ruleta;
	public AudioSource result_screen;
	public AudioSource game_over;

	private void Awake()
	{


	}

	/// <summary>
	/// The name must match a MasterAudio sound group, such as MN_UI_BUTTON_CONTINUE used by the
	/// pickers.
	/// </summary>
	public void Play (string sound)
	{
		MasterAudio.PlaySound (sound);

	}
	/// <summary>
	/// Stops every sound routed to the bus named FX.
	/// </summary>
	public void StopFX () {
		MasterAudio.StopBus ("FX");
	}
}
