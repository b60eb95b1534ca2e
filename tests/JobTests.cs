// One test for each thing the game does, through the levels that the program builds.
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// The tests share one engine state, so each begins with Start or Engine.Reset, and the assembly
/// setting in Play stops them running in parallel, which would mix that state.
/// </summary>
public class JobTests
{
	[Fact]
	public void SplashShowsOnceAndGoesAfterThreeSeconds()
	{
		Start();
		// Leaving the menu and coming back must not build the splash again: Assert.Single counts
		// every object named _SplashLogo in the scene.
		Tap("Creditos");
		Tap("Regresar");
		Assert.Single(Engine.Scene(), go => go.name == "_SplashLogo");
		// The 2.9 s and 0.1 s waits straddle the three-second mark: at 2.9 s the black background
		// is still there, and at 3.0 s it and the logo are both gone.
		Engine.Wait(2.9f);
		Assert.NotNull(Find("_FondoNegro"));
		Engine.Wait(0.1f);
		Assert.Null(Find("_FondoNegro"));
		Assert.Null(Find("_SplashLogo"));
	}

	[Fact]
	public void MenuButtonsOpenTheirLevels()
	{
		Start();
		(string button, int level)[] taps = { ("Jugar", 1), ("Home", 0), ("Instrucciones", 2), ("Regresar", 0), ("Creditos", 3), ("Regresar", 0) };
		// Each pair is a button and the level index expected right after tapping it.
		foreach ((string button, int level) in taps)
		{
			Tap(button);
			Assert.Equal(level, Application.loadedLevel);
		}
		// This tap goes to a fixed point, not a named object; 0.1 s later the game must be back at
		// level 0 with Jugar present.
		Engine.Tap(new Vector3(-2.5f, 1.5f, 0));
		Engine.Wait(0.1f);
		Assert.Equal(0, Application.loadedLevel);
		Assert.NotNull(Find("Jugar"));
	}

	[Fact]
	public void LanguageIsStoredAndSwapsThePictures()
	{
		Start();
		// With no language chosen yet, the stored value reads ENG and the menu sprites carry the
		// _ENG suffix.
		Assert.Equal("ENG", PlayerPrefs.GetString("_gameLanguage"));
		Assert.Equal("btnJugar_ENG", Sprite("Jugar"));
		Tap("Lang_ESP");
		Assert.Equal("ESP", PlayerPrefs.GetString("_gameLanguage"));
		Assert.Equal(new[] { "btnJugar_ESP", "btnInstrucciones_ESP", "btnCreditos_ESP" }, new[] { Sprite("Jugar"), Sprite("Instrucciones"), Sprite("Creditos") });
		// After leaving the menu and returning, the Spanish picture must still show.
		Tap("Creditos");
		Tap("Regresar");
		Assert.Equal("btnCreditos_ESP", Sprite("Creditos"));
		Tap("Lang_ENG");
		Assert.Equal("ENG", PlayerPrefs.GetString("_gameLanguage"));
		Assert.Equal("btnCreditos_ENG", Sprite("Creditos"));
	}

	[Fact]
	public void InstructionsShowEachStepThenPlay()
	{
		Start();
		Tap("Instrucciones");
		// Only one Paso_ object exists at a time, and each IntroSigImagen tap replaces it; the tap
		// after Paso_3 opens level 1.
		Assert.Equal(new[] { "Paso_1" }, Engine.Scene().Where(go => go.name.StartsWith("Paso_")).Select(go => go.name));
		Tap("IntroSigImagen");
		Assert.Equal(new[] { "Paso_2" }, Engine.Scene().Where(go => go.name.StartsWith("Paso_")).Select(go => go.name));
		Tap("IntroSigImagen");
		Assert.NotNull(Find("Paso_3"));
		Tap("IntroSigImagen");
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void LevelSelectorShowsUnlockedLevelsStarsAndPages()
	{
		Start();
		// The stars string holds one entry per level, 15 in all: a digit is the stars won (0 for a
		// level opened but not yet won) and a dash a locked level. Here level 1 has 3 stars and
		// level 2 has 1.
		PlayerPrefs.SetString("_levelStars", "3,1,-,-,-,-,-,-,-,-,-,-,-,-,-");
		Tap("Jugar");
		Assert.Equal(15, Engine.Scene().Count(go => go.name.StartsWith("Level_")));
		Assert.Equal(new[] { "btnNivel", "btnNivel", "btnBloqueado" }, new[] { Sprite("Level_1"), Sprite("Level_2"), Sprite("Level_3") });
		Transform one = Find("Level_1").transform, two = Find("Level_2").transform;
		// Children 0 to 2 of a level button are its three stars; level 2, with one star, shows its
		// second star empty.
		Assert.All(new[] { 0, 1, 2 }, s => Assert.Equal("estrellaGanada", one.GetChild(s).GetComponent<SpriteRenderer>().sprite.name));
		Assert.Equal("estrellaVacia", two.GetChild(1).GetComponent<SpriteRenderer>().sprite.name);
		// Text joins the digit sprite names, so "12" means two sprites, "1" and "2".
		Assert.Equal("12", Text(Find("lvl_12").GetComponent<GuiNumbersManager>()));

		// Tapping the locked Level_3 keeps the selector open.
		Tap("Level_3");
		Assert.Equal(1, Application.loadedLevel);
		// The page swaps at once, but the marker moves and must reach the Pag_2 button's x within
		// 0.5 s, to three decimals.
		Tap("Pag_2");
		Assert.Null(Find("_Pag_1"));
		Assert.NotNull(Find("_Pag_2"));
		Engine.Wait(0.5f);
		Assert.Equal(Find("Pag_2").transform.position.x, Find("_MarcaPagina").transform.position.x, 3);
		Tap("Pag_1");
		// Picking a level stores its number and opens level 4, the play level that OpenLevel also
		// reaches.
		Tap("Level_2");
		Assert.Equal(2, PlayerPrefs.GetInt("_levelSelected"));
		Assert.Equal(4, Application.loadedLevel);
	}

	[Fact]
	public void PlayScoresMatchesRestartsTheRowOnAMissAndEnds()
	{
		Start();
		GameManager game = OpenLevel(5);
		Transform rows = game.transform.GetChild(0);
		// Level 5 builds two rows (see RuleTests), and each row holds as many children as the
		// generator gave it.
		Assert.Equal(2, rows.childCount);
		Assert.Equal(game.GetComponent<LevelGeneratorManager>()._figurasPorDeep[1], rows.GetChild(1).childCount);
		// Figures are the children of the manager's second child, and there must be enough of them
		// for the whole level.
		Assert.True(Figures(game).Length >= game._totalFiguras);

		// A matching tap moves the row index to 1 and shows 10 points; a wrong one sends it back
		// to 0 and shows _Incorrect_0.
		TapFigure(game);
		Assert.Equal(1, game._actualFigFromDeep);
		Assert.Equal("10", Text(game._GUI_Points));
		TapFigure(game, matching: false);
		Assert.Equal(0, game._actualFigFromDeep);
		Assert.NotNull(Find("_Incorrect_0"));
		int[] needed = game._figsFromDeep;
		// After the miss, every type still needed must have at least as many figures on screen as
		// the row asks for, counting repeats.
		Assert.All(needed, t => Assert.True(Figures(game).Count(f => f.alienType == t) >= needed.Count(n => n == t)));

		// Finishing level 5 saves 3 stars at index 4 and opens index 5 with 0.
		PlayToTheEnd(game);
		Assert.Equal(1, game._actualDeep);
		Assert.StartsWith("-,-,-,-,3,0,", PlayerPrefs.GetString("_levelStars"));
	}

	[Fact]
	public void TimeRunsDownTakesStarsAndEndsTheGame()
	{
		Start();
		GameManager game = OpenLevel(1);
		Assert.All(game._GUI_Timmer._numObjs, digit => Assert.Equal(0.8f, digit.transform.localScale.y));
		// Level 1 lasts 20 s. After 5.5 s the clock reads 00:15, and the bar's y scale is 0.75,
		// the same share as 15 of 20.
		Engine.Wait(5.5f);
		Assert.Equal("00:15", Text(game._GUI_Timmer));
		Assert.Equal(0.75f, Find("_SpriteProgressBar").transform.localScale.y, 3);
		Engine.Wait(4);
		Assert.Null(Find("_Estrella_3"));
		Assert.NotNull(Find("_Estrella_2"));
		// At 24 s the time is out: the clock reads 00:00, the end panel is at y 0.7, no stars are
		// shown, and level 1 is saved with 0 while the selection stays 1.
		Engine.Wait(14.5f);
		Assert.Equal("00:00", Text(game._GUI_Timmer));
		Assert.Equal(0.7f, Find("_PanelEndGame").transform.position.y, 3);
		Assert.Null(Find("_Estrellas"));
		Assert.StartsWith("0,-,", PlayerPrefs.GetString("_levelStars"));
		Assert.Equal(1, PlayerPrefs.GetInt("_levelSelected"));
	}

	[Fact]
	public void EndPanelShowsResultsSavesStarsAndOpensLevels()
	{
		Start();
		GameManager game = OpenLevel(1);
		PlayToTheEnd(game);
		Engine.Wait(2.5f);
		Assert.Equal(0.7f, Find("_PanelEndGame").transform.position.y, 3);
		// Three stars give a title ending _2; RuleTests shows _0 for one star and _1 for two.
		Assert.Equal("titulo_ENG_2", Sprite("_Titulo"));
		Assert.Equal(3, Find("_Estrellas").transform.childCount);
		Assert.All(new[] { 0, 1, 2 }, s => Assert.True(Find("_Estrellas").transform.GetChild(s).gameObject.activeSelf));
		// Level 1 has one row, so the points are 10 for each figure in it.
		Assert.Equal((game._figsFromDeep.Length * 10).ToString(), Text(Find("_Puntos").GetComponent<GuiNumbersManager>()));
		Assert.StartsWith("3,0,-,", PlayerPrefs.GetString("_levelStars"));

		Tap("Reintentar");
		Assert.Equal(4, Application.loadedLevel);
		// The language is changed straight in PlayerPrefs, and the next end panel uses it for its
		// sprites.
		PlayerPrefs.SetString("_gameLanguage", "ESP");
		PlayToTheEnd(Find("_GameManager").GetComponent<GameManager>());
		Engine.Wait(2.5f);
		Assert.Equal("totalScore_ESP", Sprite("_TotalScore"));
		Assert.Equal("titulo_ESP_2", Sprite("_Titulo"));
		// After the second win, Siguiente opens the selector, and Level_3 shows as open.
		Tap("Siguiente");
		Assert.Equal(1, Application.loadedLevel);
		Assert.Equal("btnNivel", Sprite("Level_3"));
	}

	[Fact]
	public void OneSoundManagerPlaysEveryClipOfAName()
	{
		Start();
		SoundManager sounds = Find("_SoundManager").GetComponent<SoundManager>();
		Tap("Jugar");
		Tap("Home");
		Assert.Single(Engine.Scene(), go => go.name == "_SoundManager");
		// After a trip to the selector and back, one _SoundManager remains, and it is the same
		// component.
		Assert.Same(sounds, Find("_SoundManager").GetComponent<SoundManager>());

		// A second clip with an existing name is added, so one playSound call writes two lines,
		// while an unknown name writes none.
		sounds._gameSounds = sounds._gameSounds.Append(new SoundObject { _IDName = "_failSound", _audio = new AudioClip("_failSound") }).ToArray();
		// Console output is captured and then restored in finally, so a failing call does not
		// leave it redirected for later tests.
		TextWriter console = Console.Out;
		StringWriter played = new StringWriter();
		Console.SetOut(played);
		try
		{
			sounds.playSound("_failSound");
			sounds.playSound("_noSuchSound");
		}
		finally { Console.SetOut(console); }
		Assert.Equal("sound: _failSound\nsound: _failSound\n", played.ToString().Replace("\r", ""));
	}

	[Fact]
	public void CameraKeepsTheVisibleWidth()
	{
		Start();
		Camera camera = Camera.main;
		// For 1024x768 the orthographic size is 2.4: 2 × 2.4 × 1024 / 768 = 6.4 units, which is
		// 640 at 100 per unit.
		Screen.width = 1024;
		Screen.height = 768;
		Engine.Frame();
		Assert.Equal(2.4f, camera.orthographicSize, 3);
		Assert.Equal(640f, 2 * camera.orthographicSize * Screen.width / Screen.height * 100, 1);
	}

	[Fact]
	public void AnimationsMoveLoopAndRock()
	{
		Start();
		// Tweens run on frame time and move linearly, so the whole-second waits land on exact
		// points: Jugar is at 0.3 after 1 s and at 0.2 after 2 s.
		Engine.Wait(1);
		Assert.Equal(1.2f, Find("_Titulo").transform.position.y, 3);
		Assert.Equal(0.3f, Find("Jugar").transform.position.y, 3);
		Engine.Wait(1);
		Assert.Equal(0.2f, Find("Jugar").transform.position.y, 3);

		// In the selector, _Nave reaches (2.9, -6) by 3 s, while _Cometa holds at -1.5 until at
		// least 3 s and is at -1 at 4 s.
		Tap("Jugar");
		Engine.Wait(1);
		Assert.Equal(1.5f, Find("_Nave").transform.position.y, 3);
		Assert.Equal(-1.5f, Find("_Cometa").transform.position.y, 3);
		Engine.Wait(2);
		Assert.Equal(-6f, Find("_Nave").transform.position.y, 3);
		Assert.Equal(2.9f, Find("_Nave").transform.position.x, 3);
		Assert.Equal(-1.5f, Find("_Cometa").transform.position.y, 3);
		Engine.Wait(1);
		Assert.Equal(-1f, Find("_Cometa").transform.position.y, 3);

		Tap("Level_1");
		Engine.Wait(1.5f);
		Assert.Equal(-40f, Find("_FlechaMedidor").transform.eulerAngles.z, 3);
		Engine.Wait(1.5f);
		Assert.Equal(0f, Find("_FlechaMedidor").transform.eulerAngles.z, 3);
	}

	[Fact]
	public void LaserTurnsTheTubeAndShootsARayThatExplodes()
	{
		// A one-level scene is built by hand, and the ray is registered with Engine.Prefab so the
		// laser can make copies of it.
		Engine.Reset();
		LaserManager laser = null;
		Engine.AddLevel("laser", () =>
		{
			laser = new GameObject("_Laser").AddComponent<LaserManager>();
			laser._laser_Tubo = new GameObject("_Tubo");
			laser._prefab_LaserRayo = new GameObject("_Rayo");
			laser._prefab_LaserRayo.AddComponent<SpriteRenderer>();
			laser._prefab_LaserRayo.AddComponent<LaserShot>()._spriteExplosion = new Sprite("explosion", 0.5f, 0.5f);
			Engine.Prefab(laser._prefab_LaserRayo);
		});
		Engine.Load(0);
		// The ray appears as the laser's first child, already showing the explosion sprite.
		laser.setPosition(new Vector3(-1, 1.5f, 0));
		Assert.Equal(45f, laser._laser_Tubo.transform.eulerAngles.z, 3);
		GameObject ray = laser.transform.GetChild(0).gameObject;
		Assert.Equal("explosion", ray.GetComponent<SpriteRenderer>().sprite.name);
		Engine.Wait(0.25f);
		Assert.Equal(1.5f, ray.transform.position.y, 3);
		Engine.Wait(0.2f);
		// Assert.False uses the Unity object's bool test, which is false once the ray is
		// destroyed.
		Assert.False(ray);
		laser.setPosition(new Vector3(0, 3, 0));
		Assert.Equal(0f, laser._laser_Tubo.transform.eulerAngles.z, 3);
	}

	[Fact]
	public void AddNewFiguraSpawnsATappableFigure()
	{
		Start();
		GameManager game = OpenLevel(1);
		int count = Figures(game).Length;
		// The added figure is named after its type plus "(Clone)", starts at y 3, and has a 2D
		// collider so taps can reach it.
		game.addNewFigura();
		FiguraObject added = Figures(game).Last();
		Assert.Equal(count + 1, Figures(game).Length);
		Assert.Equal("fig" + added.alienType + "(Clone)", added.name);
		Assert.Equal(3f, added.transform.position.y, 3);
		Assert.NotNull(added.GetComponent<Collider2D>());
	}
}
