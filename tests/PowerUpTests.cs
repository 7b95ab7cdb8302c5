/*
 * Drives each power-up through a run with spawning off. A pickup placed on the runner is taken
 * within a tenth of a second. Characters are then placed to see what the power-up does to them,
 * the score, the bar, the sounds and the pitch speed.
 */
using System.Linq;
using SuperZombie;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class PowerUpTests : GameTest
	{
		[Fact]
		public void ChainsawBarRunsDownThenTheAnnouncerSpeaks()
		{
			StartRun("ZombieZone");
			PlacePowerUp(PowerUpType.ChainSaw);
			Run("wait 0.1");
			Assert.True(Runner.HasPowerUp(PowerUpType.ChainSaw));
			Assert.Equal("Chainsaw", Get<UILabel>("Root2D/PowerUpBar/OuterText").text);
			Assert.True(Playing("ChainSawIdleLoop"));
			Run("wait 1");
			Assert.True(Visible("Root2D/PowerUpBar/InnerText") > 0f);
			// The bar drains by moving its panel's clip offset, so a smaller x two seconds later
			// shows time running down.
			float clip = Get<UIPanel>("Root2D/PowerUpBar").clipOffset.x;
			Run("wait 2");
			Assert.True(Get<UIPanel>("Root2D/PowerUpBar").clipOffset.x < clip);

			Place(CharType.SlowZombie);
			Run("wait 0.1");
			Assert.Equal(1, Game.AchvMan.ZombieKilledByChainsaw);
			Assert.Equal(50 + 10, Game.Score);

			// By now the chainsaw has run out, and the announcer picks one of three post-power-up
			// lines, so any of them passes.
			Run("wait 5");
			Assert.False(Runner.HasAnyPowerUp());
			Assert.Contains(new[] { "announcerStadiumPostPowerUp01", "announcerStadiumPostPowerUp02", "announcerStadiumPostPowerUp03" }, Playing);
			Run("wait 1");
			Assert.False(Object("Root2D/PowerUpBar").activeSelf);
			Assert.False(Playing("ChainSawIdleLoop"));
		}

		[Fact]
		public void DetonatorKillsEveryCharacterOnThePitchAndShakesTheCamera()
		{
			StartRun("ZombieZone");
			// Three characters are spread well ahead, above and below, so only the detonator
			// reaches them.
			CharacterObject[] zombies = { Place(CharType.SlowZombie, 300f), Place(CharType.BigZombie, 350f, 100f), Place(CharType.MascotBomber, 400f, -100f) };
			Vector3 rest = Object("Root3D/Camera3D").transform.localPosition;
			PlacePowerUp(PowerUpType.Detonator);
			Run("wait 0.1");
			Assert.Equal(3, Game.AchvMan.ZombieKilledByDetonator);
			Assert.Equal(1, Game.AchvMan.Detonations);
			// Each term after the first two is multiplied by a rising streak, two and then three.
			Assert.Equal(50 + 10 + 50 * 2 + 25 * 3, Game.Score);
			Assert.Equal(AnimationSets.BigZombieDetonate, zombies[1].GetComponent<SpriteAnim>().AnimSet);
			Assert.NotEqual(rest, Object("Root3D/Camera3D").transform.localPosition);
			Assert.True(Playing("Detonator"));
			Assert.False(Runner.HasAnyPowerUp());
			Assert.True(Object("Root3D/Scorch1").activeSelf);
		}

		[Fact]
		public void ChargeSpeedsThePitchUpThenEasesItBack()
		{
			StartRun("ZombieZone");
			PlacePowerUp(PowerUpType.Charge);
			Run("wait 1");
			Assert.Equal(400f, Game.PitchMan.TargetSpeed);
			// The target changes at once but the speed eases toward it, so a second in it sits
			// between the old speed and the new target.
			Assert.InRange(Game.PitchMan.Speed, 250f, 399f);
			Place(CharType.FastZombie);
			Run("wait 0.1");
			Assert.Equal(1, Game.AchvMan.ZombieKilledByCharging);

			Run("wait 5.5");
			Assert.Equal(200f, Game.PitchMan.TargetSpeed);
			float speed = Game.PitchMan.Speed;
			Run("wait 1");
			// After the charge ends the speed eases back down, still above the 200 target a second
			// later.
			Assert.InRange(Game.PitchMan.Speed, 201f, speed - 1f);
		}

		[Fact]
		public void PheromoneDriftsZombiesOffTheRunnersLineAndKeepsThemOff()
		{
			StartRun("ZombieZone");
			PlacePowerUp(PowerUpType.Pheromone);
			Run("wait 0.1");
			Assert.True(Object("Root2D/Player/Pheromone").activeSelf);
			CharacterObject above = Place(CharType.SlowZombie, 600f, 60f);
			CharacterObject below = Place(CharType.SlowZombie, 600f, -60f);
			CharacterObject cheerleader = Place(CharType.CheerLeader, 600f, 60f);
			Run("wait 0.5");
			// Zombies placed 60 above and below are pushed out to about 80 from the runner's line,
			// while the cheerleader keeps its place.
			Assert.InRange(above.Position.y - Runner.Position.y, 80f, 82f);
			Assert.InRange(Runner.Position.y - below.Position.y, 80f, 82f);
			Assert.Equal(Runner.Position.y + 60f, cheerleader.Position.y, 0);

			Place(CharType.FastZombie);
			Run("wait 0.1");
			// While the pheromone lasts, a zombie placed on the runner does not end the run.
			Assert.NotEqual(GameState.Sponsor, Game.State);
		}

		[Fact]
		public void MachineGunShootsAndAPickupWhileHoldingOneIsIgnored()
		{
			StartRun("ZombieZone");
			PlacePowerUp(PowerUpType.MachineGun);
			Run("wait 0.1");
			// The charge pickup leaves the pitch but the machine gun stays the held power-up.
			PowerUp charge = PlacePowerUp(PowerUpType.Charge);
			Run("wait 0.1");
			Assert.True(Runner.HasPowerUp(PowerUpType.MachineGun));
			Assert.False(charge.Active);

			CharacterObject zombie = Place(CharType.SlowZombie, 400f);
			Run("wait 1");
			Assert.Equal(AnimationSets.SlowZombieMachineGunDeath, zombie.GetComponent<SpriteAnim>().AnimSet);
			Assert.Equal(1, Game.AchvMan.SlowZombiesKilled);
			Assert.Equal(50 + 50 + 10, Game.Score);
			Place(CharType.ZombieHand);
			Run("wait 0.1");
			Assert.Equal(1, Game.AchvMan.ZombieHandsKilled);
			Assert.Equal(0, Game.AchvMan.ZombieKilledByCharging);
		}

		[Fact]
		public void TotalCarnageTargetsRefereesCheerleadersAndBombersThatDropDetonators()
		{
			StartRun("TotalCarnage");
			CharacterObject referee = Place(CharType.Referee, 300f);
			Run("wait 0.5");
			Assert.Equal(1, Game.AchvMan.RefereeDeaths);
			Assert.Equal(AnimationSets.RefereeMachineGunDeath, referee.GetComponent<SpriteAnim>().AnimSet);
			Place(CharType.CheerLeader, 300f);
			Run("wait 0.5");
			Assert.Equal(1, Game.AchvMan.CheerleaderDeaths);
			// Four awards at streaks one to four, each multiplied by the streak at that moment.
			Assert.Equal(100 * 1 + 100 * 2 + 50 * 3 + 50 * 4, Game.Score);

			CharacterObject bomber = Place(CharType.MascotBomber, 300f);
			Run("wait 0.5");
			Assert.Equal(1, Game.AchvMan.MascotBombersKilled);
			// A shot bomber leaves a power-up pickup within five units of where it died.
			Assert.True(Game.CharMan.NearTo(CharType.PowerUp, bomber.Position, 5f));
		}
	}
}
