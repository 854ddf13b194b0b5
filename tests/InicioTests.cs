/*
 * Checks start-up behaviour (intro, then main menu, with escape quitting only from the menu) plus
 * two shared helpers: text lookup from the language file and the score formula.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class InicioTests {

	[Fact]
	public void El_menu_aparece_tras_la_intro_y_escape_sale () {
		using (Juego juego = new Juego ()) {
			string intro = juego.Out ("wait 3", "show");
			Assert.Contains ("Animation_Parent/Createdby: Created by the studio team", intro);
			Assert.DoesNotContain ("Boton Play/Text", intro);
			string menu = juego.Out ("wait 12", "show");
			Assert.Contains ("Main Menu/Canvas Pantalla/Boton Rules/Text: Rules", menu);
			Assert.Contains ("Main Menu/Canvas Pantalla/Boton Play/Text: Play", menu);
			Assert.Contains ("Main Menu/Canvas Pantalla/Boton About/Text: About", menu);
			Assert.Equal (GameControler.State.Main_Menu, juego.gc.current_state);
			// The three logo sounds must appear in this order; (.|\n)* lets the match run across
			// output lines.
			Assert.Matches ("ST_LOGO_BUBBLE_03(.|\n)*ST_SFX_LOGO_APPLAUSES_01(.|\n)*ST_SFX_SWITCH_LIGHTS_03", juego.Salida);
			Assert.False (Player.salir);
			// In the main menu escape prints [quit] and sets Player.salir; the next test shows it
			// does nothing on another screen.
			Assert.Contains ("[quit]", juego.Out ("key escape"));
			Assert.True (Player.salir);
		}
	}

	[Fact]
	public void Escape_fuera_del_menu_no_sale () {
		using (Juego juego = new Juego ()) {
			juego.Partida ();
			Assert.DoesNotContain ("[quit]", juego.Out ("key escape"));
		}
	}

	[Fact]
	public void Los_textos_vienen_del_fichero_y_una_clave_que_falta_se_devuelve () {
		TextManager.LoadLanguage ("Rhetoric_EN");
		Assert.Equal ("[P1]'s turn", TextManager.GetText ("Turn"));
		Assert.Equal ("<size=72><color=#>OBJECTIVE</color></size>", TextManager.GetText ("Objective_title"));
		// A key missing from the file comes back unchanged rather than empty.
		Assert.Equal ("no_such_key", TextManager.GetText ("no_such_key"));
	}

	[Fact]
	public void La_puntuacion_es_la_media_por_20_y_se_guarda_sin_votos () {
		using (Juego juego = new Juego ()) {
			juego.Run ("wait 0.1");
			Ficha ficha = juego.gc.fichas_prefab [0];
			ficha.puntuaciones = new List<int> { 3, 4 };
			// Votes 3 and 4 average 3.5, and 3.5 × 20 gives 70.
			Assert.Equal (70, ficha.Calcular_Puntuacion ());
			ficha.puntuaciones.Clear ();
			// After the votes are cleared the earlier 70 is still returned, so an empty list keeps
			// the last score instead of giving zero.
			Assert.Equal (70, ficha.Calcular_Puntuacion ());
		}
	}
}
