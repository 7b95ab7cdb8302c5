/*
 * Checks the music changes around kick-off, the audio pool's per-clip throttle, its fades and
 * stops, and the announcer's rule of one line at a time with each milestone spoken once.
 */
using System.Linq;
using SuperZombie;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class SoundTests : GameTest
	{
		/// <summary>
		/// Single throws unless exactly one playing source holds the clip, so each lookup also
		/// rules out duplicates.
		/// </summary>
		static AudioSource Source(string clip)
		{
			return Engine.Objects.SelectMany(o => o.GetComponents<AudioSource>()).Single(s => s.isPlaying && s.clip.name == clip);
		}

		[Fact]
		public void StudioTracksFadeAsTheRunnerLeavesThenTheGameMusicLoops()
		{
			Run("seed 7", "wait 11", "click ZombieZone", "wait 4.3");
			// 4.3 seconds after the mode is chosen, the studio tracks are part way through their
			// fade.
			Assert.InRange(Source("MusicGameStudio").volume, 0.01f, 0.99f);
			Assert.InRange(Source("StudioCrowd").volume, 0.01f, 0.74f);
			Run("wait 0.6");
			Assert.False(Playing("MusicGameStudio"));
			Assert.True(Playing("MusicGameIntro"));
			Game.SpawnMan.Active = false;
			Run("wait 4.2");
			Assert.False(Playing("MusicGameIntro"));
			Assert.True(Playing("MusicGameGameLoop"));
		}

		[Fact]
		public void ThePoolThrottlesEachClipAndFadesOnRequest()
		{
			Run("wait 1");
			AudioManager audio = AudioManager.instance;
			Assert.NotEqual(-1, audio.Play(AudioClips.BigZombieDeath1));
			// Playing the same clip again straight away is refused with -1, while RefDeath plays
			// twice, so the throttle depends on the clip.
			Assert.Equal(-1, audio.Play(AudioClips.BigZombieDeath1));
			Assert.NotEqual(-1, audio.Play(AudioClips.RefDeath));
			Assert.NotEqual(-1, audio.Play(AudioClips.RefDeath));
			Run("wait 1.1");
			int loop = audio.Play(AudioClips.BigZombieDeath1, true);
			Assert.NotEqual(-1, loop);

			audio.FadeAndEnd(loop, 0.5f);
			Run("wait 0.25");
			Assert.InRange(Source("BigZombieDeath1").volume, 0.4f, 0.6f);
			Run("wait 0.3");
			Assert.False(audio.IsPlaying(loop));

			int stopped = audio.Play(AudioClips.RefDeath, true);
			audio.FadeAndEnd(stopped, 0.5f);
			audio.Stop(stopped);
			// A stop during a fade frees the handle, and the next play gets it back. The cancelled
			// fade does not end the new sound.
			Assert.Equal(stopped, audio.Play(AudioClips.RefDeath, true));
			Run("wait 0.6");
			Assert.True(audio.IsPlaying(stopped));
		}

		[Fact]
		public void TheAnnouncerSpeaksOneLineAtATimeAndEachMilestoneOnce()
		{
			StartRun("ZombieZone");
			Run("wait 3");
			Announcer announcer = Game.TheAnnouncer;
			announcer.Play(AnnouncerClips.announcerStadiumSponsorScreen, false);
			announcer.Play(AnnouncerClips.cheerleaderSaved09, false);
			Assert.True(Playing("announcerStadiumSponsorScreen"));
			Assert.False(Playing("cheerleaderSaved09"));
			// Without the flag a second line is not played. With it, the current line is cut off.
			announcer.Play(AnnouncerClips.cheerleaderSaved09, true);
			Assert.False(Playing("announcerStadiumSponsorScreen"));

			Run("wait 2.5");
			for (int i = 0; i < 20; i++)
				Game.AddScore(1, true, Vector3.zero);
			Run("wait 0.1");
			Assert.True(Playing("announcerStadiumKillStreak20"));
			// Seven seconds lets the streak lapse. The second twenty kills rebuild it, but the
			// milestone is not announced again.
			Run("wait 7");
			for (int i = 0; i < 20; i++)
				Game.AddScore(1, true, Vector3.zero);
			Run("wait 0.1");
			Assert.False(Playing("announcerStadiumKillStreak20"));

			while (Game.Yards < 1000)
				Run("wait 0.5");
			Assert.True(Playing("announcerStadium1000Yards"));
		}
	}
}
