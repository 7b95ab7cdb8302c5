/*
 * Drives whole runs through the GameTest helpers and checks awards, personal bests, the awards
 * pages, leaderboard submission and the wipe command. Each test reads results from labels, widget
 * alphas, console output and the preferences file. Several tests call Restart and read the same
 * widgets again, which shows the values came back from saved data rather than from memory.
 */
using System.IO;
using System.Linq;
using SuperZombie;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class AwardTests : GameTest
	{
		[Fact]
		public void AnAwardUnlocksOnceWithAPopupAndIsMarkedAgainAtTheNextStart()
		{
			StartRun("ZombieZone");
			PlacePowerUp(PowerUpType.MachineGun);
			// Four, plus the zombie placed next, makes five, the count that unlocks the award on
			// its own in the queue test below.
			Game.AchvMan.LawnmowerZombiesKilled = 4;
			Place(CharType.LawnmowerZombie, 300f);
			Run("wait 1");
			Assert.Contains("Unlock Achievement : LawnmowerMan", Output.ToString());
			// The preferences file already holds the key as a tab-separated int line, so the
			// unlock reached disk without a quit.
			Assert.Contains("LawnmowerMan\tint\t1", File.ReadAllText(PlayerPrefs.FilePath));
			Assert.True(Playing("announcerStadiumAchievementUnlocked"));
			// An unlocked award's icon shows at full alpha, while a locked one stays at 0.25.
			Assert.Equal(1f, Get<UIWidget>("Root2D/GameEnd/AchZZ/LawnmowerMan").alpha);
			Assert.Equal(0.25f, Get<UIWidget>("Root2D/GameEnd/AchZZ/BiggerBrains").alpha);
			UILabel popup = Get<UILabel>("Root2D/AchievementLabel");
			Assert.Equal("Lawnmower Man", popup.text);
			Assert.True(popup.alpha > 0f);
			Run("wait 4");
			// The popup has faded out within the four seconds waited here.
			Assert.True(popup.alpha <= 0f);

			// Meeting the same condition again must not unlock it twice, so exactly one output
			// line may start with the unlock message.
			Game.AchvMan.LawnmowerZombiesKilled = 4;
			Place(CharType.LawnmowerZombie, 300f);
			Run("wait 1");
			Assert.Single(Output.ToString().Split('\n'), l => l.StartsWith("Unlock Achievement : LawnmowerMan"));

			Restart();
			Run("wait 0.1");
			Assert.Equal(1f, Get<UIWidget>("Root2D/GameEnd/AchZZ/LawnmowerMan").alpha);
			Assert.Equal(0.25f, Get<UIWidget>("Root2D/GameEnd/AchZZ/BiggerBrains").alpha);
		}

		[Fact]
		public void PopupsQueueOneAfterAnother()
		{
			StartRun("ZombieZone");
			// Both awards come due in the same frame, so their popups have to queue.
			Game.AchvMan.LawnmowerZombiesKilled = 5;
			Game.AchvMan.BigZombiesKilled = 5;
			Run("wait 0.5");
			UILabel popup = Get<UILabel>("Root2D/AchievementLabel");
			Assert.Equal("Lawnmower Man", popup.text);
			// At 3.5 s the first popup is still showing, and by 4.5 s the second has replaced it.
			Run("wait 3");
			Assert.Equal("Lawnmower Man", popup.text);
			Run("wait 1");
			Assert.Equal("Bigger Brains", popup.text);
		}

		[Fact]
		public void TheAwardsMenuHasAPageAMode()
		{
			Run("wait 12", "click Awards");
			Assert.False(Object("Root2D/FrontEnd").activeSelf);
			Assert.True(Object("Root2D/GameEnd/AchZZ/FEButtons").activeInHierarchy);
			Assert.False(Object("Root2D/GameEnd/AchZZ/GEButtons").activeInHierarchy);
			foreach (string page in new[] { "RunningMan", "BabeMagnet", "TotalCarnage", "ZombieZone" })
			{
				Run("click " + page + "Ach");
				string[] shown = new[] { "AchZZ", "AchRM", "AchBM", "AchTC" }.Where(p => Object("Root2D/GameEnd/" + p).activeSelf).ToArray();
				// Each page's panel is Ach plus the capitals of its mode, so "RunningMan" gives
				// "AchRM"; exactly that one panel must be active.
				Assert.Equal(new[] { "Ach" + string.Concat(page.Where(char.IsUpper)) }, shown);
			}
			Run("click BackAch");
			Assert.True(Object("Root2D/FrontEnd").activeSelf);
			Assert.False(Object("Root2D/GameEnd/AchZZ").activeSelf);
		}

		[Fact]
		public void PersonalBestIsReplacedOnlyWhenBeatenAndKeptAcrossStarts()
		{
			StartRun("ZombieZone");
			Run("wait 2");
			Die();
			// The Zombie Zone best is score plus yards, the same sum that is submitted for this
			// mode below.
			int best = Game.Score + Game.Yards;
			Assert.True(best > 0);
			Assert.Equal("Personal Best: " + best, Get<UILabel>("Root2D/GameEnd/AchZZ/ZZPB").text);

			Run("click PlayAgain", "wait 1.6");
			// With spawning off, the second run scores lower (checked next), so the stored best
			// must stay.
			Game.SpawnMan.Active = false;
			Die();
			Assert.True(Game.Score + Game.Yards < best);
			Assert.Equal("Personal Best: " + best, Get<UILabel>("Root2D/GameEnd/AchZZ/ZZPB").text);

			Restart();
			Run("wait 0.1");
			Assert.Equal("Personal Best: " + best, Get<UILabel>("Root2D/GameEnd/AchZZ/ZZPB").text);
			// Modes that were never played still show 0; the Running Man board adds " Yards",
			// which is stripped before comparing.
			Assert.Equal("Personal Best: 0", Get<UILabel>("Root2D/GameEnd/AchRM/RMPB").text.Replace(" Yards", string.Empty));
		}

		[Theory]
		[InlineData("ZombieZone", "Zombie Zone")]
		[InlineData("RunningMan", "Running Man")]
		[InlineData("BabeMagnet", "Babe Magnet")]
		[InlineData("TotalCarnage", "Total Carnage")]
		public void FinishedRunsGoToTheirModesBoardOnceThePageHasCalledBack(string mode, string board)
		{
			StartRun(mode);
			Run("wait 1");
			Die();
			// Until the page has called back, nothing is submitted.
			Assert.DoesNotContain("kongregate.stats.submit", Output.ToString());

			// The label then shows the second pipe-separated field of the callback's argument.
			Run("send Kongregate OnKongregateAPILoaded 7|player|token");
			Assert.Equal("player", Get<UILabel>("Root2D/KongregateLabel").text);
			Run("click PlayAgain", "wait 3");
			// A cheerleader and a referee are placed so that Babe Magnet and Total Carnage end
			// with a score above zero.
			if (mode == "BabeMagnet")
				Place(CharType.CheerLeader);
			if (mode == "TotalCarnage")
				Place(CharType.Referee, 300f);
			Run("wait 0.5");
			Die();
			// Each board takes its own number: Zombie Zone score plus yards, Running Man yards,
			// Babe Magnet cheerleaders collected, Total Carnage score.
			int score = mode == "ZombieZone" ? Game.Score + Game.Yards : mode == "RunningMan" ? Game.Yards : mode == "BabeMagnet" ? Game.AchvMan.CheerleadersCollected : Game.Score;
			Assert.True(score > 0);
			Assert.Contains("[page] kongregate.stats.submit(\"" + board + "\", " + score + ");", Output.ToString());
			Assert.Equal("SendStat: " + board, Get<UILabel>("Root2D/KongregateLabel").text);
		}

		[Fact]
		public void WipeDeletesTheSavedData()
		{
			StartRun("ZombieZone");
			Game.AchvMan.BigZombiesKilled = 5;
			Run("wait 1");
			Die();
			Run("click Menu", "wait 6", "click wipe");
			Restart();
			Run("wait 0.1");
			// After the wipe and a restart, the personal best and the award both read as if they
			// were never earned.
			Assert.Equal("Personal Best: 0", Get<UILabel>("Root2D/GameEnd/AchZZ/ZZPB").text);
			Assert.Equal(0.25f, Get<UIWidget>("Root2D/GameEnd/AchZZ/BiggerBrains").alpha);
		}
	}
}
