/*
 * Runs one countdown: Start_Countdown stamps the start time and hides the prompt text. Then, each
 * frame while activado is set, Restar_Tiempo rebuilds the remaining time from Time.time, shows it
 * as m:ss and shrinks the image fill. From 15 elapsed seconds on it enables the ready button on
 * Pantalla_Countdown, and once the time drops below zero it stops and recolours the timer text.
 */
using UnityEngine;
using UnityEngine.UI;

public class Countdown : MonoBehaviour {

    public Image Countdown_img;
    public Text Timer_txt;
    public bool activado;
    public Pantalla_Countdown pantalla_countdown;
    public GameControler gc;
    public Text Count_down_text;
    public Text timer_color;
    public Button Boton_countdown;
    public float total_time;
    private float init_time;
    private float remaining_time;
    public int minutes;
    public int seconds;
    public int tiempo_transcurrido;

    // Use this for initialization
    void Start()
    {
        Countdown_img = GetComponent<Image>();
        Timer_txt = GameObject.Find("Timer_txt").GetComponent<Text>();
        pantalla_countdown = GameObject.Find("Countdown").GetComponent<Pantalla_Countdown>();
        gc = GameObject.Find("GameControler").GetComponent<GameControler>();
        timer_color = transform.Find("timer_text_color").GetComponent<Text>();
        // The colour comes from colores_casillas at the current category's integer value.
        timer_color.color = gc.colors.colores_casillas[(int)gc.categoria_actual];
        Boton_countdown = transform.Find("Count_down_button").GetComponent<Button>();
        Reset();
    }

    // Update is called once per frame
    void Update()
    {
        if(activado)
        {
            Restar_Tiempo();
        }
    }

    public void Reset()
    {
        timer_color.gameObject.SetActive(true);
        timer_color.text = TextManager.GetText("When_ready");
    }

    public void Start_Countdown()
    {
        // Presses while the count is running are ignored, so the start time is never reset
        // mid-count.
        if (!activado)
        {
            gc.Sonidos.Play("ST_SFX_WATCH_START_01");
            activado = true;
            timer_color.gameObject.SetActive(false);
            init_time = Time.time;
            Boton_countdown.enabled = false;
        }
    }


    void Restar_Tiempo()
    {

        // Example: total_time 90 and 20.4 s after the start give remaining 69.6, minutes 1,
        // seconds 9, the text 1:09 and tiempo_transcurrido 90 - 69 = 21.
        remaining_time = total_time - (Time.time - init_time);
        minutes = (int)(remaining_time / 60.0f) % 60;
        seconds = (int)(remaining_time % 60.0f);
        tiempo_transcurrido = (int)total_time - (int)remaining_time ;
        
        if (seconds < 10)
        {
            Timer_txt.text = minutes.ToString() + ":0" + seconds.ToString();
        }
        else
        {
            Timer_txt.text = minutes.ToString() + ":" + seconds.ToString();
        }
        if (tiempo_transcurrido >= 15)
        {
            pantalla_countdown.boton_ready.Set_Image(true);
        }

        // The frame that crosses zero still writes the text and the fill before the timer stops.
        if (remaining_time < 0)
        {
            activado = false;
            Timer_txt.color = gc.colors.topic;
        }

        Countdown_img.fillAmount = remaining_time / total_time;

    }
}
