// The tests' player: starts the program's own levels afresh and taps as a person would.
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static class Play
{
	public static void Start()
	{
		Engine.Reset();
		Levels.Start();
	}

	public static GameObject Find(string name) { return GameObject.Find(name); }

	public static void Tap(string name) { Engine.Tap(Find(name).transform.position); }

	public static string Sprite(string name) { return Find(name).GetComponent<SpriteRenderer>().sprite.name; }

	// What a digits display shows, one sprite name a character.
	public static string Text(GuiNumbersManager digits)
	{
		return string.Concat(digits._numObjs.Select(o => o.GetComponent<SpriteRenderer>().sprite.name));
	}

	// From the menu through the level selector into a level.
	public static GameManager OpenLevel(int level)
	{
		PlayerPrefs.SetInt("_levelSelected", level);
		Tap("Jugar");
		Tap("Level_" + level);
		return Find("_GameManager").GetComponent<GameManager>();
	}

	public static FiguraObject[] Figures(GameManager game)
	{
		Transform aliens = game.transform.GetChild(1);
		return Enumerable.Range(0, aliens.childCount).Select(i => aliens.GetChild(i).GetComponent<FiguraObject>()).ToArray();
	}

	// Once the figures stand apart, taps one of the shown type (or of another type).
	public static void TapFigure(GameManager game, bool matching = true)
	{
		Engine.Wait(0.5f);
		int shown = game._figsFromDeep[game._actualFigFromDeep];
		Engine.Tap(Figures(game).First(f => (f.alienType == shown) == matching).transform.position);
	}

	public static void PlayToTheEnd(GameManager game)
	{
		while (game._actualDeep < game._totalOfDeeps - 1 || game._actualFigFromDeep < game._figsFromDeep.Length)
			TapFigure(game);
	}
}
