/*
 * Plays whole runs in each mode through to the end screen. Along the way it checks states,
 * timings, HUD and end-screen labels, music, and the end-screen and pause buttons. Waits add up on
 * the game clock after the same seed.
 */
using System.Linq;
using SuperZombie;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class RunTests : GameTest
	{
		[Fact]
		public void ZombieZoneRunsUntilAZombiesTouchThenShowsTheEndScreen()
		{
			// One second after the mode is chosen the studio intro is running, and kick-off has
			// come by 6.7 seconds.
			Run("seed 7", "wait 11", "click ZombieZone", "wait 1");
			Assert.Equal(GameState.GameIntro, Game.State);
			Assert.True(Playing("MusicGameStudio"));
			Assert.True(Playing("announcerStudioZombieZone"));

			Run("wait 5.7");
			Assert.Equal(GameState.Game, Game.State);
			Assert.True(Runner.KickedOff);
			Assert.True(Visible("Root2D/Go") > 0f);
			Run("wait 1.5");
			Assert.True(Game.PitchMan.Offset > 0f);

			float y = Runner.Position.y;
			Run("hold w 1");
			// Holding up for one second raises the runner 200, and half a second down lowers it
			// 100, so both move at 200 a second.
			Assert.Equal(y + 200f, Runner.Position.y, 0);
			Run("hold down 0.5");
			Assert.Equal(y + 100f, Runner.Position.y, 0);

			Run("wait 3");
			Assert.NotEmpty(Active());
			Game.SpawnMan.Active = false;
			// The score label shows points and yards added together.
			Assert.Equal((Game.Score + Game.Yards).ToString(), Get<UILabel>("Root2D/HUD/ZZ/ScoreText").text);

			Place(CharType.SlowZombie);
			Run("wait 0.1");
			Assert.Equal(GameState.Sponsor, Game.State);
			// Yards are kept from the moment of death, so the end screen can be checked against
			// them.
			int yards = Game.Yards;
			Run("wait 3");
			// The end screen is still hidden after three seconds and shows by four.
			Assert.False(Object("Root2D/GameEnd/GameEndZZ").activeInHierarchy);
			Run("wait 1");
			Assert.Equal(GameState.GameOver, Game.State);
			Assert.Equal((Game.Score + yards).ToString(), Get<UILabel>("Root2D/GameEnd/GameEndZZ/ZZScore").text);
			Assert.Equal(yards + " Yards", Get<UILabel>("Root2D/GameEnd/GameEndZZ/Player/Label").text);
			Assert.Equal("x 0", Get<UILabel>("Root2D/GameEnd/GameEndZZ/SlowZombie/Label").text);
			Assert.True(Playing("MusicGameGameOver"));
		}

		[Fact]
		public void RunningManShowsTheYardsThenTheDistance()
		{
			StartRun("RunningMan");
			Assert.True(Object("Root2D/HUD/RM").activeInHierarchy);
			Assert.False(Object("Root2D/HUD/ZZ").activeInHierarchy);
			Run("wait 2");
			Assert.Equal(Game.Yards.ToString(), Get<UILabel>("Root2D/HUD/RM/YardsText").text);

			// Detonating the placed zombie counts as a kill, raising the streak to 1.
			Place(CharType.FastZombie).Detonate();
			Assert.Equal("1", Get<UILabel>("Root2D/HUD/RM/KillStreakText").text);
			Die();
			Assert.True(Game.Yards > 0);
			Assert.Equal(Game.Yards + " Yards", Get<UILabel>("Root2D/GameEnd/GameEndRM/RMScore").text);
		}

		[Fact]
		public void BabeMagnetCountsTheCheerleadersCollected()
		{
			StartRun("BabeMagnet");
			Place(CharType.CheerLeader);
			Run("wait 0.2");
			Assert.Equal("1", Get<UILabel>("Root2D/HUD/BM/BabesText").text);
			Assert.Equal(100, Game.Score);
			Assert.Equal(1, Game.AchvMan.CheerleadersCollected);

			Die();
			Assert.Equal("1 Babes Rescued", Get<UILabel>("Root2D/GameEnd/GameEndBM/BMScore").text);
		}

		[Fact]
		public void TotalCarnageFiresFromKickOffAndEndsCompleteOnTheClock()
		{
			// Spawning stays on here. Immunity keeps hazards from ending the run before the clock
			// does.
			StartRun("TotalCarnage", spawning: true);
			Assert.True(Runner.HasPowerUp(PowerUpType.MachineGun));
			Assert.Contains(Engine.Objects, o => o.GetComponent<Bullet>()?.Active == true);
			Runner.Immune = true;

			Run("wait 10");
			Assert.True(Runner.HasPowerUp(PowerUpType.MachineGun));
			// Parsed with the invariant culture so the decimal point reads the same on any
			// machine.
			float left = float.Parse(Get<UILabel>("Root2D/HUD/TC/TimeText").text, System.Globalization.CultureInfo.InvariantCulture);
			Assert.InRange(left, 30f - Game.TotalCarnageTimer - 0.1f, 30f - Game.TotalCarnageTimer + 0.1f);

			Run("wait 21");
			// More than 31 seconds past kick-off the 30 second clock has run out, and the run ends
			// with the celebration animation.
			Assert.Equal(GameState.Sponsor, Game.State);
			Assert.Equal(AnimationSets.PlayerCelebrationLoop, Runner.GetComponent<SpriteAnim>().AnimSet);
			Run("wait 4");
			Assert.True(Game.Score > 0);
			Assert.Equal((Game.Score + Game.Yards).ToString(), Get<UILabel>("Root2D/GameEnd/GameEndTC/TCScore").text);
		}

		[Fact]
		public void EndScreenButtonsLeadToTheAwardsPageTheMenuAndANewRun()
		{
			StartRun("ZombieZone");
			Place(CharType.BigZombie);
			// Skip cuts the sponsor screen short, reaching the end screen a second after the hit.
			Run("wait 1", "click Skip");
			Assert.Equal(GameState.GameOver, Game.State);
			Assert.True(Object("Root2D/GameEnd/GameEndZZ").activeInHierarchy);

			Run("click AchievementsEnd");
			// Reached from the end screen, the awards page shows its GEButtons set, not FEButtons.
			Assert.True(Object("Root2D/GameEnd/AchZZ/GEButtons").activeInHierarchy);
			Assert.False(Object("Root2D/GameEnd/AchZZ/FEButtons").activeInHierarchy);
			Run("click Points");
			Assert.True(Object("Root2D/GameEnd/GameEndZZ").activeInHierarchy);

			// PlayAgain starts a new run at once, with the score label back at zero.
			Run("click PlayAgain");
			Assert.Equal(GameState.Game, Game.State);
			Assert.Equal("0", Get<UILabel>("Root2D/HUD/ZZ/ScoreText").text);
			Assert.False(Object("Root2D/GameEnd/GameEndZZ").activeInHierarchy);

			Run("wait 3");
			Die();
			Run("click Menu");
			Assert.Equal(GameState.FrontEnd, Game.State);
			Assert.True(Object("Root2D/FrontEnd").activeInHierarchy);
			Assert.False(Object("Root2D/HUD").activeInHierarchy);
		}

		[Fact]
		public void PauseStopsTimeAndSoundUntilResumed()
		{
			// On the menu, p does nothing, so pausing needs a run.
			Run("wait 12", "press p");
			Assert.False(Game.Paused);

			StartRun("ZombieZone");
			Run("press p");
			Assert.True(Game.Paused);
			// Pause stops game time and mutes all audio, so the pitch offset stays put through a
			// wait.
			Assert.Equal(0f, Time.timeScale);
			Assert.Equal(0f, AudioListener.volume);
			Assert.True(Object("Root2D/Paused").activeInHierarchy);
			float offset = Game.PitchMan.Offset;
			Run("wait 1");
			Assert.Equal(offset, Game.PitchMan.Offset);

			Run("click PausedResume", "wait 0.5");
			Assert.False(Game.Paused);
			Assert.Equal(1f, AudioListener.volume);
			Assert.True(Game.PitchMan.Offset > offset);

			// The focus command pauses the run as well.
			Run("focus");
			Assert.True(Game.Paused);
			Run("click PausedPlayAgain");
			Assert.Equal(GameState.Game, Game.State);
			Assert.False(Game.Paused);
			// Play again from the pause menu starts a fresh run that has not yet kicked off.
			Assert.False(Runner.KickedOff);

			Run("wait 3", "focus", "click PausedMenu");
			Assert.Equal(GameState.FrontEnd, Game.State);
			// Leaving by the menu sets time back to normal speed.
			Assert.Equal(1f, Time.timeScale);
		}
	}
}
