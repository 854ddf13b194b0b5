/*
 * Plain palette holder: colours are set as individual fields, and Init_Colors copies them into two
 * indexed arrays, eight piece colours and five square colours, which callers read by index; both
 * arrays stay null until Init_Colors runs.
 */
using UnityEngine;

public class Colors  {

    public Color32 ficha_0;
    public Color32 ficha_1;
    public Color32 ficha_2;
    public Color32 ficha_3;
    public Color32 ficha_4;
    public Color32 ficha_5;
    public Color32 ficha_6;
    public Color32 ficha_7;
    public Color32 start;
    public Color32 topic;
    public Color32 challenge;
    public Color32 question;
    public Color32 reflection;
    public Color32[] colores_fichas;
    public Color32[] colores_casillas;

    public void Init_Colors()
    {
        colores_fichas = new Color32[8];
        colores_fichas[0] = ficha_0;
        colores_fichas[1] = ficha_1;
        colores_fichas[2] = ficha_2;
        colores_fichas[3] = ficha_3;
        colores_fichas[4] = ficha_4;
        colores_fichas[5] = ficha_5;
        colores_fichas[6] = ficha_6;
        colores_fichas[7] = ficha_7;

        // Countdown indexes this array with (int)gc.categoria_actual, so this order decides which
        // colour each category value gets.
        colores_casillas = new Color32[5];
        colores_casillas[0] = topic;
        colores_casillas[1] = challenge;
        colores_casillas[2] = question;
        colores_casillas[3] = reflection;
        colores_casillas[4] = start;

    }
}
