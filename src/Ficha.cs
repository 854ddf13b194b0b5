/*
 * Moves a game piece along tablero.casillas one square per hop, using a state machine run from
 * Update. Init_Movimiento lifts the piece, with Subir scaling it up over the first half of the
 * parabola curve. Mover then lerps it to the next square and restarts the hop until
 * casilla_destino is reached, after which Bajar plays the curve's second half and calls
 * GameControler's Resolver_Casilla. Init_Recolocar slides the piece to a slot within its current
 * square. It also keeps the player's name, per-turn scores and played content, which New_Game
 * resets.
 */
using System.Collections.Generic;
using UnityEngine;

public class Ficha : MonoBehaviour
{
    public Tablero tablero;
    public GameControler gc;
    public SpriteRenderer color;
    bool llegado;

    //Datos Jugador
    public int id;
    public float velocidad;
    public int casilla_actual;
    public int casilla_destino;
    public Vector3 origen;
    public Vector3 destino;
    public float init_mov_time;
    public float travel_time;
    public AnimationCurve parabola;
    public bool arriba;
    public float subir_time;
    public enum State
    {
        Quieta,
        Mover,
        Recolocar,
        Subir,
        Bajar
    }
    public State current_state;
    bool turno_preparado;
    public string nombre;
    public List<int> puntuaciones;
    public int puntuacion_total;
    public List<GameControler.Contenido> campos_jugados;
    public float size;
    public Animator glow_anim;

    public void Awake()
    {
        gc = GameObject.Find("GameControler").GetComponent<GameControler>();
        color = transform.Find("Color").GetComponent<SpriteRenderer>();
        puntuaciones = new List<int>();
        campos_jugados = new List<GameControler.Contenido>();
        casilla_actual = 0;
        casilla_destino = 0;
        current_state = State.Quieta;
        arriba = false;
    }

    public void Start()
    {
        glow_anim = transform.Find("Glow").GetComponent<Animator>();
        // tablero is taken from gc here; Init_Recolocar fetches it itself if it runs before Start.
        tablero = gc.tablero;
    }


    public void New_Game()
    {
        puntuaciones = new List<int>();
        puntuacion_total = 0;
        campos_jugados = new List<GameControler.Contenido>();
        casilla_actual = 0;
        casilla_destino = 0;
        current_state = State.Quieta;
        arriba = false;
    }
    private void Update()
    {
        switch (current_state)
        {
            case State.Quieta:
                break;
            case State.Subir:
                Subir();
                break;
            case State.Bajar:
                Bajar();
                break;
            case State.Mover:
                Mover();
                break;
            case State.Recolocar:
                Recolocar();
                break;
        }
    }

    public void Init_Movimiento(int casilla_destino)
    {
        transform.position = new Vector3(transform.position.x, transform.position.y, -1f);

        this.casilla_destino = casilla_destino;
        
        origen = transform.position;
        init_mov_time = Time.time;
        // Each hop targets only the next square, casilla_actual + 1, so that index must exist in
        // casillas; the piece leaves its current square's list before it moves.
        destino = tablero.casillas[casilla_actual + 1].Get_Destino(casilla_destino,this,-1);
        tablero.casillas[casilla_actual].Remove_Ficha(this);
        // Only the first hop of a move lifts the piece, since arriba stays true until Bajar ends.
        if (!arriba)
        {
            current_state = State.Subir;
            arriba = true;
        }
        else
        {
            current_state = State.Mover;
        }
    }

    public void Init_Recolocar(int orden)
    {
        if (tablero == null)
        {
            tablero = gc.tablero;
        }
        origen = transform.position;
        init_mov_time = Time.time;
        destino = tablero.casillas[casilla_actual].Get_Destino(casilla_actual,this,orden);
        current_state = State.Recolocar;
    }

    void Subir()
    {
        // The lift ends at half of subir_time, for example 0.2 s when subir_time is 0.4, which
        // leaves the curve's second half to Bajar.
        float inter = (Time.time - init_mov_time) / subir_time;
        if (inter > 0.5f)
        {
            init_mov_time = Time.time;
            current_state = State.Mover;
        }
        else
        {
            transform.localScale = new Vector3(size + parabola.Evaluate(inter), size + parabola.Evaluate(inter), transform.localScale.z);
        }

    }
    
    void Bajar()
    {
        float inter = (Time.time - init_mov_time) / subir_time + 0.5f;
        // Bajar plays the second half of the curve and ends when inter passes 1.
        if (inter > 1)
        {
            arriba = false;
            transform.localScale = new Vector3(size, size, transform.localScale.z);
            current_state = State.Quieta;
            casilla_actual = casilla_destino;
            // Invoke looks the method up by name on GameControler, so this string must match a
            // method there.
            gc.Invoke("Resolver_Casilla", 0);
        }
        else
        {
            transform.localScale = new Vector3(size + parabola.Evaluate(inter), size + parabola.Evaluate(inter), transform.localScale.z);
        }

    }
    void Mover()
    {
        // Vector3.Lerp clamps its factor to 1, so once travel_time has passed the position equals
        // destino and the hop completes.
        if (transform.position == destino)
        {
            // Counts hops; reaching casilla_destino ends the move with the drop.
            casilla_actual++;
            if (casilla_actual != casilla_destino)
            {
                Init_Movimiento(casilla_destino);
            }
            else
            {
                transform.position = new Vector3(transform.position.x, transform.position.y, -.5f);
                init_mov_time = Time.time;
                current_state = State.Bajar;
                gc.Sonidos.Play("MN_SFX_FICHA_STOP_01");
            }
        }
        else
        {
            float inter = (Time.time - init_mov_time) / travel_time;
            transform.position = Vector3.Lerp(origen, destino, inter);
        }
        Glow(false);
    }

    void Recolocar()
    {
        if (transform.position == destino)
        {
            current_state = State.Quieta;

        }
        else
        {
            // This is the same clamped lerp as in Mover, so the piece settles exactly on its slot.
            transform.position = Vector3.Lerp(origen, destino, (Time.time - init_mov_time) / travel_time);
        }

    }

    public int Calcular_Puntuacion()
    {
        int total_puntuacion = 0;
        foreach (int item in puntuaciones)
        {
            total_puntuacion += item;
        }
        if(puntuaciones.Count != 0)
        {
            // Computes the average score times 20 with integer division: scores 3, 4 and 5 give 12
            // * 20 / 3 = 80. With no scores, the previous total is returned.
            puntuacion_total = (total_puntuacion * 20) / puntuaciones.Count;
        }
       
        return puntuacion_total;
    }

    public void Glow(bool animate)
    {
        // The Animator is looked up lazily in case Glow is called before Start has set it.
        if(glow_anim == null)
        {
            glow_anim = transform.Find("Glow").GetComponent<Animator>();
        }
        glow_anim.SetBool("glow", animate);
    }



}
