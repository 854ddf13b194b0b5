/*
 * Holds a UI Button that starts non-interactable, lets other code switch its interactability
 * through Set_Image, tints its Image with the challenge colour from GameControler and plays a help
 * sound on press unless the game state is Resultados.
 */
using UnityEngine;
using UnityEngine.UI;

public class Boton_Ready : MonoBehaviour
{
    public Button boton;
    public Image imagen;
    public Sprite on_img;
    public Sprite off_img;
    public GameControler gc;

    private void Awake()
    {
        boton = GetComponent<Button>();
        imagen = GetComponent<Image>();
        gc = GameObject.Find("GameControler").GetComponent<GameControler>();
        Set_Image(false);
    }

    private void Start()
    {
        imagen.color = gc.colors.challenge;
    }

    public void Set_Image(bool enabled)
    {
        boton.interactable = enabled;
        
    }

    public void Play_Sound()
    {
        if(gc.current_state != GameControler.State.Resultados)
        {
            gc.Sonidos.Play("MN_UI_BUTTON_HELP");
        }
        
    }
}
