/*
 * Draws topic or challenge cards without repeats. Each category keeps a list of card ids 0 to
 * total_cards - 1, and Take_card removes a random id, refills the list when it is empty, stores
 * the id in gc.carta_actual with deck_id_topic * 1000 added, and fills the card text from
 * TextManager. The draw also plays the deck animation with the carta layer moved from the main
 * camera to the 3D card camera. After the clip length, Animation_End moves the layer back,
 * re-enables the header buttons and shows the ready UI.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class Deck : MonoBehaviour {

    public Camera cam_3d;
    public int total_cards;
    public int random_card;
    public List<int> cards_topic;
    public List<int> cards_challenge;
    public Animation Anim;
    public Pantalla_Coger_Carta pantalla_coger_carta;
    public GameControler gc;
    public Text contenido;
    public Text titulo_contenido;
    public MeshRenderer Carta_superior;
    public bool can_take;

    // Use this for initialization
    void Start ()
    {
        // Init appends to whatever the serialized lists already hold, and it runs before the other
        // lookups.
        Init();
        Anim = GetComponent<Animation>();
        pantalla_coger_carta = GameObject.Find("Coger Carta").GetComponent<Pantalla_Coger_Carta>();
        gc = GameObject.Find("GameControler").GetComponent<GameControler>();
        cam_3d = GameObject.Find("Camera Carta 3D").GetComponent<Camera>();
        cam_3d.gameObject.SetActive(true);
        contenido = transform.Find("Canvas/Contenido").GetComponent<Text>();
        titulo_contenido = transform.Find("Canvas/Titulo_Contenido").GetComponent<Text>();
        Carta_superior = GameObject.Find("Carta Superior").GetComponent<MeshRenderer>();
    }

    // Update is called once per frame
    void Update ()
    {

    }

    void Init()
    {
        for (int i = 0; i < total_cards; i++)
        {
            cards_topic.Add(i);
            cards_challenge.Add(i);
        }

    }

    public void Take_card()
    {
        if (can_take)
        {
            pantalla_coger_carta.flecha_anim.SetBool("animate", false);
            if (!gc.dev_mode)
            {
                can_take = false;
            }
            
            Anim.Play();
            gc.Sonidos.Play("MN_SFX_CARDS_MOVEMENT_COMBO_02");
            cam_3d.gameObject.SetActive(true);
            // The carta layer is added to cam_3d's culling mask and cleared from the main
            // camera's, so only the 3D camera draws the card during the animation.
            cam_3d.cullingMask |= 1 << LayerMask.NameToLayer("carta");
            gc.camara.camara.cullingMask &= ~(1 << LayerMask.NameToLayer("carta"));
            StartCoroutine(Animation_End(Anim.clip.length));
            gc.cabecera_categorias.Buttons_Enabled(false);
            // With any other category the animation, sound and camera swap still run, but no card
            // is drawn or shown.
            if (gc.categoria_actual == GameControler.Categoria.Challenge)
            {
                Robar_Carta(cards_challenge);

                // The key includes the offset: deck_id_topic 2 and id 7 give carta_actual 2007 and
                // the key challenge_2007.
                contenido.text = TextManager.GetText("challenge_" + gc.carta_actual);
                titulo_contenido.color = gc.colors.challenge;
                titulo_contenido.text = TextManager.GetText("Challenge");
                contenido.fontSize = 55;
                contenido.resizeTextMaxSize = contenido.fontSize;
                contenido.rectTransform.anchoredPosition = new Vector3(0, -73.85f);
            }
            else if(gc.categoria_actual == GameControler.Categoria.Topic)
            {
                Robar_Carta(cards_topic);

                contenido.text = TextManager.GetText("topic_" + gc.carta_actual);
                titulo_contenido.color = gc.colors.topic;
                titulo_contenido.text = TextManager.GetText("Topic");
                contenido.fontSize = 81;
                contenido.resizeTextMaxSize = contenido.fontSize;
                contenido.rectTransform.anchoredPosition = new Vector3(0, -7f);
            }
        }
    }

    IEnumerator Animation_End(float time)
    {
        

        yield return new WaitForSeconds(time);
        pantalla_coger_carta.Show_Ready();
        gc.camara.camara.cullingMask |= 1 << LayerMask.NameToLayer("carta");
        cam_3d.cullingMask &= ~(1 << LayerMask.NameToLayer("carta"));
        cam_3d.gameObject.SetActive(false);
        gc.cabecera_categorias.Buttons_Enabled(true);
    }

    void Reload(List<int> currentlist)
    {
        for (int i = 0; i < total_cards; i++)
        {
            currentlist.Add(i);
        }
    }

    void Robar_Carta(List<int> currentlist)
    {
        if (currentlist.Count == 0)
        {
            Reload(currentlist);
        }
        // Example: the list [0, 3, 5] with random_card 1 gives id 3, and the list becomes [0, 5].
        random_card = Random.Range(0, currentlist.Count);
        //Carta elegida de la lista de id de carta
        gc.carta_actual = currentlist[random_card];
        
        //Add de numero id tema
        gc.carta_actual = gc.deck_id_topic * 1000 + gc.carta_actual; 
        Debug.Log("Carta " + random_card + " " + currentlist[random_card]);
        currentlist.RemoveAt(random_card);
    }
}
