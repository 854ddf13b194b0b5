/*
 * Finds its UI button and "Text" child in Awake, and Reset restores the outline sprite with the
 * given button colour and white text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Generic_Button : MonoBehaviour {

	public int id;
	public Button boton;
	public Sprite contorno;
	public Sprite relleno;
	public Text texto;
	public GameControler gc;

	// Use this for initialization
	void Awake () {
		gc = GameObject.Find("GameControler").GetComponent<GameControler>();

		boton = GetComponent<Button>();
		texto = transform.Find("Text").GetComponent<Text>();
	}
	public void Reset ( Color32 new_color ) {
		boton.image.sprite = contorno;
		boton.image.color = new_color;
		texto.color = Color.white;
	}	
}
