/*
 * Checks that touching a landmine, a mascot bomber or a lawnmower zombie ends a Zombie Zone run,
 * playing three runs in a row in one test.
 */
using SuperZombie;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class HazardTests : GameTest
	{
		[Fact]
		public void LandminesBombersAndLawnmowersKillTheRunner()
		{
			StartRun("ZombieZone");
			Vector3 rest = Object("Root3D/Camera3D").transform.localPosition;
			Place(CharType.Landmine);
			Run("wait 0.1");
			Assert.Equal(GameState.Sponsor, Game.State);
			Assert.True(Object("Root3D/Scorch1").activeSelf);
			Assert.NotEqual(rest, Object("Root3D/Camera3D").transform.localPosition);
			Assert.True(Playing("SmallExplosion"));
			Assert.Equal(0f, Get<UIWidget>("Root2D/Player").alpha);

			// Skip and PlayAgain start a fresh run that spawns again, so spawning is switched off
			// once more before each hazard is placed.
			Run("click Skip", "click PlayAgain", "wait 2.5");
			Game.SpawnMan.Active = false;
			Place(CharType.MascotBomber);
			Run("wait 0.1");
			Assert.Equal(GameState.Sponsor, Game.State);
			Assert.True(Object("Root3D/Scorch1").activeSelf);

			Run("click Skip", "click PlayAgain", "wait 2.5");
			Game.SpawnMan.Active = false;
			Place(CharType.LawnmowerZombie);
			Run("wait 0.1");
			Assert.Equal(GameState.Sponsor, Game.State);
			Assert.Equal(AnimationSets.LawnmowerPlayerDeathStart, Runner.GetComponent<SpriteAnim>().AnimSet);
		}
	}
}
