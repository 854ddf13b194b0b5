/*
 * Spins a wheel that picks a GameControler.Estructura. OnMouseDown starts tracking the pointer,
 * CalcularVelocidadAngular adds up its angular motion around the sprite centre each frame, and
 * OnMouseUp turns the drag into a starting speed, which is random for short drags. Spin then slows
 * the wheel by a random decrement each frame while Resultado maps its z angle to a structure in 60
 * degree sectors. At zero speed, Recolocar snaps the wheel to the sector centre and the ready UI
 * appears. The collider is off while the salir_script of gc.pantalla_flotante is active.
 */
using UnityEngine;
using UnityEngine.UI;

public class Ruleta : MonoBehaviour
{
    public Pantalla_Rueda_Estructuras pantalla_rueda_estructuras;
    public bool CanRotate;
    /// <summary>
    /// Applied through transform.Rotate each frame, so the value is in degrees per frame; its sign
    /// sets the direction.
    /// </summary>
    public float speedRotation;
    public float decrement;
    bool Inicializada;
    public bool active;
    public bool recolocar;
    public float recolocation_position;
    public float travel_time;
    public float init_mov_time;
    public Text Ruleta_txt;
    public Button Button_Spin;
    public GameControler gc;

    public Vector3 Input_down;
    public Vector3 Input_up;
    public float distancia_minima;
    public float limite_y;
    public float limite_x;
    public SpriteRenderer renderer;
    public int direccion;
    public float distancia;
    public float minimo;
    public float maximo;
    public float min_decrement;
    public float max_decrement;
    public SphereCollider collider;

    bool swiping;
    float swipe_init_time;
    float angular_speed;
    Vector3 centro_ruleta;
    public Vector3 Last_Input;
    public Vector3 Actual_Input;
    float Actual_Angle;

    private void Awake()
    {
        swiping = false;
    }

    // Use this for initialization
    void Start ()
    {
        gc = GameObject.Find("GameControler").GetComponent<GameControler>();
        renderer = GetComponent<SpriteRenderer>();
        centro_ruleta = renderer.bounds.center;
        pantalla_rueda_estructuras = GameObject.Find("Rueda Estructuras").GetComponent<Pantalla_Rueda_Estructuras>();
        collider = GetComponent<SphereCollider>();
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (swiping)
        {
            CalcularVelocidadAngular();
        }
        // Spin is skipped while snapping, so the two do not fight over the rotation.
        if (active && !recolocar)
        {
            Spin();
        }
        if (recolocar)
        {
            Recolocar(recolocation_position);
        }

        if (gc.pantalla_flotante.salir_script.isActiveAndEnabled)
        {
            collider.enabled = false;
        }
        else
        {
            collider.enabled = true;
        }
    }

    public void Spin()
    {

        
        // The decrement is re-rolled every frame between min_decrement and max_decrement.
        decrement = Random.Range(min_decrement, max_decrement);

        if (speedRotation != 0)
        {
            
            if (speedRotation > 0 )
            {
                // Example: speed 20, decrement 10 and deltaTime 0.02 give 19.8. A step that would
                // pass zero sets the speed to 0 instead of reversing it.
                speedRotation -= decrement * Time.deltaTime;
                if (speedRotation > 0)
                {
                    transform.Rotate(0, 0, speedRotation);
                }
                else
                {
                    speedRotation = 0;
                }
            }
            else
            {
                speedRotation += decrement * Time.deltaTime;
                if (speedRotation < 0)
                {
                    transform.Rotate(0,0, speedRotation);
                }
                else
                {
                    speedRotation = 0;
                }
            }
            // Runs on every spinning frame, so gc.estructura_actual and recolocation_position
            // follow the wheel's current angle.
            Resultado();
            
        }
        else
        {
            
            // Reached once the speed is 0: active is cleared so this branch does not repeat, and
            // the snap begins from now.
            active = false;
            recolocar = true;
            init_mov_time = Time.time;
            pantalla_rueda_estructuras.Show_Ready();

        }

        pantalla_rueda_estructuras.Text_info.text = TextManager.GetText("Structure_" + (int)gc.estructura_actual).ToUpper();

    }

    public void Resultado()
    {
        // eulerAngles.z lies in [0, 360), and the sectors are centred on multiples of 60 with
        // edges at plus or minus 30. For example, 100 gives 120 and Good_Better_Best, and 345
        // wraps to 0 and Pros_And_Cons.
        if (transform.rotation.eulerAngles.z < 30)
        {
            recolocation_position = 0;
            gc.estructura_actual = GameControler.Estructura.Pros_And_Cons;
        }
        else if (transform.rotation.eulerAngles.z < 90)
        {
            recolocation_position = 60;
            gc.estructura_actual = GameControler.Estructura.Choice;
        }
        else if (transform.rotation.eulerAngles.z < 150)
        {
            recolocation_position = 120;
            gc.estructura_actual = GameControler.Estructura.Good_Better_Best;
        }
        else if (transform.rotation.eulerAngles.z < 210)
        {
            recolocation_position = 180;
            gc.estructura_actual = GameControler.Estructura.Bad_Worse_Worst;
        }
        else if (transform.rotation.eulerAngles.z < 270)
        {
            recolocation_position = 240;
            gc.estructura_actual = GameControler.Estructura.Past_Present_Future;
        }
        else if (transform.rotation.eulerAngles.z < 330)
        {
            recolocation_position = 300;
            gc.estructura_actual = GameControler.Estructura.One_Two_Three;
        }
        else if (transform.rotation.eulerAngles.z < 360)
        {
            recolocation_position = 0;
            gc.estructura_actual = GameControler.Estructura.Pros_And_Cons;
        }
    }

    public void SetActive()
    {
        // Outside dev_mode CanRotate is cleared, so only one spin is allowed until it is set true
        // again.
        if (!active && CanRotate)
        {
            if (!gc.dev_mode)
            {
                CanRotate = false;
            }
            active = true;

        }
    }

    private void OnMouseDown()
    {
        // The centre and the pointer are flattened to z = 0 so that angles are measured in the
        // screen plane.
        centro_ruleta = renderer.bounds.center;
        Input_down = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Last_Input = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        centro_ruleta.z = 0;
        Input_down.z = 0;
        Last_Input.z = 0;
        Actual_Input = Last_Input;
        angular_speed = 0;
        swipe_init_time = Time.time;
        swiping = true;


    }
    void CalcularVelocidadAngular()
    {
            Last_Input = Actual_Input;
            Actual_Input = Camera.main.ScreenToWorldPoint(Input.mousePosition);
            Actual_Input.z = 0;

            Actual_Angle = SignedAngle(Actual_Input - centro_ruleta, Last_Input - centro_ruleta);
            // A change of swipe direction drops the accumulated speed, so a back-swing does not
            // cancel the forward swipe.
            if ((Mathf.Sign(Actual_Angle) != Mathf.Sign(angular_speed)) && (Actual_Angle != 0))
            {
                angular_speed = 0;
            }
            angular_speed += Actual_Angle * Time.deltaTime;
    }

   float SignedAngle (Vector3 a, Vector3 b)
    {
        // Vector3.Angle is unsigned, from 0 to 180; the sign comes from the z of the cross
        // product.
        float angle = Vector3.Angle(a, b);
        return angle * Mathf.Sign (Vector3.Cross(a, b).z); 
    }
    private void OnMouseUp()
    {
        swiping = false;      
        Input_up = Camera.main.ScreenToWorldPoint(Input.mousePosition);
        Input_up.z = 0;
        distancia = Vector3.Distance(Input_down, Input_up);
        
        if (CanRotate)
        {
            gc.Sonidos.Play("ST_SFX_ROULLETE_BURST_DEF");
            pantalla_rueda_estructuras.Stop_Pointer();
            GirarRuleta();
        }
    }

    void GirarRuleta()
    {
        // A short drag, under distancia_minima, gets a random speed of 15 to 25. Since
        // Random.Range(0, 10) > 4 holds for 5 of its 10 values, the direction is also random.
        if (distancia < distancia_minima)
        {
            speedRotation = Random.Range(15f, 25f);
            if (Random.Range(0, 10) > 4)
            {
                speedRotation *= -1;
            }
        }
        else
        {
            // A longer drag uses the negated swipe speed plus a boost, clamped to 15 to 25 in
            // magnitude; for example, angular_speed -3 plus a roll of 16 gives 19. An exact zero
            // goes to the negative branch.
            speedRotation = -angular_speed;
            if (speedRotation > 0)
            {
                speedRotation += Random.Range(15f, 17f);
                speedRotation = Mathf.Clamp(speedRotation, 15, 25);
            }
            else
            {
                speedRotation += Random.Range(-17f, -15f);
                speedRotation = Mathf.Clamp(speedRotation, -25, -15);
            }
        }

        SetActive();

    }

    public void Recolocar(float recolocar_position)
    {
        // inter passes 1 after travel_time and Slerp then lands on the target, which ends the snap
        // whatever angle eulerAngles gives back for it.
        float inter = (Time.time - init_mov_time) / travel_time;
        Quaternion result = Quaternion.Euler(new Vector3(transform.rotation.eulerAngles.x, transform.rotation.eulerAngles.y, recolocar_position));
        // Each frame slerps from the already-turned rotation, so the snap moves fastest at its
        // start.
        transform.rotation = Quaternion.Slerp(transform.rotation, result, inter);
        

        if (inter >= 1)
        {
            recolocar = false;
        }
    }

    public void Inicio()
    {
        

    }


}
