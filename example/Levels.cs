// The host's part of the engine: builds the game's five levels in code, as the engine would load
// their scenes (engine scenes are not part of the project), with blank placeholder pictures and
// sounds. Positions sit inside the camera's view: 6.4 x 3.6 units around (0, 0).
using System.Linq;
using UnityEngine;

/// <summary>
/// Each level method runs inside Engine.Load while Awake is held back, so every component and field
/// is set before any Awake runs.
/// </summary>
public static class Levels
{
	// Registers the levels in the engine's order and loads level 0.
	public static void Start()
	{
		// The index is the call order, so Load(0) builds MainMenu and mainGame is 4;
		// Application.LoadLevel(string) looks up these exact names.
		Engine.AddLevel("mainMenu", MainMenu);
		Engine.AddLevel("mainLevelSelector", LevelSelector);
		Engine.AddLevel("mainInstrucciones", Instrucciones);
		Engine.AddLevel("mainCredits", Credits);
		Engine.AddLevel("mainGame", MainGame);
		Engine.Load(0);
	}

	/// <summary>
	/// Sizes are world units, and Engine.Box reads them, so they decide which collider a tap hits
	/// and how far figures are pushed apart.
	/// </summary>
	static Sprite Pic(string name, float width, float height) { return new Sprite(name, width, height); }

	/// <summary>
	/// The parent is set before the position, and the position setter stores it relative to that
	/// parent, so x, y and z are world coordinates either way; with a null sprite no SpriteRenderer
	/// is added, and Engine.Box then treats the object as 1x1.
	/// </summary>
	static GameObject Make(string name, float x, float y, float z, Transform parent, Sprite sprite)
	{
		GameObject go = new GameObject(name);
		go.transform.parent = parent;
		go.transform.position = new Vector3(x, y, z);
		if (sprite != null) go.AddComponent<SpriteRenderer>().sprite = sprite;
		return go;
	}

	static GameObject Prefab(GameObject go)
	{
		// Marks the object and its children as assets, which Engine.Live leaves out of Find, Show,
		// raycasts and Update; only Instantiate's copies enter the scene.
		Engine.Prefab(go);
		return go;
	}

	static GameObject Button(string name, BotonObject.botonType type, float x, float y, Transform parent, Sprite sprite)
	{
		GameObject go = Make(name, x, y, 0, parent, sprite);
		go.tag = "MENUBTN";
		// The collider lets Physics2D.Raycast find the button over an area the size of its sprite.
		go.AddComponent<BoxCollider2D>();
		go.AddComponent<BotonObject>().menuBtnType = type;
		return go;
	}

	static GameObject Tagged(string name, string tag, float x, float y, float z, Transform parent, Sprite sprite)
	{
		GameObject go = Make(name, x, y, z, parent, sprite);
		go.tag = tag;
		go.AddComponent<BoxCollider2D>();
		return go;
	}

	static Camera MainCamera()
	{
		// Camera.main returns the first live object with this tag and a Camera, and Engine.Tap
		// maps through it; Load destroys the old one, so each level builds its own.
		GameObject go = Make("Main Camera", 0, 0, -10, null, null);
		go.tag = "MainCamera";
		Camera camera = go.AddComponent<Camera>();
		// A half-height of 1.8 gives a view 3.6 high and 6.4 wide at 1280x720; a tap at world
		// (0.2, 0) becomes mouse x (0.2 / 6.4 + 0.5) * 1280 = 680.
		camera.orthographicSize = 1.8f;
		go.AddComponent<CameraSizeController>();
		return camera;
	}

	static GoogleAnalyticsV3 Analytics()
	{
		// Each call makes a new root object, and Load destroys the previous level's roots unless
		// DontDestroyOnLoad kept them.
		return Make("_GoogleAnalytics", 0, 0, 0, null, null).AddComponent<GoogleAnalyticsV3>();
	}

	static void MenuInput(Camera camera, GoogleAnalyticsV3 analytics)
	{
		// Callers may pass null analytics, as LevelSelector and Credits do.
		InputMenuManager input = Make("_InputMenuManager", 0, 0, 0, null, null).AddComponent<InputMenuManager>();
		input.mainCamera = camera;
		input.googleAnalytics = analytics;
	}

	static GuiNumbersManager Digits(string name, float x, float y, float z, Transform parent)
	{
		GuiNumbersManager digits = Make(name, x, y, z, parent, null).AddComponent<GuiNumbersManager>();
		// Array index n holds the picture named n, for n from 0 to 9.
		digits._AllGuiNumbers = Enumerable.Range(0, 10).Select(n => Pic(n.ToString(), 0.12f, 0.2f)).ToArray();
		digits._AllGuiSimbols = new[] { Pic(":", 0.06f, 0.2f) };
		return digits;
	}

	static AnimationController Animated(string name, AnimationController.animationType type, float x, float y, float toX, float toY)
	{
		// The picture name drops leading underscores and is lowercased, so "_Titulo" shows
		// "titulo".
		AnimationController anim = Make(name, x, y, 0, null, Pic(name.TrimStart('_').ToLower(), 0.4f, 0.4f)).AddComponent<AnimationController>();
		anim._anim = type;
		// The target is its own root object with no sprite or collider, so it never catches a tap.
		anim._finalPos = Make(name + "Fin", toX, toY, 0, null, null).transform;
		anim._timeDuration = 1;
		return anim;
	}

	static void MainMenu()
	{
		Camera camera = MainCamera();

		GameObject splash = Make("_Splash", 0, 0, 0, null, null);
		SplashLogoManager splashMan = splash.AddComponent<SplashLogoManager>();
		// The background covers the whole view, and the logo sits one unit nearer the camera.
		splashMan._fondoNegro = Make("_FondoNegro", 0, 0, -5, splash.transform, Pic("fondoNegro", 6.4f, 3.6f));
		splashMan._splashLogo = Make("_SplashLogo", 0, 0, -6, splash.transform, Pic("logo", 2, 1));

		GameObject sound = Make("_SoundManager", 0, 0, 0, null, null);
		sound.AddComponent<AudioSource>();
		string[] clips = { "_OhNo_1", "_OhNo_2", "_OhNo_3", "_OhNo_4", "_failSound", "_loseStar", "_WinGame", "_endGame" };
		// Each entry's _IDName and its clip's name are the same string from the list, in list
		// order.
		sound.AddComponent<SoundManager>()._gameSounds = clips.Select(c => new SoundObject { _IDName = c, _audio = new AudioClip(c) }).ToArray();

		GoogleAnalyticsV3 analytics = Analytics();
		MenuInput(camera, analytics);

		GameObject jugar = Button("Jugar", BotonObject.botonType.Jugar, 0, 0.2f, null, Pic("btnJugar_ENG", 1.6f, 0.5f));
		BotonBasicAnimsController bounce = jugar.AddComponent<BotonBasicAnimsController>();
		bounce._moveIn_Y = 0.1f;
		bounce._timeDuration = 1;
		// This order becomes the order of the language entries built below.
		GameObject[] buttons = {
			jugar,
			Button("Instrucciones", BotonObject.botonType.Instrucciones, 0, -0.5f, null, Pic("btnInstrucciones_ENG", 1.6f, 0.5f)),
			Button("Creditos", BotonObject.botonType.Creditos, 0, -1.2f, null, Pic("btnCreditos_ENG", 1.6f, 0.5f))
		};

		GameObject languages = Make("_LanguageManager", 2.6f, 1.15f, 0, null, null);
		// The flags sit 0.3 above and below their parent's y of 1.15; at 0.4 high each, their
		// boxes leave a 0.2 gap, so a tap hits at most one of them.
		Tagged("Lang_ENG", "_LANGUAGETYPE", 2.6f, 1.45f, 0, languages.transform, Pic("banderaENG", 0.5f, 0.4f));
		Tagged("Lang_ESP", "_LANGUAGETYPE", 2.6f, 0.85f, 0, languages.transform, Pic("banderaESP", 0.5f, 0.4f));
		LanguageManager languageMan = languages.AddComponent<LanguageManager>();
		languageMan.googleAnalytics = analytics;
		// The button name builds the Spanish picture name: Jugar gives "btnJugar_ESP" beside the
		// "btnJugar_ENG" it already shows.
		languageMan._allLanguageObjs = buttons.Select(b => new LanguageImageObject {
			_IDName = b.name, _MainObj = b,
			_ImgENG = b.GetComponent<SpriteRenderer>().sprite, _ImgESP = Pic("btn" + b.name + "_ESP", 1.6f, 0.5f)
		}).ToArray();

		// It starts at y 2.5, above the view's top edge at 1.8, and its target sits at y 1.2
		// inside the view.
		Animated("_Titulo", AnimationController.animationType.MoveTo, 0, 2.5f, 0, 1.2f);
	}

	static void LevelSelector()
	{
		MenuInput(MainCamera(), null);

		GameObject selector = Make("_LevelSelector", -2.4f, 1.2f, 0, null, null);
		Make("_Pag_2", -2.4f, 1.2f, 0, selector.transform, null);
		GameObject pages = Make("_Paginador", 0, -1.68f, 0, selector.transform, null);
		// x = 0.5p - 1.5 puts Pag_1 at -1 and Pag_5 at 1, 0.5 apart, so the 0.3-wide boxes never
		// overlap.
		for (int p = 1; p <= 5; p++)
			Button("Pag_" + p, BotonObject.botonType.NivelSelectPaginador, 0.5f * p - 1.5f, -1.68f, pages.transform, Pic("btnPagina", 0.3f, 0.2f));
		// The marker starts over Pag_1, behind it at z 0.1, and has no collider, so a tap there
		// still reaches Pag_1.
		Make("_MarcaPagina", -1, -1.68f, 0.1f, pages.transform, Pic("marcaPagina", 0.35f, 0.25f));

		LevelSelectorManager selectorMan = selector.AddComponent<LevelSelectorManager>();
		GameObject active = Button("Nivel", BotonObject.botonType.Nivel, 0, 0, null, Pic("btnNivel", 0.6f, 0.6f));
		// The stars sit at x -0.2, 0 and 0.2 relative to the button, in front of it at z -0.1;
		// Prefab below marks them together with their parent.
		for (int s = 0; s < 3; s++)
			Make("_Estrella_" + s, 0.2f * s - 0.2f, -0.25f, -0.1f, active.transform, Pic("estrellaVacia", 0.15f, 0.15f));
		selectorMan._activeBtn = Prefab(active);
		// The locked button has a collider but no BotonObject, and it keeps the default tag.
		selectorMan._inactiveBtn = Prefab(Tagged("NivelBloqueado", "Untagged", 0, 0, 0, null, Pic("btnBloqueado", 0.6f, 0.6f)));
		selectorMan._guiNumbers = Prefab(Digits("GuiNumbers", 0, 0, 0, null).gameObject);
		selectorMan._starEarned = Pic("estrellaGanada", 0.15f, 0.15f);

		Button("Home", BotonObject.botonType.Home, -3, 1.55f, null, Pic("btnHome", 0.3f, 0.3f));
		// The arrows at x ±3 fit inside the half-width of 3.2: 3 + 0.15 = 3.15.
		selectorMan._leftArrow = Button("FlechaIzq", BotonObject.botonType.FlechaIzq, -3, 0, null, Pic("flechaIzq", 0.3f, 0.3f));
		selectorMan._rightArrow = Button("FlechaDer", BotonObject.botonType.FlechaDer, 3, 0, null, Pic("flechaDer", 0.3f, 0.3f));

		// _Nave starts above the view with its target at y 1.5; _Cometa's target at -1.5 is still
		// inside the bottom edge at -1.8.
		Animated("_Nave", AnimationController.animationType.MoveToSelectLevel, 2.9f, 2.5f, 2.9f, 1.5f);
		Animated("_Cometa", AnimationController.animationType.MoveToPingPon, 2.9f, -1, 2.9f, -1.5f);
	}

	static void Instrucciones()
	{
		Camera camera = MainCamera();
		GoogleAnalyticsV3 analytics = Analytics();
		MenuInput(camera, analytics);

		GameObject[] steps = Enumerable.Range(1, 3).Select(i => Make("Paso_" + i, 0, 0.3f, 1, null, Pic("instrucciones_" + i, 4, 2.4f))).ToArray();
		// Inactive objects are left out of Scene, so Show, Find and raycasts see only Paso_1 at
		// first.
		steps[1].SetActive(false);
		steps[2].SetActive(false);
		InstruccionesManager instructions = Button("IntroSigImagen", BotonObject.botonType.IntroSigImagen, 2.6f, -1.4f, null, Pic("btnSiguiente", 0.6f, 0.4f)).AddComponent<InstruccionesManager>();
		instructions._stepInstructions = steps;
		instructions.googleAnalytics = analytics;
		Button("Regresar", BotonObject.botonType.Regresar, -2.6f, -1.4f, null, Pic("btnRegresar", 0.6f, 0.4f));
	}

	static void Credits()
	{
		MenuInput(MainCamera(), null);
		Make("_Creditos", 0, 0.3f, 1, null, Pic("creditos", 4, 2.4f));
		Button("Regresar", BotonObject.botonType.Regresar, -2.6f, -1.4f, null, Pic("btnRegresar", 0.6f, 0.4f));
	}

	static void MainGame()
	{
		Camera camera = MainCamera();
		GuiNumbersManager timer = Digits("_GUI_Timmer", 1, 1.6f, 0, null);
		timer.isTimmerDecre = true;
		GuiNumbersManager points = Digits("_GUI_Points", -3.1f, 1.6f, 0, null);
		points.isPointSystem = true;

		GameObject game = Make("_GameManager", 0, 0, 0, null, null);
		GameManager gameMan = game.AddComponent<GameManager>();
		game.AddComponent<LevelGeneratorManager>();
		PhysicsMaterial2D material = new PhysicsMaterial2D();
		// Index i of _AllFiguras holds the figure whose alienType is i.
		gameMan._AllFiguras = Enumerable.Range(0, 10).Select(i => Prefab(Figure(i, material))).ToArray();
		gameMan._sigFigura = Make("_SigFigura", -2.6f, 1, 0, null, null);
		gameMan._sigFiguraRight = Make("_SigFiguraDer", -1.9f, 1.05f, 0, null, null);
		gameMan._allienSpawningPoint = Make("_PuntoSalida", 0, -0.6f, 0, null, null);
		gameMan._absorberEndPoint = Make("_Absorbedor", 2.8f, -1.4f, 0, null, Pic("absorbedor", 0.5f, 0.5f));
		gameMan._GUI_Timmer = timer;
		gameMan._GUI_Points = points;

		InputManager input = Make("_InputManager", 0, 0, 0, null, null).AddComponent<InputManager>();
		input.mainCamera = camera;
		input._pointsValue = 10;
		// InputManager and GameManager are given the same points display.
		input._GUI_Points = points;
		input.googleAnalytics = Analytics();
		gameMan._GOinputMan = input.gameObject;

		GUIProgressBar bar = Make("_BarraTiempo", 3, -1.5f, 0, null, null).AddComponent<GUIProgressBar>();
		bar._gameMan = gameMan;
		bar._spriteToAnim = Pic("barraTiempo", 0.15f, 2.5f);
		gameMan._timeProgressBar = bar;
		// The stars land at x 2.1, 2.4 and 2.7; at 0.25 wide with 0.3 spacing, they leave 0.05
		// gaps.
		gameMan._starSystem = Enumerable.Range(1, 3).Select(i => Make("_Estrella_" + i, 1.8f + 0.3f * i, 1.6f, 0, null, Pic("estrella", 0.25f, 0.25f))).ToArray();
		gameMan._flechaMedidor = Make("_FlechaMedidor", 2.4f, -1.3f, 0, null, Pic("flechaMedidor", 0.1f, 0.5f));
		gameMan.Obj_Gui_Correct = Prefab(Make("_Correcto", 0, 0, 0, null, Pic("palomita", 0.4f, 0.4f)));
		gameMan.Obj_Gui_Incorrect = Prefab(Make("_Incorrecto", 0, 0, 0, null, Pic("tache", 0.4f, 0.4f)));
		gameMan._panelEndGame = PanelEndGame();
	}

	// Each figure has its own pictures; alienType is its index.
	static GameObject Figure(int type, PhysicsMaterial2D material)
	{
		// Type 3, for example, gets "fig3_a" and "fig3_b" and shows "fig3_a" first.
		Sprite[] sprites = { Pic("fig" + type + "_a", 0.3f, 0.3f), Pic("fig" + type + "_b", 0.3f, 0.3f) };
		GameObject figure = Make("fig" + type, 0, 0, 0, null, sprites[0]);
		// With a collider and a non-kinematic Rigidbody2D, live copies join Engine.PhysicsStep:
		// two copies at x 0 and 0.1 on the same y overlap by 0.2, move to -0.1 and 0.2, and both
		// get OnCollisionEnter2D.
		figure.AddComponent<BoxCollider2D>().sharedMaterial = material;
		figure.AddComponent<Rigidbody2D>();
		FiguraObject figura = figure.AddComponent<FiguraObject>();
		figura.alienType = type;
		figura._allSprites = sprites;
		return figure;
	}

	// Off-screen above the view, nearer the camera than the figures; GameManager slides it down to y 0.7.
	static GameObject PanelEndGame()
	{
		GameObject panel = Make("_PanelEndGame", 0, 5, -3, null, Pic("panelFin", 4, 2.2f));
		PanelEndGame end = panel.AddComponent<PanelEndGame>();
		// There are three titles per language, with matching indexes and the same size.
		end._titleSprites_ENG = Enumerable.Range(0, 3).Select(i => Pic("titulo_ENG_" + i, 2, 0.4f)).ToArray();
		end._titleSprites_ESP = Enumerable.Range(0, 3).Select(i => Pic("titulo_ESP_" + i, 2, 0.4f)).ToArray();
		// Children are placed in world coordinates around the panel's y of 5 and follow its moves
		// by translation only, so a panel set to y 0.7 puts this title at 1.4.
		end._title = Make("_Titulo", 0, 5.7f, -3.1f, panel.transform, end._titleSprites_ENG[0]);
		GameObject stars = Make("_Estrellas", 0, 5.25f, -3.1f, panel.transform, null);
		end._stars = Enumerable.Range(1, 3).Select(i => Make("_Estrella_" + i, 0.4f * i - 0.8f, 5.25f, -3.2f, stars.transform, Pic("estrellaGanada", 0.3f, 0.3f))).ToArray();
		// Every star starts hidden, so it is out of Show, Find and raycasts.
		foreach (GameObject star in end._stars) star.SetActive(false);
		end._totalScore_ENG = Pic("totalScore_ENG", 1, 0.3f);
		end._totalScore_ESP = Pic("totalScore_ESP", 1, 0.3f);
		end._totalScore = Make("_TotalScore", -0.6f, 4.8f, -3.1f, panel.transform, end._totalScore_ENG);
		end._pointsTotal = Digits("_Puntos", 0.2f, 4.8f, -3.1f, panel.transform);
		end._pointsTotal.isPointSystem = true;
		// The three buttons differ only in tag; at z -3.2 they are nearer the camera than anything
		// at z 0, so a raycast prefers them wherever boxes overlap.
		Tagged("Siguiente", "GUI", -1, 4.2f, -3.2f, panel.transform, Pic("btnSiguiente", 0.6f, 0.4f));
		Tagged("Reintentar", "GUIRetry", 0, 4.2f, -3.2f, panel.transform, Pic("btnReintentar", 0.6f, 0.4f));
		Tagged("Inicio", "GUIHome", 1, 4.2f, -3.2f, panel.transform, Pic("btnInicio", 0.6f, 0.4f));
		return panel;
	}
}
