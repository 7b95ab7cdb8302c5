/*
 * Checks the game's rules directly: scoring with the kill streak, depth and scale by height, the
 * spawn roll and marching band, the power-up deal, the meat shield and the zombie hand. Some tests
 * change level data in place or call a private method by reflection.
 */
using System.Linq;
using System.Reflection;
using SuperZombie;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class RuleTests : GameTest
	{
		[Fact]
		public void KillsScoreTimesTheStreakWhichLapsesAfterFiveSeconds()
		{
			StartRun("ZombieZone");
			for (int i = 0; i < 3; i++)
				Game.AddScore(10, true, Vector3.zero);
			Assert.Equal(60, Game.Score);
			Assert.Equal(3, Game.KillStreak);
			Assert.Equal("3", Get<UILabel>("Root2D/HUD/ZZ/KillStreakText").text);
			Assert.Contains(Engine.Objects, o => o.activeInHierarchy && o.GetComponent<Floater>() != null && o.GetComponent<UILabel>().text == "+10");

			// A kill worth nothing leaves the streak at 3, and a non-kill adds its 5 plainly,
			// giving 65.
			Game.AddScore(0, true, Vector3.zero);
			Game.AddScore(5, false, Vector3.zero);
			Assert.Equal(65, Game.Score);
			Assert.Equal(3, Game.KillStreak);

			// The streak lapses just after five seconds without a kill: still 3 at 4.9, gone by
			// 5.1.
			Run("wait 4.9");
			Assert.Equal(3, Game.KillStreak);
			Run("wait 0.2");
			Assert.Equal(0, Game.KillStreak);
		}

		[Theory]
		[InlineData(-900f, 254, 3f)]
		[InlineData(0f, 130, 2.469f)]
		[InlineData(900f, 20, 2f)]
		public void GetDepthScalesAndDrawsLowerCharactersInFront(float y, int depth, float scale)
		{
			// Needs no run. Lower characters (more negative y) get a higher depth and a larger
			// scale. The 2.469 at zero shows the scale is not linear between 3 and 2.
			float actual;
			Assert.Equal(depth, Game.GetDepth(y, out actual));
			Assert.Equal(scale, actual, 3);
		}

		[Fact]
		public void SpawnRollPicksByThresholdAndABandMarchesInAColumn()
		{
			StartRun("ZombieZone");
			// With every chance zeroed and extras off, hands still appear, so the roll gives a
			// hand when no threshold is met.
			SpawnManager.LevelData level = Game.SpawnMan.ZombieZoneLevels[0];
			level.SlowZombieChance = level.MarchingBandChance = level.LawnmowerChance = level.ZombieHandChance = 0f;
			level.MascotBomberChance = level.FastZombieChance = level.BigZomebieChance = 0f;
			level.SpawnPowerUps = level.SpawnCheerLeaders = level.SpawnHazards = false;
			Game.CharMan.Reset();
			Game.SpawnMan.Active = true;
			Run("wait 1.3");
			CharacterObject[] spawned = Active();
			Assert.NotEmpty(spawned);
			Assert.All(spawned, c => Assert.Equal(CharType.ZombieHand, c.CharacterType));

			level.MarchingBandChance = 100f;
			Game.CharMan.Reset();
			Run("wait 1.2");
			CharacterObject[] band = Active().OrderBy(c => c.CharacterType).ToArray();
			Assert.Equal(new[] { CharType.MarchingBand0, CharType.MarchingBand1, CharType.MarchingBand2, CharType.MarchingBand3, CharType.MarchingBand4 }, band.Select(c => c.CharacterType));
			for (int i = 1; i < band.Length; i++)
			{
				// Each band member stands 32 below the one before it and further along x.
				Assert.Equal(band[i - 1].Position.y - 32f, band[i].Position.y, 2);
				Assert.True(band[i].Position.x > band[i - 1].Position.x);
			}
		}

		[Theory]
		[InlineData("ZombieZone", 6)]
		[InlineData("BabeMagnet", 7)]
		public void PowerUpShuffleDealsEachOnceARound(string mode, int slots)
		{
			StartRun(mode);
			MethodInfo shuffle = typeof(SpawnManager).GetMethod("SetPowerUpList", BindingFlags.Instance | BindingFlags.NonPublic);
			// The array is read once, so the check holds only if the shuffle refills this same
			// array.
			PowerUpType[] list = (PowerUpType[])typeof(SpawnManager).GetField("mPowerUpList", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(Game.SpawnMan);
			PowerUpType[] deal = { PowerUpType.MeatShield, PowerUpType.ChainSaw, PowerUpType.Charge, PowerUpType.Detonator, PowerUpType.MachineGun, PowerUpType.Pheromone, PowerUpType.MeatShield };
			for (int round = 0; round < 5; round++)
			{
				shuffle.Invoke(Game.SpawnMan, null);
				// Sorted, the dealt slots must match the deck, so each power-up comes once per
				// round. Babe Magnet's seventh slot adds a second meat shield.
				Assert.Equal(deal.Take(slots).OrderBy(p => p), list.Take(slots).OrderBy(p => p));
			}
		}

		[Fact]
		public void MeatShieldTakesFiveHitsThenTheRefereeIsDroppedBehind()
		{
			StartRun("ZombieZone");
			Place(CharType.Referee);
			Run("wait 0.1");
			Assert.True(Runner.HasPowerUp(PowerUpType.MeatShield));
			Assert.Equal(1, Game.AchvMan.RefereesCollected);
			Assert.Equal("Meat Shield", Get<UILabel>("Root2D/PowerUpBar/OuterText").text);

			for (int hit = 1; hit <= 4; hit++)
			{
				Place(hit == 4 ? CharType.ZombieHand : CharType.SlowZombie);
				Run("wait 0.1");
				// The shield starts at five, and each of the first four hits takes one and plays
				// the hit sound with that number.
				Assert.Equal(5 - hit, Runner.ShieldCount);
				Assert.True(Playing("RefHit" + hit), "RefHit" + hit);
			}
			Vector3 at = Runner.Position;
			Place(CharType.FastZombie);
			Run("wait 0.1");
			Assert.False(Runner.HasAnyPowerUp());
			Assert.Equal(3, Game.AchvMan.SlowZombiesKilled);
			Assert.Equal(1, Game.AchvMan.ZombieHandsKilled);
			Assert.Equal(1, Game.AchvMan.FastZombiesKilled);
			CharacterObject dropped = Active().Single(c => c.CharacterType == CharType.Referee);
			// The referee lands 75 to 85 units along x from where the runner stood before the
			// fifth hit.
			Assert.InRange(dropped.Position.x - at.x, 75f, 85f);
			Assert.Equal(AnimationSets.RefDeath, dropped.GetComponent<SpriteAnim>().AnimSet);
			Assert.True(Playing("RefDeath"));
		}

		[Fact]
		public void AHandHoldsTheRunnerFiveSecondsWithThePitchStopped()
		{
			StartRun("ZombieZone");
			Place(CharType.ZombieHand);
			Run("wait 0.1");
			Assert.True(Runner.Stuck);
			Assert.Equal(AnimationSets.PlayerHandLoop, Runner.GetComponent<SpriteAnim>().AnimSet);
			float offset = Game.PitchMan.Offset;
			float y = Runner.Position.y;
			// Holding up does not move a stuck runner, and the pitch does not scroll.
			Run("hold w 4.7");
			Assert.True(Runner.Stuck);
			Assert.Equal(offset, Game.PitchMan.Offset);
			Assert.Equal(y, Runner.Position.y);

			// The hand lets go by five seconds after the grab, and this counts as an escape.
			Run("wait 0.3");
			Assert.False(Runner.Stuck);
			Assert.Equal(1, Game.AchvMan.EscapedHand);
			Assert.Equal(Game.PitchMan.DefaultSpeed, Game.PitchMan.TargetSpeed);
			Assert.Equal(AnimationSets.PlayerRunLoop, Runner.GetComponent<SpriteAnim>().AnimSet);
		}
	}
}
