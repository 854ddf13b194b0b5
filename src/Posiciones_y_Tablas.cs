/*
 * Holds three static lookup tables of normalized 2D positions. Each table is an array of nine
 * lists where the list at index n holds exactly n points for n pieces, and index 0 is left empty.
 * Coordinates lie inside a unit square, mostly on a grid whose columns and rows sit at about
 * 0.166, 0.5 and 0.833, with extra points at 0.25/0.75 and 0.33/0.66. Awake fills all three
 * tables, so any reader must run after this component's Awake or it sees null arrays. The fields
 * are static, so every instance shares them and each Awake replaces them with fresh lists.
 */
using System.Collections.Generic;
using UnityEngine;

public class Posiciones_y_Tablas : MonoBehaviour {


	/// <summary>
	/// Centered layouts, where each count has its own arrangement, so list n is not a prefix of
	/// list n+1: two pieces stack at x 0.5, while three switch to one on top and two below.
	/// </summary>
	public static List<Vector2 >[] posiciones_ficha;
	/// <summary>
	/// Fill order: top row right to left, then the middle row right to left, then the bottom row
	/// right to left. Every list n is the first n entries of list 8, so adding one piece never
	/// moves the others.
	/// </summary>
	public static List<Vector2 >[] posiciones_ficha_start;
	/// <summary>
	/// Mirror of the start table across the middle row: the bottom row fills first right to left,
	/// then the middle row, then the top row. List n is again the first n entries of list 8.
	/// </summary>
	public static List<Vector2 >[] posiciones_ficha_end;


	private void Awake () {

		// Nine slots so a piece count from 0 through 8 can be used directly as the index; a count
		// above 8 is out of range.
		posiciones_ficha = new List<Vector2>[9];


		// An empty, non-null list for zero pieces lets callers iterate without a null check.
		posiciones_ficha[0] = new List<Vector2>() { };
		posiciones_ficha[1] = new List<Vector2>() { };
		posiciones_ficha[1].AddRange (new Vector2[1] { new Vector2 (.5f, .5f) });
		posiciones_ficha[2] = new List<Vector2>() { };
		posiciones_ficha[2].AddRange (new Vector2[2] { new Vector2 (.5f, .75f), new Vector2 (.5f, .25f) });
		posiciones_ficha[3] = new List<Vector2>() { };
		posiciones_ficha[3].AddRange (new Vector2[3] { new Vector2 (.5f, .75f), new Vector2 (.25f, .25f), new Vector2 (.75f, .25f) });
		posiciones_ficha[4] = new List<Vector2>() { };
		posiciones_ficha[4].AddRange (new Vector2[4] { new Vector2 (.25f, .75f), new Vector2 (.75f, .75f), new Vector2 (.25f, .25f), new Vector2 (.75f, .25f) });
		posiciones_ficha[5] = new List<Vector2>() { };
		// Five points: the four corners of the three-by-three grid plus the center; the first
		// point is the top-left one, (0.166, 0.833).
		posiciones_ficha[5].AddRange (new Vector2[5] { new Vector2 (.166f, .833f), new Vector2 (.833f, .833f), new Vector2 (.5f, .5f), new Vector2 (.166f, .166f), new Vector2 (.833f, .166f) });
		posiciones_ficha[6] = new List<Vector2>() { };
		posiciones_ficha[6].AddRange (new Vector2[6] { new Vector2 (.166f, .833f), new Vector2 (.5f, .833f), new Vector2 (.833f, .833f), new Vector2 (.166f, .166f), new Vector2 (.5f, .166f), new Vector2 (.833f, .166f) });
		posiciones_ficha[7] = new List<Vector2>() { };
		posiciones_ficha[7].AddRange (new Vector2[7] { new Vector2 (.166f, .833f), new Vector2 (.5f, .833f), new Vector2 (.833f, .833f), new Vector2 (.5f, .5f), new Vector2 (.166f, .166f), new Vector2 (.5f, .166f), new Vector2 (.833f, .166f) });
		posiciones_ficha[8] = new List<Vector2>() { };
		// Eight points: three on top, two in the middle at x 0.33 and 0.66, and three on the
		// bottom.
		posiciones_ficha[8].AddRange (new Vector2[8] { new Vector2 (.166f, .833f), new Vector2 (.5f, .833f), new Vector2 (.833f, .833f), new Vector2 (.33f, .5f), new Vector2 (.66f, .5f), new Vector2 (.166f, .166f), new Vector2 (.5f, .166f), new Vector2 (.833f, .166f) });

		posiciones_ficha_start = new List<Vector2>[9];

		posiciones_ficha_start[0] = new List<Vector2>() { };
		posiciones_ficha_start[1] = new List<Vector2>() { };
		posiciones_ficha_start[1].AddRange (new Vector2[1] { new Vector2 (.833f, .833f) });
		posiciones_ficha_start[2] = new List<Vector2>() { };
		posiciones_ficha_start[2].AddRange (new Vector2[2] { new Vector2 (.833f, .833f), new Vector2 (.5f, .833f) });
		posiciones_ficha_start[3] = new List<Vector2>() { };
		posiciones_ficha_start[3].AddRange (new Vector2[3] { new Vector2 (.833f, .833f), new Vector2 (.5f, .833f), new Vector2 (.166f, .833f) });
		posiciones_ficha_start[4] = new List<Vector2>() { };
		posiciones_ficha_start[4].AddRange (new Vector2[4] { new Vector2 (.833f, .833f), new Vector2 (.5f, .833f), new Vector2 (.166f, .833f), new Vector2 (.66f, .5f) });
		posiciones_ficha_start[5] = new List<Vector2>() { };
		posiciones_ficha_start[5].AddRange (new Vector2[5] { new Vector2 (.833f, .833f), new Vector2 (.5f, .833f), new Vector2 (.166f, .833f), new Vector2 (.66f, .5f), new Vector2 (.33f, .5f) });
		posiciones_ficha_start[6] = new List<Vector2>() { };
		posiciones_ficha_start[6].AddRange (new Vector2[6] { new Vector2 (.833f, .833f), new Vector2 (.5f, .833f), new Vector2 (.166f, .833f), new Vector2 (.66f, .5f), new Vector2 (.33f, .5f), new Vector2 (.833f, .166f) });
		posiciones_ficha_start[7] = new List<Vector2>() { };
		posiciones_ficha_start[7].AddRange (new Vector2[7] { new Vector2 (.833f, .833f), new Vector2 (.5f, .833f), new Vector2 (.166f, .833f), new Vector2 (.66f, .5f), new Vector2 (.33f, .5f), new Vector2 (.833f, .166f), new Vector2 (.5f, .166f) });
		posiciones_ficha_start[8] = new List<Vector2>() { };
		posiciones_ficha_start[8].AddRange (new Vector2[8] { new Vector2 (.833f, .833f), new Vector2 (.5f, .833f), new Vector2 (.166f, .833f), new Vector2 (.66f, .5f), new Vector2 (.33f, .5f), new Vector2 (.833f, .166f), new Vector2 (.5f, .166f), new Vector2 (.166f, .166f) });

		posiciones_ficha_end = new List<Vector2>[9];


		posiciones_ficha_end[0] = new List<Vector2>() { };
		posiciones_ficha_end[1] = new List<Vector2>() { };
		posiciones_ficha_end[1].AddRange (new Vector2[1] { new Vector2 (.833f, .166f) });
		posiciones_ficha_end[2] = new List<Vector2>() { };
		posiciones_ficha_end[2].AddRange (new Vector2[2] { new Vector2 (.833f, .166f), new Vector2 (.5f, .166f) });
		posiciones_ficha_end[3] = new List<Vector2>() { };
		posiciones_ficha_end[3].AddRange (new Vector2[3] { new Vector2 (.833f, .166f), new Vector2 (.5f, .166f), new Vector2 (.166f, .166f) });
		posiciones_ficha_end[4] = new List<Vector2>() { };
		posiciones_ficha_end[4].AddRange (new Vector2[4] { new Vector2 (.833f, .166f), new Vector2 (.5f, .166f), new Vector2 (.166f, .166f), new Vector2 (.66f, .5f) });
		posiciones_ficha_end[5] = new List<Vector2>() { };
		posiciones_ficha_end[5].AddRange (new Vector2[5] { new Vector2 (.833f, .166f), new Vector2 (.5f, .166f), new Vector2 (.166f, .166f), new Vector2 (.66f, .5f), new Vector2 (.33f, .5f) });
		posiciones_ficha_end[6] = new List<Vector2>() { };
		posiciones_ficha_end[6].AddRange (new Vector2[6] { new Vector2 (.833f, .166f), new Vector2 (.5f, .166f), new Vector2 (.166f, .166f), new Vector2 (.66f, .5f), new Vector2 (.33f, .5f), new Vector2 (.833f, .833f) });
		posiciones_ficha_end[7] = new List<Vector2>() { };
		posiciones_ficha_end[7].AddRange (new Vector2[7] { new Vector2 (.833f, .166f), new Vector2 (.5f, .166f), new Vector2 (.166f, .166f), new Vector2 (.66f, .5f), new Vector2 (.33f, .5f), new Vector2 (.833f, .833f), new Vector2 (.5f, .833f) });
		posiciones_ficha_end[8] = new List<Vector2>() { };
		posiciones_ficha_end[8].AddRange (new Vector2[8] { new Vector2 (.833f, .166f), new Vector2 (.5f, .166f), new Vector2 (.166f, .166f), new Vector2 (.66f, .5f), new Vector2 (.33f, .5f), new Vector2 (.833f, .833f), new Vector2 (.5f, .833f), new Vector2 (.166f, .833f) });



	}


}
