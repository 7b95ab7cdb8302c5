using System;
using System.IO;
using System.Linq;
using Example;
using SuperZombie;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests
{
	/// <summary>
	/// Starts the game as the start does, with saved data in a file of the test's own, and
	/// catches what the game prints.
	/// </summary>
	public abstract class GameTest : IDisposable
	{
		protected Host Host;
		protected readonly StringWriter Output = new StringWriter();
		readonly TextWriter mConsole = Console.Out;
		readonly string mPrefs = Path.Combine(Path.GetTempPath(), "superzombie-test-" + Guid.NewGuid() + ".txt");

		protected GameTest()
		{
			Console.SetOut(Output);
			Host = new Host(mPrefs);
		}

		public void Dispose()
		{
			Console.SetOut(mConsole);
			File.Delete(mPrefs);
		}

		protected SuperZombieManager Game { get { return Host.Scene.Game; } }
		protected Player Runner { get { return Host.Scene.ThePlayer; } }

		protected void Run(params string[] commands)
		{
			foreach (string command in commands)
				Host.Run(command);
		}

		/// <summary>Quits as the engine does, then starts again on the same saved data.</summary>
		protected void Restart()
		{
			Run("quit");
			Host = new Host(mPrefs);
		}

		/// <summary>A GameObject by its path from a root, as `show` prints it.</summary>
		protected static GameObject Object(string path)
		{
			string[] parts = path.Split('/', 2);
			Transform root = Engine.Objects.First(o => o.transform.parent == null && o.name == parts[0]).transform;
			return (parts.Length > 1 ? root.Find(parts[1]) : root).gameObject;
		}

		protected static T Get<T>(string path) where T : class
		{
			return Object(path).GetComponent<T>();
		}

		protected static float Visible(string path)
		{
			return Host.Visible(Get<UIWidget>(path));
		}

		protected static bool Playing(string clip)
		{
			return Engine.Objects.SelectMany(o => o.GetComponents<AudioSource>()).Any(s => s.isPlaying && s.clip.name == clip);
		}

		/// <summary>Waits out the title sequence, starts the mode and waits past kick-off; without spawning, the pitch is cleared.</summary>
		protected void StartRun(string mode, bool spawning = false)
		{
			Run("seed 7", "wait 11", "click " + mode, "wait 8");
			Assert.True(Runner.KickedOff);
			Game.SpawnMan.Active = spawning;
			if (!spawning)
				Game.CharMan.Reset();
		}

		/// <summary>A character of the pool put on the pitch dx pitch units ahead of the runner.</summary>
		protected CharacterObject Place(CharType type, float dx = 0f, float dy = 0f)
		{
			CharacterObject character = Game.CharMan.GetFree(type);
			character.Reset();
			character.Position = new Vector3(Runner.Position.x + dx, Runner.Position.y + dy, 0f);
			return character;
		}

		protected PowerUp PlacePowerUp(PowerUpType type, float dx = 0f)
		{
			PowerUp pickup = Game.CharMan.GetFree(CharType.PowerUp).GetComponent<PowerUp>();
			pickup.SetType(type);
			pickup.Position = new Vector3(Runner.Position.x + dx, Runner.Position.y, 0f);
			return pickup;
		}

		/// <summary>The characters on the pitch.</summary>
		protected static CharacterObject[] Active()
		{
			return Engine.Objects.Select(o => o.GetComponent<CharacterObject>()).Where(c => c != null && c.Active).ToArray();
		}

		/// <summary>Ends the run on a big zombie and waits for the end screen.</summary>
		protected void Die()
		{
			Place(CharType.BigZombie);
			Run("wait 4.5");
			Assert.Equal(GameState.GameOver, Game.State);
		}
	}
}
