/*
 * Fills a list of UI Text components with localized strings looked up by message id. It then puts
 * a theme color into their rich-text color tags and, on small screens, enlarges known size tags.
 * Traducir runs these steps in order: text lookup, then Set_Color, then Large_Size if asked;
 * textos and textos_msg_id are paired by index.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;

public class Texto_Traducible : MonoBehaviour {

	string title_color;
	int[] text_size;
	int[] text_size_large;
	float large_text_factor;

	public List<Text> textos;
	public List<string> textos_msg_id;
	public GameControler gc;

	// Use this for initialization
	void Awake () {
		gc = GameObject.Find ("GameControler").GetComponent<GameControler>();
		text_size = new int[]{ 48, 55, 60, 72, 112 };
		large_text_factor = 1.336f;
		text_size_large = new int[text_size.Length];
		// Casting truncates, so for example 48 * 1.336 = 64.128 becomes 64.
		for (int i = 0; i < text_size.Length; i++) { text_size_large [i] = (int)(text_size [i] * large_text_factor); }
	}

	void Start () {
	}

	IEnumerator Set_Colors(float time) {
		yield return new WaitForSeconds (time);
		title_color = colorToHex (gc.colors.ficha_2);
	}

	/// <summary>
	/// Produces uppercase RRGGBB with alpha dropped, e.g. (255, 128, 0) gives "FF8000".
	/// </summary>
	public static string colorToHex(Color32 color) {
		return color.r.ToString("X2") + color.g.ToString("X2") + color.b.ToString("X2");
	}

	public void Traducir(bool small_screen) {
		for (int i = 0; i < textos.Count; i++) {
			textos [i].text = TextManager.GetText (textos_msg_id [i]);
		}
		Set_Color ();
		if (small_screen) { Large_Size (); }
	}

	public void Large_Size(){
		for (int i = 0; i < text_size.Length; i++) {
			for (int j = 0; j < textos.Count; j++) {
				textos [j].text = textos [j].text.Replace ("size=" + text_size [i], "size=" + text_size_large[i]);
			}
		}
	}

	public void Set_Color(){
		// Computes the color on demand when the Set_Colors coroutine has not filled it yet.
		if (title_color == null) { title_color = colorToHex (gc.colors.ficha_2); }
		for (int i = 0; i < textos.Count; i++) {
			// Inserts the hex right after "color=#", so a tag written as "color=#" with no digits
			// gets the theme color.
			textos [i].text = textos [i].text.Replace ("color=#", "color=#" + title_color);
			LayoutRebuilder.MarkLayoutForRebuild (textos[i].transform as RectTransform);
		}
	}
}
