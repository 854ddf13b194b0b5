/*
 * Tests the board: the dice throw and how its face is read, the token's lift, step and drop
 * movement, the screen and camera pan each square leads to, which board is used for the screen
 * shape, clamping at the last square and how several tokens share one square. Tests call
 * gc.Tirar_Dado directly to choose the roll, or click the dice mat for a real throw.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Juego;

public class TableroTests {

	/// <summary>
	/// The dice on the 16:9 board, the one used at the default screen size.
	/// </summary>
	const string DADO = "Pantalla Tablero/Tablero169/Contenedor Dado/Dado";

	[Fact]
	public void El_dado_se_tira_una_vez_y_la_ficha_avanza_su_cara () {
		using (Juego juego = new Juego ()) {
			juego.Empezar ("Ana", "Bob");
			Ficha ficha = juego.gc.fichas_jugando [0];
			// The second click on the mat comes during the throw and must not launch the dice
			// again.
			string tirada = juego.Out ("click " + TAPETE, "click " + TAPETE, "wait 6");
			Assert.Single (tirada.Split ('\n'), l => l == "[sound] ST_SFX_DICE_LAUNCH_03B");
			Dado dado = Find<Dado> (DADO);
			Assert.False (dado.activo);
			// The token's square equals the face that WhichIsUp reads once the dice has stopped.
			Assert.Equal (dado.WhichIsUp (), ficha.casilla_actual);
		}
	}

	[Fact]
	public void La_ficha_sube_avanza_casilla_a_casilla_y_baja () {
		using (Juego juego = new Juego ()) {
			juego.Empezar ("Ana", "Bob");
			Ficha ficha = juego.gc.fichas_jugando [0];
			List<Ficha.State> estados = new List<Ficha.State> ();
			List<int> casillas = new List<int> { 0 };
			string sonidos = juego.Out ();
			int bajando = 0;
			juego.gc.Tirar_Dado (3);
			// 120 samples of 0.033 seconds, about four seconds, long enough for a three-square
			// move.
			for (int i = 0; i < 120; i++) {
				// Only changes are recorded, so the list shows the sequence of states without
				// repeats.
				if (estados.LastOrDefault () != ficha.current_state) estados.Add (ficha.current_state);
				if (ficha.current_state == Ficha.State.Bajar) bajando++;
				if (casillas.LastOrDefault () != ficha.casilla_actual) casillas.Add (ficha.casilla_actual);
				// The lifted token grows by at most 1.4 times and never shrinks below its normal
				// size.
				Assert.True (ficha.transform.localScale.x >= 1f && ficha.transform.localScale.x <= 1.4f);
				sonidos += juego.Out ("wait 0.033");
			}
			Assert.Equal (new [] { Ficha.State.Subir, Ficha.State.Mover, Ficha.State.Bajar, Ficha.State.Quieta }, estados);
			Assert.Equal (new [] { 0, 1, 2, 3 }, casillas);
			// The drop takes between 1 and 6 samples, so it is brief but visible.
			Assert.InRange (bajando, 1, 6);
			Assert.Single (sonidos.Split ('\n'), l => l == "[sound] MN_SFX_FICHA_STOP_01");
			Vector3 casilla = juego.gc.tablero.casillas [3].transform.position;
			// The token settles on the square's x and y at z -0.5.
			Assert.True (new Vector3 (casilla.x, casilla.y, -0.5f) == ficha.transform.position);
		}
	}

	[Theory]
	[InlineData (1, GameControler.State.Coger_Carta, GameControler.Categoria.Topic, 1, 0)]
	[InlineData (2, GameControler.State.Coger_Carta, GameControler.Categoria.Challenge, 0, -1)]
	[InlineData (3, GameControler.State.Preguntar, GameControler.Categoria.Question, -1, 0)]
	[InlineData (4, GameControler.State.Countdown, GameControler.Categoria.Reflection, 0, 1)]
	[InlineData (5, GameControler.State.Tirar_Dado, GameControler.Categoria.Otros, 0, 0)]
	[InlineData (26, GameControler.State.Resultados, GameControler.Categoria.Otros, 0, 0)]
	public void Cada_casilla_lleva_a_su_pantalla_en_la_direccion_de_su_categoria (int casilla, GameControler.State estado, GameControler.Categoria categoria, int x, int y) {
		using (Juego juego = new Juego ()) {
			juego.Empezar ("Ana", "Bob");
			Camera_Travel camara = Find<Camera_Travel> ("Main Camera");
			Vector3 antes = camara.transform.position;
			juego.Mover (casilla);
			GameControler gc = juego.gc;
			Assert.Equal (estado, gc.current_state);
			Assert.Equal (categoria, gc.categoria_actual);
			// The expected position is the start plus x screen widths and y screen heights.
			Assert.True (antes + new Vector3 (camara.ancho_pantalla * x, camara.alto_pantalla * y, 0) == camara.transform.position);
			// Only square 5, the choose square, shows the category popup.
			Assert.Equal (casilla == 5, Find<Transform> (POPUPS + "Pop Categorias").gameObject.activeSelf);
			if (categoria != GameControler.Categoria.Otros) {
				string cabecera = juego.Out ("show");
				Ficha ficha = gc.fichas_jugando [0];
				Assert.Contains (POPUPS + "Cabecera Categoria/Categoria_txt: " + categoria, cabecera);
				Assert.Contains (POPUPS + "Cabecera Categoria/Jugador_txt: " + ficha.nombre, cabecera);
				// The header line takes the category's colour by its enum value and the player
				// icon takes the token's colour by its id.
				Assert.Equal ((Color)gc.colors.colores_casillas [(int)categoria], Find<Image> (POPUPS + "Cabecera Categoria/Linea_img").color);
				Assert.Equal ((Color)gc.colors.colores_fichas [ficha.id], Find<Image> (POPUPS + "Cabecera Categoria/Jugador_img").color);
			}
		}
	}

	[Theory]
	[InlineData ("1024", "768", "Tablero43", "Tablero169", "43")]
	[InlineData ("1920", "1080", "Tablero169", "Tablero43", "169")]
	public void El_tablero_en_uso_sigue_la_forma_de_la_pantalla (string ancho, string alto, string usado, string oculto, string tapete) {
		using (Juego juego = new Juego (true, "-screen-width", ancho, "-screen-height", alto)) {
			juego.Empezar ("Ana", "Bob");
			Assert.Same (Find<Tablero> ("Pantalla Tablero/" + usado), juego.gc.tablero);
			Assert.False (Find<Tablero> ("Pantalla Tablero/" + oculto).gameObject.activeSelf);
			Assert.Contains ("[sound] ST_SFX_DICE_LAUNCH_03B", juego.Out ("click Pantalla Tablero/Canvas Pantalla/" + tapete + "/Tapete dado", "wait 6"));
			Assert.Equal (Find<Dado> ("Pantalla Tablero/" + usado + "/Contenedor Dado/Dado").WhichIsUp (), juego.gc.fichas_jugando [0].casilla_actual);
		}
	}

	[Fact]
	public void La_tirada_se_queda_en_la_ultima_casilla () {
		using (Juego juego = new Juego ()) {
			juego.Empezar ("Ana", "Bob");
			Ficha ficha = juego.gc.fichas_jugando [0];
			// From 24 a roll of 5 would reach 29; the token stops on 26 and the game goes to
			// results.
			ficha.casilla_actual = 24;
			juego.Mover (5);
			Assert.Equal (26, ficha.casilla_actual);
			Assert.Equal (GameControler.State.Resultados, juego.gc.current_state);
		}
	}

	[Fact]
	public void Las_fichas_de_una_casilla_se_reparten_por_su_tabla () {
		using (Juego juego = new Juego ()) {
			juego.Empezar ("Ana", "Bob", "Eva");
			Casilla casilla = juego.gc.tablero.casillas [1];
			Ficha[] fichas = juego.gc.fichas_jugando.ToArray ();
			foreach (Ficha ficha in fichas) ficha.casilla_actual = 1;
			// Converts a slot from the layout table, given as a fraction of the square, to world
			// space: (0,0) is the square's lower-left corner and (1,1) its upper-right.
			Vector3 Hueco (int total, int orden, float z) {
				Vector2 hueco = Posiciones_y_Tablas.posiciones_ficha [total] [orden];
				Vector3 p = casilla.transform.position, escala = casilla.transform.localScale;
				return new Vector3 (p.x - escala.x / 2 + hueco.x * escala.x, p.y - escala.y / 2 + hueco.y * escala.y, z);
			}
			// The arriving token gets the z passed in, here -1; tokens already on the square are
			// re-placed at -0.5.
			Assert.True (Hueco (1, 0, -1f) == casilla.Get_Destino (1, fichas [0], -1));
			Assert.True (Hueco (2, 1, -1f) == casilla.Get_Destino (1, fichas [1], -1));
			Assert.True (Hueco (2, 0, -0.5f) == fichas [0].destino);
			Assert.True (Hueco (3, 2, -1f) == casilla.Get_Destino (1, fichas [2], -1));
			Assert.True (Hueco (3, 0, -0.5f) == fichas [0].destino && Hueco (3, 1, -0.5f) == fichas [1].destino);
			casilla.Remove_Ficha (fichas [1]);
			// Removing the middle token repacks the other two into the two-token layout, keeping
			// their order.
			Assert.True (Hueco (2, 0, -0.5f) == fichas [0].destino && Hueco (2, 1, -0.5f) == fichas [2].destino);
		}
	}

	[Fact]
	public void WhichIsUp_lee_la_cara_que_mira_a_la_camara () {
		using (Juego juego = new Juego ()) {
			juego.Run ("wait 0.1");
			Dado dado = Find<Dado> (DADO);
			// Each row holds an x rotation, a y rotation and the face WhichIsUp should read for
			// them.
			int[,] giros = { { 180, 0, 1 }, { 0, 90, 2 }, { 90, 0, 3 }, { -90, 0, 4 }, { 0, -90, 5 }, { 0, 0, 6 } };
			for (int i = 0; i < 6; i++) {
				dado.transform.rotation = Quaternion.Euler (giros [i, 0], giros [i, 1], 0);
				Assert.Equal (giros [i, 2], dado.WhichIsUp ());
			}
		}
	}
}
