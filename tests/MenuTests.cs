/*
 * Covers the main menu's Rules and About screens and the larger-text layout used on small screens.
 * Each menu test waits 10 seconds so the intro has ended before the menu buttons are clicked.
 * Rules opens the instructions at the Objective section with time paused, and About prints one
 * [url] line per link.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests {

	/// <summary>
	/// Scrolling content of the instructions screen; its position shows which section is on view.
	/// </summary>
	const string CONTENIDO = "Instrucciones/Canvas Pantalla/Scroll View/Viewport/Content/";
	/// <summary>
	/// Link buttons on the About screen, numbered from 1 to 5.
	/// </summary>
	const string LINKS = "About/Canvas Pantalla/Scroll View/Viewport/Content/Links/";

	[Fact]
	public void Rules_muestra_las_reglas_en_la_seccion_objective_y_vuelve () {
		using (Juego juego = new Juego ()) {
			// Opening Rules pauses time (timeScale 0); the Back button later restores it to 1.
			string reglas = juego.Out ("wait 10", "click Main Menu/Canvas Pantalla/Boton Rules", "wait 2", "show");
			Assert.Equal (GameControler.State.Instrucciones, juego.gc.current_state);
			Assert.Equal (0f, Time.timeScale);
			Assert.Contains ("Cabecera Instrucciones/Title_txt: Rules", reglas);
			Assert.Contains ("Objective/Title: <size=72><color=#FFB703>OBJECTIVE</color></size>", reglas);
			Assert.Contains ("Competitive Play/Text: <size=48>In a competitive game", reglas);
			// Section header colours come from the game's colour set, so changing a palette entry
			// changes the rules screen too.
			Assert.Equal ((Color)juego.gc.colors.question, Juego.Find<Image> (CONTENIDO + "Cabecera Spaces Question/Celda").color);
			Assert.Equal ((Color)juego.gc.colors.reflection, Juego.Find<Image> (CONTENIDO + "Cabecera Spaces Reflection/Help").color);
			// Objective at y -350 and 700 high: 350 - 280 - 350.
			Assert.Equal (-280f, Juego.Find<Transform> (CONTENIDO.TrimEnd ('/')).localPosition.y);
			string menu = juego.Out ("click Instrucciones/Canvas Pantalla/Cabecera Instrucciones/Back_Button", "wait 2", "show");
			Assert.Equal (GameControler.State.Main_Menu, juego.gc.current_state);
			Assert.Equal (1f, Time.timeScale);
			Assert.Contains ("Boton Rules/Text: Rules", menu);
		}
	}

	[Fact]
	public void About_muestra_sus_textos_y_abre_cada_enlace () {
		using (Juego juego = new Juego ()) {
			string about = juego.Out ("wait 10", "click Main Menu/Canvas Pantalla/Boton About", "wait 2", "show");
			Assert.Equal (GameControler.State.About, juego.gc.current_state);
			Assert.Contains ("Cabecera About/Title_txt: About", about);
			Assert.Contains ("Links/Link (5)/Text: <size=55><color=#FFB703>Send us your feedback</color></size>", about);
			// Each click prints one [url] line, so the trimmed output split on newlines yields one
			// entry per link in click order.
			string enlaces = juego.Out ("click " + LINKS + "Link (1)", "click " + LINKS + "Link (2)", "click " + LINKS + "Link (3)", "click " + LINKS + "Link (4)", "click " + LINKS + "Link (5)");
			Assert.Equal (new [] {
				"[url] http://www.speaker-one.example/",
				"[url] http://www.speaking-blog.example/",
				"[url] http://studio.example/",
				"[url] http://www.boardgame.example/",
				// Spaces as %20, not +, and each [r] a line break.
				"[url] mailto:contact@boardgame.example?subject=Feedback%20on%20the%20game&body=Hello%2C%0D%0A%0D%0AI%20would%20like%20to%20share%20this%20feedback%20about%20the%20game%3A%0D%0A"
			}, enlaces.Trim ().Split ('\n'));
			juego.Run ("click About/Canvas Pantalla/Cabecera About/Back_Button", "wait 2");
			Assert.Equal (GameControler.State.Main_Menu, juego.gc.current_state);
		}
	}

	[Fact]
	public void Bajo_7_pulgadas_los_textos_son_mayores () {
		// 560x315 at 96 dpi is 6.7 inches.
		using (Juego juego = new Juego (true, "-screen-width", "560", "-screen-height", "315")) {
			// Half a second is enough: the texts are already resized at start-up, before the menu
			// appears.
			juego.Run ("wait 0.5");
			// Below 7 inches sizes grow by 4/3: titles 72 to 96, body text 48 to 64, and link text
			// 55 to 73 once rounded.
			Assert.Equal ("<size=96><color=#FFB703>OBJECTIVE</color></size>", Juego.Find<Text> (CONTENIDO + "Objective/Title").text);
			Assert.StartsWith ("<size=64>", Juego.Find<Text> (CONTENIDO + "Objective/Text").text);
			Assert.StartsWith ("<size=73>", Juego.Find<Text> (LINKS + "Link (1)/Text").text);
			// The scroll view is also widened, to 3180 units.
			Assert.Equal (3180f, Juego.Find<RectTransform> ("Instrucciones/Canvas Pantalla/Scroll View").sizeDelta.x);
		}
	}
}
