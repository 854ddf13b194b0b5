/*
 * Fills the deck picker with either topic or challenge deck names, laying them into consecutive
 * Deck_Field rows and hiding what is left over. Awake caches the title, the controller and the
 * Requadro container. Config must then be called after current_deck is set, and it writes names
 * and ids into each Set_Deck slot. It ends with DisableField, which blanks unused slots in the
 * last row and deactivates empty rows.
 */
using UnityEngine;
using UnityEngine.UI;

public class Select_decks : MonoBehaviour
{

	public Text Titulo_txt;

	public GameControler gc;
	public int Field;
	public int Deck_num;
	public Text lang;
	public Text a;

	public Transform requadro;

	public int current_deck;
	public GameObject[] array_fields;
	private void Awake ()
	{

		Titulo_txt = transform.Find ("Requadro/Contenedor_titulo/Titulo").GetComponent<Text> ();
		gc = GameObject.Find ("GameControler").GetComponent<GameControler> ();

		requadro = transform.Find ("Requadro");

		// Every child of Requadro except one (the title container) is treated as a field row.
		// GameObject.Find searches the whole scene by name and returns only active objects.
		array_fields = new GameObject[requadro.childCount - 1];
		for (int i = 0; i < requadro.childCount - 1; i++) {
			array_fields[i] = GameObject.Find("Deck_Field (" + i + ")");

		}

	}

	public void Config ()
	{
		// Reactivate every row first, since an earlier DisableField may have hidden some and the
		// deck count differs between topic and challenge.
		for (int i = 0; i < requadro.childCount - 1; i++)
		{
			array_fields[i].gameObject.SetActive(true);

		}

		string text_decks;
		int number_decks;
		if (current_deck == 0) {
			
			number_decks = gc.numero_decks_topic;
			text_decks = "Theme_";
			Titulo_txt.text = TextManager.GetText("decks");

		} else {
			number_decks = gc.numero_decks_challenge;
			text_decks = "Challange";
			Titulo_txt.text = TextManager.GetText("Choose_CHALLENGE_deck");

		}
		Debug.Log (number_decks + "num_decks");
		Debug.Log (gc.numero_decks_challenge + "gc challange");
		Titulo_txt.color = gc.colors.ficha_2;
		Field = 0;
		Deck_num = 0;
		for (int i = 0; i < number_decks; i++) {
			
			transform.Find ("Requadro/Deck_Field (" + Field + ")/Deck" + Deck_num).GetComponent<Text>().text = TextManager.GetText (text_decks + Deck_num);
			transform.Find ("Requadro/Deck_Field (" + Field + ")/Deck" + Deck_num).GetComponent<Set_Deck>().id_casilla = Deck_num;
			transform.Find ("Requadro/Deck_Field (" + Field + ")/Deck" + Deck_num).GetComponent<Set_Deck>().Config_Buttons();
			Transform field = transform.Find ("Requadro/Deck_Field (" + Field + ")");
			Deck_num++;

			// Deck numbers keep counting across rows, and a row's last slot is
			// childCount*(Field+1)-1, assuming every row has the same number of slots; with 4 per
			// row, Deck4 starts row 1. Not advancing on the last deck keeps Field on the row
			// actually used.
			if ((Deck_num == field.childCount * (Field + 1)) && (i != number_decks - 1)) {
				
				Debug.Log (i);
				Field++;

			}

		}
		DisableField ();
	}

	public void DisableField () {

		Transform field = transform.Find ("Requadro/Deck_Field (" + Field + ")");
		Debug.Log (field.childCount * (Field + 1));
		if (Deck_num != (field.childCount * (Field + 1))) {
			for (int i = Deck_num; i < (field.childCount * (Field + 1)); i++) {
				field.transform.Find ("Deck" + i).GetComponent<Text>().text = string.Empty;
			}
			Field++;
		} else {
			Debug.Log ("incremento xonxu");
			Field++;
		}
		if (Field != requadro.childCount - 1) {
			for (int i = Field; i < requadro.childCount - 1; i++) {
				Transform unused_field = transform.Find ("Requadro/Deck_Field (" + i + ")");
				unused_field.gameObject.SetActive (false);
			}
		}
	}
}
