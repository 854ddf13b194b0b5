/*
 * Screen for drawing a card: it lets the 3D deck be taken and tints the deck, its top card and the
 * prompt in the colour of the current category. On ready, a Topic turn goes to field choice and a
 * Challenge turn goes straight to the countdown. Ha_Llegado starts the arrow animation.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pantalla_Coger_Carta : Pantalla {
    public Deck deck;

    public MeshRenderer Deck_Renderer;
    public Image pointer;
    public Image fondo_deck;
    public Text text_color;
    public Animator flecha_anim;

    void Awake() {
        base.Awake();
    }

    void Start() {
        base.Start();
        text_color = transform.Find("Canvas Pantalla/Text_color").GetComponent<Text>();
        pointer = transform.Find("Canvas Pantalla/Marker_Parent/Pointer").GetComponent<Image>();
        fondo_deck = transform.Find("Canvas Pantalla/Fondo_Deck").GetComponent<Image>();
        deck = transform.Find("Deck_Parent/Deck").GetComponent<Deck>();
        Deck_Renderer = transform.Find("Deck_Parent/Deck").GetComponent<MeshRenderer>();
        flecha_anim = transform.Find("Canvas Pantalla/Marker_Parent").GetComponent<Animator>();
    }

    /// <summary>
    /// The references used here are found in Start after base.Start, so this must not run before
    /// Start.
    /// </summary>
    public override void Config_Pantalla() {
        deck.can_take = true;
        boton_ready.Set_Image(false);
        deck.transform.rotation = Quaternion.identity;
        text_color.text = TextManager.GetText("Pick_card");

        // Only Topic and Challenge recolour; any other category keeps the previous colours.
        if (gc.categoria_actual == GameControler.Categoria.Topic) {
            Deck_Renderer.material.color = gc.colors.topic;
            deck.Carta_superior.material.color = Deck_Renderer.material.color;
            text_color.color = gc.colors.topic;
        } else if (gc.categoria_actual == GameControler.Categoria.Challenge) {
            Deck_Renderer.material.color = gc.colors.challenge;
            text_color.color = gc.colors.challenge;
            deck.Carta_superior.material.color = Deck_Renderer.material.color;
        }
    }

    /// <summary>
    /// Categories other than Topic and Challenge cause no transition.
    /// </summary>
    public override void Real_Click_Boton_Ready() {
        print("Click " + gc.categoria_actual);
        if (gc.categoria_actual == GameControler.Categoria.Topic) {
            gc.Transition_States(GameControler.State.Elegir_Contenido, true);
        }
        if (gc.categoria_actual == GameControler.Categoria.Challenge) {
            gc.Transition_States(GameControler.State.Countdown, true);
        }
    }

    public override void Ha_Llegado() {
        flecha_anim.SetBool("animate", true);
    }
}
