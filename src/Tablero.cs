/*
 * Registers the board's 27 squares, resets them for a new game and applies a colour scheme to the
 * board materials. A board whose size flag differs from the controller's deactivates itself in
 * Start, so only the matching board stays in play.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;


public class Tablero : MonoBehaviour {

	public GameControler gc;
	public bool size;

	public List<Casilla> casillas = new List<Casilla> ();

	public int num_casillas;

	public Material m_ficha_0;
	public Material m_ficha_1;
	public Material m_ficha_2;
	public Material m_ficha_3;
	public Material m_ficha_4;
	public Material m_ficha_5;
	public Material m_ficha_6;
	public Material m_ficha_7;
	public Material m_start;
	public Material m_topic;
	public Material m_challenge;
	public Material m_question;
	public Material m_reflection;

	private void Awake () {

		gc = GameObject.Find ("GameControler").GetComponent<GameControler> ();

		// Children must be named Casilla (0) through Casilla (26), or the lookup throws. Each
		// square's id equals its index in casillas.
		for (int i = 0; i < 27; i++) {
			Casilla casilla = transform.Find ("Casilla (" + i + ")").GetComponent<Casilla> ();
			casillas.Add (casilla);
			casilla.id_casilla = i;
		}

	}

	public void New_Game () {
		
			// Resets squares in id order.
			foreach (Casilla casilla in casillas) {
				casilla.New_Game ();
			}
		
	}

	private void Start () {

		// Checked in Start, after the Awake calls of objects already in the scene have run.
		if (gc.size != size) {
			gameObject.SetActive (false);
		}

	}

	private void Update () {


	}

	/// <summary>
	/// Sets colours on the Material objects themselves, so every renderer that uses the same
	/// material changes at once.
	/// </summary>
	public void SetColors (Colors colors) {
		m_ficha_0.color = colors.ficha_0;
		m_ficha_1.color = colors.ficha_1;
		m_ficha_2.color = colors.ficha_2;
		m_ficha_3.color = colors.ficha_3;
		m_ficha_4.color = colors.ficha_4;
		m_ficha_5.color = colors.ficha_5;
		m_ficha_6.color = colors.ficha_6;
		m_ficha_7.color = colors.ficha_7;
		m_start.color = colors.start;
		m_topic.color = colors.topic;
		m_challenge.color = colors.challenge;
		m_question.color = colors.question;
		m_reflection.color = colors.reflection;
	}



}
