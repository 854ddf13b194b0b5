/*
 * Makes one deck label clickable, storing its id as either the topic or the challenge deck
 * depending on the picker's current_deck. Select_decks assigns id_casilla and calls
 * Config_Buttons, which highlights the deck already chosen for that mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class Set_Deck : MonoBehaviour {
	public int id_casilla;
	public Button Boton;
	public Text text;
	public GameControler gc;
	public Pantalla_Config_Juego conf_juego;
	public RectTransform Requadro;
	public LayoutElement layout;
	public string current_selection;
	public Select_decks select_decks_script;
	private void Awake () {
		select_decks_script = GameObject.Find ("Select_decks").GetComponent<Select_decks>();
		Boton = GetComponent<Button>();
		text = GetComponent<Text>();
		// The lambda reads id_casilla at click time, so the id Select_decks assigns later is the
		// one saved.
		Boton.onClick.AddListener(() => { LoadDeck(); });
		gc = GameObject.Find("GameControler").GetComponent<GameControler>();
		conf_juego = GameObject.Find("Config Juego").GetComponent<Pantalla_Config_Juego>();
		text.color = Color.white;
		Requadro = GameObject.Find ("Requadro").GetComponent<RectTransform> ();
		layout = GetComponent<LayoutElement> ();
	}

	private void Start () {
		layout.preferredWidth = Requadro.rect.width / 4;
	}

	public void Config_Buttons()
	{
		if (select_decks_script.current_deck == 0) {
			if (id_casilla == gc.deck_id_topic) {
				text.color = gc.colors.ficha_2;
			}else
			{
				text.color = Color.white;
			}
		} else {
			if (id_casilla == gc.deck_id_challenge) {
				text.color = gc.colors.ficha_2;
			}else
			{
				text.color = Color.white;
			}
		}
	}
	/// <summary>
	/// Blank labels come from Select_decks.DisableField and are ignored. A pick updates the
	/// controller and PlayerPrefs so it survives restarts, closes the picker and re-translates the
	/// setup screen. It then sets current_deck back to 0, so the picker shows topic decks next time
	/// unless the caller changes it.
	/// </summary>
	public void LoadDeck()
	{
		if (text.text != string.Empty)
		{
			gc.Sonidos.Play("MN_UI_BUTTON_CONTINUE");
			if (select_decks_script.current_deck == 0) {
			
				gc.deck_id_topic = id_casilla;
				PlayerPrefs.SetInt ("deck_id_topic", id_casilla);
				gc.pantalla_flotante.Show_Decks(false);
				conf_juego.Translate ();
				select_decks_script.current_deck = 0;
			}else
			{
				PlayerPrefs.SetInt ("deck_id_challenge", id_casilla);
				gc.deck_id_challenge = id_casilla;
				gc.pantalla_flotante.Show_Decks(false);
				conf_juego.Translate();
				select_decks_script.current_deck = 0;
			}
		}
	}
}
