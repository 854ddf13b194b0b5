/*
 * Leaves the splash scene by loading build scene index 1 from Update.
 */
using UnityEngine;

public class Wait_Splash : MonoBehaviour {

	void Update () {
		Application.LoadLevel (1);
	}
}
