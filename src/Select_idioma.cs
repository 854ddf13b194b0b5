/*
 * Builds the language picker from gc.languages, writing each display name and language code into
 * SetLanguage slots across Language_Field rows, then blanking and hiding what is unused. Config
 * relies on the title, controller and container cached in Awake.
 */
using UnityEngine;
using UnityEngine.UI;

public class Select_idioma : MonoBehaviour
{

	public Text Titulo_txt;

	public GameControler gc;
	public int Field;
	public int Lang;
	public Text lang;
	public Text a;

	public Transform requadro; 
	private void Awake ()
	{

		Titulo_txt = transform.Find ("Requadro_language/Contenedor_titulo/Titulo").GetComponent<Text> ();
		gc = GameObject.Find ("GameControler").GetComponent<GameControler> ();

		requadro = transform.Find ("Requadro_language");
	}

	public void Config ()
	{
		Titulo_txt.text = TextManager.GetText("Language");

		Titulo_txt.color = gc.colors.ficha_2;
		Field = 0;
		Lang = 0;
		for (int i = 0; i < gc.languages.Count; i++) {
			
			transform.Find ("Requadro_language/Language_Field (" + Field + ")/Language" + Lang).GetComponent<Text>().text = TextManager.GetText (gc.languages [i]);
			transform.Find ("Requadro_language/Language_Field (" + Field + ")/Language" + Lang).GetComponent<SetLanguage>().Language = gc.languages [i];
			transform.Find ("Requadro_language/Language_Field (" + Field + ")/Language" + Lang).GetComponent<SetLanguage>().Config_Buttons();
			Transform field = transform.Find ("Requadro_language/Language_Field (" + Field + ")");
			Lang++;
			// Slot names restart at Language0 in each row, so Lang resets when a row fills; with 3
			// slots per row and 4 languages, the fourth goes to row 1 as Language0.
			if ((Lang == field.childCount) && (i != gc.languages.Count - 1)) {
				Field++;
				Lang = 0;
				Debug.Log (Field + " field");
				Debug.Log (i + " i");
				Debug.Log (gc.languages.Count + "totallanguages");
			}

		}
		DisableField ();
	}

	public void DisableField () {
		Transform field = transform.Find ("Requadro_language/Language_Field (" + Field + ")");
		// Blanks the rest of the last row (Language1 and Language2 in that example) so SetLanguage
		// ignores clicks on them, then hides every later row; the -1 leaves out the title child.
		if (Lang != field.childCount) {
			for (int i = Lang; i < field.childCount; i++) {
				field.transform.Find ("Language" + i).GetComponent<Text>().text = string.Empty;
			}
			Field++;
		} else {
			Field++;
		}
		if (Field < requadro.childCount - 1) {
			for (int i = Field; i < requadro.childCount - 1; i++) {
				Transform unused_field = transform.Find ("Requadro_language/Language_Field (" + i + ")");
				unused_field.gameObject.SetActive (false);
			}
		}
	}
}
