/*
 * Throws a physics die and reports the face that is showing. Tirar_Dado, reached directly or
 * through the tirar flag in Update, pushes and spins the rigidbody; Update then waits for zero
 * velocity, and Get_Result re-checks after 0.05 s before reading the face with WhichIsUp. If the
 * die is tilted, the suelo rigidbody is pushed a short way to knock it flat, and the face is read
 * again when suelo arrives. Both paths end in gc.Tirar_Dado, and Set_Activo(false) blocks new
 * throws until Reset or Set_Activo(true).
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class Dado : MonoBehaviour
{
    public bool activo;
    public GameControler gc;

    private Rigidbody rb;
    public Vector3 fuerza;
    private Transform caja;
    private bool girando;
    public bool tirar;
    private float maxZ;
    private int tirada;
    public Rigidbody suelo;
    private bool mover_suelo;
    private Vector3 origen_suelo;
    private Vector3 destino_suelo;

    private void Awake()
    {
        // Coger y guardar componentes
        gc = GameObject.Find("GameControler").GetComponent<GameControler>();
        rb = GetComponent<Rigidbody>();
        caja = transform.parent.transform.Find("Collider_Dado").GetComponent<Transform>();

        // Inicializar variables
        Physics.gravity = new Vector3(0, 0, 9.8f);
        girando = false;
        mover_suelo = false;
        tirar = false;
        activo = true;
    }

    void Update()
    {
        if (tirar)
        {
            tirar = false;
            Tirar_Dado();
        }
        if (girando)
        {
            if (rb.velocity.magnitude == 0)
            {
                StartCoroutine(Get_Result());
                girando = false;
            }
        }

        if (mover_suelo)
        {
            if ((suelo.transform.localPosition - destino_suelo).magnitude < 0.01)
            {
                mover_suelo = false;
                gc.Tirar_Dado(WhichIsUp());
            }
            else
            {
                suelo.AddForce((destino_suelo - origen_suelo) * 7500f);
            }
        }
    }

    public void Reset()
    {
        girando = false;
        mover_suelo = false;
        tirar = false;
        activo = true;
    }

    public void Set_Activo(bool activo)
    {
        this.activo = activo;
        if (!activo)
        {
            gc.Sonidos.Play("ST_SFX_DICE_LAUNCH_03B");
        }
    }

    public void Tirar_Dado() 
    {
        if (activo)
        {
            // Resets suelo so that a later nudge starts from its local origin.
            suelo.transform.localPosition = Vector3.zero;

            girando = true;

            Vector3 direccion_control = (caja.position - transform.position) * 70f;
            // Turns the aim by 35 to 44 degrees either way around the z axis; the integer
            // Random.Range excludes its upper bound.
            direccion_control = Quaternion.AngleAxis(Random.Range(0, 2) == 0 ? -Random.Range(35, 45) : Random.Range(35, 45), Vector3.back) * direccion_control;
            direccion_control.z = -50;
            print("Tirar " + direccion_control);
            rb.AddForce(direccion_control);
            rb.AddTorque(new Vector3(100f, 100f, 100f));

            Set_Activo(false);

        }


    }

    IEnumerator Get_Result()
    {
        yield return new WaitForSeconds(0.05f);
        // If the die is still moving after the pause, girando is set again so Update keeps
        // waiting.
        if (rb.velocity.magnitude == 0)
        {
            tirada = WhichIsUp();
            // maxZ is the largest z component found by WhichIsUp and is 1 when a face points
            // straight up; a value such as 0.9 means the die is tilted and triggers the nudge.
            if (maxZ < 0.98)
            {

                origen_suelo = suelo.transform.localPosition; 
                destino_suelo = (origen_suelo - transform.localPosition) / (origen_suelo - transform.localPosition).magnitude * 0.15f;
                destino_suelo.z = 0;
                print(destino_suelo);
                mover_suelo = true;
            }
            else
            {
                gc.Tirar_Dado(tirada);
            }
           
        }
        else
        {
            girando = true;
        }
    }

    public int WhichIsUp()
    {
        // Opposite faces sum to 7: an axis pointing toward -z gives i + 1 and its reverse gives 6
        // - i, so forward maps to 1/6, right to 2/5 and down to 3/4. A die whose local down points
        // along -z yields 3.
        Vector3[] dir = { Vector3.forward, Vector3.right, Vector3.down };
        maxZ = float.NegativeInfinity;

        int res = -1;

        for (int i = 0; i < 3; i++)
        {
            Vector3 v3 = transform.TransformDirection(dir[i]);
            if (-v3.z > maxZ)
            {
                res = i + 1;
                maxZ = -v3.z;
            }
            if (v3.z > maxZ)
            {
                res = 6 - i;
                maxZ = v3.z;
            }
        }

        print("Max " + maxZ + " res " + res);
        return res;
    }
}
