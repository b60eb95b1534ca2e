// The rules that the jobs rest on: the level generator, the time text, the stars at the end.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using static Play;

public class RuleTests
{
	[Fact]
	public void EachLevelBuildsItsRowsWithinItsCountsAndColours()
	{
		Engine.Reset();
		LevelGeneratorManager generator = new GameObject().AddComponent<LevelGeneratorManager>();
		// Expected row counts by level number; index 0 is unused so the level indexes the array
		// directly.
		int[] rows = { 0, 1, 1, 1, 1, 2, 2, 2, 2, 3, 4, 4, 4, 4, 5, 5, 5 };
		for (int level = 1; level <= 16; level++)
			for (int round = 0; round < 30; round++)
			{
				// Row sizes must lie between min and max, and the flat order must equal the rows
				// read in turn. Types must stay under the active count, distinct types within the
				// colour limit, and time marks strictly inside the game time.
				generator.levelOptionsByLevel(level);
				Assert.Equal(rows[level], generator._figurasPorDeep.Length);
				List<int> flat = new List<int>();
				for (int d = 0; d < generator._levelDeep; d++)
				{
					Assert.InRange(generator._figurasPorDeep[d], generator._levelMinFigs, generator._levelMaxFigs);
					for (int f = 0; f < generator._figurasPorDeep[d]; f++) flat.Add(generator._levelDeepFigsOrder[d, f]);
				}
				Assert.Equal(flat, generator._levelFigsOrder);
				Assert.All(flat, type => Assert.InRange(type, 0, generator._TotalActiveFigs - 1));
				Assert.InRange(flat.Distinct().Count(), 1, generator._levelFigColorLimit);
				Assert.All(generator._timeTrigers, mark => Assert.InRange(mark, 1, generator._totalGameTime - 1));
			}
		generator.levelOptionsByLevel(1);
		// Level 1 and level 16 set the two ends of the settings.
		Assert.Equal((3, 5, 1, 20f), (generator._levelMinFigs, generator._levelMaxFigs, generator._levelFigColorLimit, generator._totalGameTime));
		generator.levelOptionsByLevel(16);
		Assert.Equal((7, 8, 10, 90f), (generator._levelMinFigs, generator._levelMaxFigs, generator._levelFigColorLimit, generator._totalGameTime));
	}

	[Fact]
	public void TimeTextShowsHoursOnlyAboveZeroAndStopsAtZero()
	{
		Engine.Reset();
		GuiNumbersManager timer = null;
		Engine.AddLevel("timer", () =>
		{
			timer = new GameObject("_Timer").AddComponent<GuiNumbersManager>();
			timer._AllGuiNumbers = Enumerable.Range(0, 10).Select(n => new Sprite(n.ToString(), 0.1f, 0.2f)).ToArray();
			timer._AllGuiSimbols = new[] { new Sprite(":", 0.05f, 0.2f) };
			timer.isTimmerDecre = true;
			// 36001 seconds shows as 10:00:01.
			timer._timeInSeconds = 36001;
		});
		Engine.Load(0);
		Assert.Equal("10:00:01", Text(timer));
		(int from, string shown)[] steps = { (3601, "01:00:00"), (3600, "59:59"), (611, "10:10"), (1, "00:00"), (0, "00:00") };
		// Each step sets the time and waits one second. 3601 shows 01:00:00 and 3600 shows 59:59
		// with no hours, while both 1 and 0 show 00:00 and the count stays at 0.
		foreach ((int from, string shown) in steps)
		{
			timer._timeInSeconds = from;
			Engine.Wait(1);
			Assert.Equal(shown, Text(timer));
		}
		Assert.Equal(0, timer._timeInSeconds);
	}

	[Fact]
	public void OneStarKeepsTheLevelAndTwoUnlockTheNext()
	{
		Start();
		GameManager game = OpenLevel(1);
		// Finishing after 16.5 of the 20 seconds leaves one star: title _0, only _Estrella_1
		// shown, and "1" saved. Level 2 stays locked and the selection stays 1.
		Engine.Wait(16.5f);
		PlayToTheEnd(game);
		Engine.Wait(2.5f);
		Assert.Equal("titulo_ENG_0", Sprite("_Titulo"));
		Assert.Equal(new[] { "_Estrella_1" }, Engine.Scene().Where(go => go.transform.parent != null && go.transform.parent.name == "_Estrellas").Select(go => go.name));
		Assert.StartsWith("1,-,", PlayerPrefs.GetString("_levelStars"));
		Assert.Equal(1, PlayerPrefs.GetInt("_levelSelected"));

		Tap("Inicio");
		game = OpenLevel(1);
		// Finishing after 9.5 s earns two stars: title _1, level 2 opened with 0, and the
		// selection moved to 2.
		Engine.Wait(9.5f);
		PlayToTheEnd(game);
		Engine.Wait(2.5f);
		Assert.Equal("titulo_ENG_1", Sprite("_Titulo"));
		Assert.StartsWith("2,0,-,", PlayerPrefs.GetString("_levelStars"));
		Assert.Equal(2, PlayerPrefs.GetInt("_levelSelected"));
	}

	[Fact]
	public void WinningTheLastLevelSavesItsStarsAndTheEndPanelStillAnswers()
	{
		Start();
		// Level 15 is the last entry, so its stars go to index 14 and the selection stays 15;
		// Inicio still returns to the menu.
		PlayToTheEnd(OpenLevel(15));
		Assert.Equal("3", PlayerPrefs.GetString("_levelStars").Split(',')[14]);
		Assert.Equal(15, PlayerPrefs.GetInt("_levelSelected"));
		Engine.Wait(2.5f);
		Tap("Inicio");
		Assert.Equal(0, Application.loadedLevel);
	}
}
