/*
 * Each test moves to a new temporary folder, so PlayerPrefs.txt is absent unless the test writes
 * it, and runs share it only within one test. Play swaps standard input and output, runs
 * Program.Main until the commands run out or the game quits, and returns the printed lines.
 * InOrder, Last and Label pick facts out of those lines. Console and the current directory belong
 * to the whole process, so the tests rely on xUnit running the methods of one class one at a time.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// Each test types commands into Program's entry, as a player does, in a folder of its own.
public class GameTests
{
	/// <summary>
	/// Holds a touch at x 0 for 50 frames, then waits 3000 frames; the tests expect this to end in
	/// a crash and the gameover level.
	/// </summary>
	private const string Crash = "drag 0 1\nwait 60\n";

	public GameTests()
	{
		// xUnit builds a new instance for every test, so each test gets its own folder.
		Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory().FullName);
	}

	private static string[] Play(string commands)
	{
		StringWriter output = new StringWriter();
		Console.SetIn(new StringReader(commands));
		Console.SetOut(output);
		Program.Main(new string[0]);
		return output.ToString().Split('\n', StringSplitOptions.RemoveEmptyEntries);
	}

	// Each expected line starts a line found after the one before it.
	private static void InOrder(string[] lines, params string[] expected)
	{
		// A match at index 4 makes the next search start at index 5; a miss gives -1, so at
		// becomes 0 and the assertion fails.
		int at = 0;
		foreach (string start in expected)
		{
			at = Array.FindIndex(lines, at, line => line.StartsWith(start)) + 1;
			Assert.True(at > 0, start + " is missing, in order, from:\n" + string.Join("\n", lines));
		}
	}

	// The words of the last show line of an object.
	private static string[] Last(string[] lines, string name)
	{
		// The trailing space keeps Engine's bare "level gameScene" line out of Last(lines, "level
		// gameScene"), which then finds only Show's "level gameScene speed S" header.
		return lines.Last(line => line.StartsWith(name + " ")).Split(' ');
	}

	private static int Label(string[] lines, string label)
	{
		// Matching is case-sensitive, so "Score" does not match inside "High score: N"; the last
		// match wins.
		return int.Parse(Regex.Matches(string.Join("\n", lines), label + ": (\\d+)").Last().Groups[1].Value);
	}

	[Fact]
	public void MenuPlaysMusicOpensLinksAndOptionsAndExits()
	{
		string[] lines = Play("tap twitter\ntap Options\ntap back\ntap Exit\nshow\n");
		InOrder(lines, "level menu", "sound menu", "url https://twitter.com/examplestudio", "level options", "level menu", "quit");
		Assert.Equal("quit", lines.Last());
	}

	[Fact]
	public void OptionsMutesMusic()
	{
		string[] lines = Play("tap Options\ntap music\nshow\nkey Escape\nkey Escape\n");
		InOrder(lines, "level options", "music 3 0 RGBA(1, 0, 0, 1)", "level menu", "quit");
		// Only lines from the options level onward are checked for menu music.
		Assert.DoesNotContain("sound menu", lines.SkipWhile(line => line != "level options"));
	}

	[Fact]
	public void MutedMusicOutlastsRestart()
	{
		// The second run reads the PlayerPrefs.txt that the first run saved in the same folder.
		Play("tap Options\ntap music\n");
		string[] lines = Play("tap Options\ntap music\nshow\n");
		Assert.DoesNotContain("sound menu", lines);
		Assert.EndsWith("RGBA(0, 1, 0, 1)", string.Join(" ", Last(lines, "music")));
	}

	[Fact]
	public void DrivingCountsSpeedsUpAndScrollsTraffic()
	{
		string[] lines = Play("tap play\nwait 4\nshow\n");
		float speed = float.Parse(Last(lines, "level gameScene")[3]);
		Assert.InRange(speed, 1.02f, 1.2f);
		Assert.InRange(Label(lines, "Score"), 60, 110);
		// The gameScene line reads "gameScene 0 0 pitch P", so word 4 is the pitch; a speed of 1.1
		// must give a pitch of 0.7.
		Assert.Equal(speed - 0.4f, float.Parse(Last(lines, "gameScene")[4]), 4);
		string[][] traffic = lines.Select(line => line.Split(' ')).Where(words => words[0] == "line" || words[0].StartsWith("car")).ToArray();
		Assert.True(traffic.Count(words => words[0] == "line") > 2 && traffic.Any(words => words[0] != "line"));
		// Word 2 is y; every shown line and car stays between -15 and 55.
		Assert.All(traffic, words => Assert.InRange(float.Parse(words[2]), -15f, 55f));
		Assert.All(traffic.Where(words => words[0] != "line"), words => Assert.InRange(float.Parse(words[1]), -2f, 2f));
	}

	[Fact]
	public void SteeringFollowsTheTouchWithinTheRoad()
	{
		Assert.Equal(3f, float.Parse(Last(Play("tap play\ndrag 4.5 1\nshow\n"), "player")[1]), 0.3f);
		string[] lines = Play("tap play\ndrag -4.5 1\nshow\nwait 20\nshow\n");
		Assert.Equal(-3f, float.Parse(Last(lines, "player")[1]), 0.3f);
		// Reading backwards up to the last line that starts with "level", which is the final Show
		// header, counts the trees in the final Show alone.
		Assert.Equal(2, lines.Reverse().TakeWhile(line => !line.StartsWith("level")).Count(line => line.StartsWith("tree ")));
		Assert.All(lines.Where(line => line.StartsWith("tree ")), line => Assert.InRange(float.Parse(line.Split(' ')[2]), -80f, 160f));
		Assert.DoesNotContain("sound player", lines);
	}

	[Fact]
	public void CrashStoresTheScoreAndOpensGameOver()
	{
		string[] lines = Play("tap play\n" + Crash + "show\n");
		InOrder(lines, "sound player", "ad interstitial", "level gameover", "Score -3 6");
		Assert.True(Label(lines, "Score") > 0);
		Assert.Equal(Label(lines, "Score"), Label(lines, "High score"));
		// A second car touching the wrecked car during the wait crashes nothing more.
		lines = Play("tap play\n" + string.Concat(Enumerable.Repeat(Crash + "tap playagain\n", 20)));
		Assert.Equal(20, lines.Count(line => line == "sound player"));
	}

	[Fact]
	public void GameOverDrivesAgainAndEscapesToTheMenu()
	{
		InOrder(Play("tap play\n" + Crash + "tap playagain\n" + Crash + "key Escape\n"), "level gameover", "level gameScene", "level gameover", "level menu");
	}

	[Fact]
	public void RatingOpensTheStoreOnceAndIsNeverAskedAgain()
	{
		// Sixty rounds; "level rate" must appear once in all of them.
		string[] lines = Play(string.Concat(Enumerable.Repeat("tap play\n" + Crash + "tap menu\ntap rate\n", 60)));
		InOrder(lines, "level rate", "url market://details?id=", "level menu", "level gameover", "level gameover");
		Assert.Single(lines, "level rate");
	}

	[Fact]
	public void TopScoreRisesOnlyOnAGreaterScoreAndAdsShowOnEveryOtherCrash()
	{
		// Written before Main runs, so the first PlayerPrefs read sees these values.
		File.WriteAllText("PlayerPrefs.txt", "TopScore 999999\nAdCount 1\n");
		string[] lines = Play("tap play\n" + Crash + "show\ntap playagain\n" + Crash);
		InOrder(lines, "level gameover", "HighScore 3 6 \"High score: 999999\"", "level gameScene", "ad interstitial", "level gameover");
		Assert.Single(lines, "ad interstitial");
	}

	[Fact]
	public void EscapeFromDrivingReturnsToTheMenuAtSpeedOne()
	{
		// The first "level menu" matches Engine's level line; the second matches the following
		// Show header.
		InOrder(Play("tap play\nwait 4\nkey Escape\nshow\n"), "ad interstitial", "level menu", "level menu speed 1");
	}
}
