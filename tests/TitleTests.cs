/*
 * Checks the timing of the title sequence, the store buttons, and how the command runner reports
 * bad input.
 */
using System.Linq;
using SuperZombie;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class TitleTests : GameTest
	{
		[Fact]
		public void TitleSequencePlaysTheSplashThenTheRefereeThenTheMenu()
		{
			Run("seed 7", "wait 2");
			// Two seconds in, the splash is fully shown, the referee waits at x 600 and the menu
			// buttons are hidden.
			Assert.Equal(1f, Visible("Root2D/FrontEnd/EgoTV"));
			Assert.Equal(600f, Object("Root2D/FrontEnd/Referee").transform.localPosition.x);
			Assert.Equal(0f, Visible("Root2D/FrontEnd/ZombieZone"));

			Run("wait 5");
			float refereeX = Object("Root2D/FrontEnd/Referee").transform.localPosition.x;
			Assert.InRange(refereeX, -600f, 500f);
			Assert.True(Playing("MusicGameMainMenu"));

			Run("wait 5");
			Assert.Equal(1f, Visible("Root2D/FrontEnd/Logo"), 1);
			foreach (string button in new[] { "ZombieZone", "RunningMan", "BabeMagnet", "TotalCarnage", "Awards", "Credits", "Languages" })
				Assert.True(Visible("Root2D/FrontEnd/" + button) >= 1f, button);
			CharacterObject[] walking = Active().Where(c => c.XSpeed > 0f).ToArray();
			Assert.NotEmpty(walking);
			Vector3 before = walking[0].Position;
			Run("wait 0.5");
			// Characters with a positive XSpeed still move toward lower x.
			Assert.True(walking[0].Position.x < before.x);
		}

		[Fact]
		public void StoreLinksOpenTheStorePagesOnceOnScreen()
		{
			// Before the menu is shown the button cannot be clicked, and a message is printed
			// instead.
			Run("wait 1", "click GooglePlay");
			Assert.Contains("No button GooglePlay on screen.", Output.ToString());

			// Once on screen, each button writes a window open for its store page to the output.
			Run("wait 11", "click GooglePlay", "click AppStore");
			Assert.Contains("[page] window.open('https://play.google.com/store/apps/details?id=com.garrero.SZB','SuperZombieBowl Android')", Output.ToString());
			Assert.Contains("[page] window.open('https://itunes.apple.com/us/app/super-zombie-bowl/id959258813?mt=8','SuperZombieBowl iOS')", Output.ToString());
		}

		[Fact]
		public void MisspeltCommandsGetAMessageAndTheRunGoesOn()
		{
			// A bad argument gives the same unknown-command message as a bad word, and the run
			// goes on.
			Run("jump", "wait soon", "click Nowhere", "wait 1");
			string[] lines = Output.ToString().Split('\n');
			Assert.Contains(lines, l => l.StartsWith("Unknown command or arguments: jump"));
			Assert.Contains(lines, l => l.StartsWith("Unknown command or arguments: wait soon"));
			Assert.Contains(lines, l => l.StartsWith("No button Nowhere on screen."));
			Assert.Equal(GameState.FrontEnd, Game.State);
		}
	}
}
