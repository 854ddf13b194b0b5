using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the die shown on screen; the child object must be named "Dado" and carry a Dado component,
/// or Awake throws.
/// </summary>
public class Contenedor_Dado : MonoBehaviour {

	public Dado dado;

	// Use this for initialization
	void Awake () {
		dado = transform.Find("Dado").GetComponent<Dado>();
	}

	void Start () {	
	}
	
	// Update is called once per frame
	void Update () {
	}
}
