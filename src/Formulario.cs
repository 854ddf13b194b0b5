using UnityEngine;
using UnityEngine.UI;
/// <summary>
/// Empty component; it only marks an object in the scene.
/// </summary>
public class Formulario : MonoBehaviour {

	// Use this for initialization
	void Awake () {	
	}
}
