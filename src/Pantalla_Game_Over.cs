/*
 * Game-over screen whose ready button is always enabled and, when clicked, returns the game to the
 * dice-rolling state.
 */
using UnityEngine;
using UnityEngine.UI;

public class Pantalla_Game_Over : Pantalla {
    // Use this for initialization
    void Start() {
        base.Start();
    }

    void Awake() {
        base.Awake();
    }

    public override void Config_Pantalla() {
        boton_ready.Set_Image(true);
    }

    public override void Real_Click_Boton_Ready() {
        gc.Transition_States(GameControler.State.Tirar_Dado, true);
    }
}
