using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Texts of the selected language, read from a TextAsset with one key=value a line, split at the
/// first '='. A key that the file lacks is given back as it is.
/// </summary>
public class TextManager {

	static Dictionary<string, string> textos = new Dictionary<string, string> ();

	public static void LoadLanguage (string language) {
		textos.Clear ();
		TextAsset fichero = Resources.Load (language) as TextAsset;
		foreach (string linea in fichero.text.Split ('\n')) {
			int igual = linea.IndexOf ('=');
			if (igual > 0) {
				textos [linea.Substring (0, igual)] = linea.Substring (igual + 1).TrimEnd ('\r');
			}
		}
	}

	public static string GetText (string key) {
		string texto;
		if (textos.TryGetValue (key, out texto)) {
			return texto;
		}
		return key;
	}
}
