/*
 * Tests for the front-end menus: the credits slide-in with its fireworks, the language screen with
 * its fonts, Arabic shaping and a choice that survives a restart, and the hover growth of buttons.
 * Each test first waits twelve seconds and then clicks through the menus by button name.
 */
using System.Linq;
using SuperZombie;
using UnityEngine;
using Xunit;

namespace Tests
{
	public class FrontEndTests : GameTest
	{
		[Fact]
		public void CreditsSlideInWhileFireworksBurst()
		{
			Run("wait 12", "click Credits");
			Assert.False(Object("Root2D/FrontEnd").activeSelf);
			// Right after the click, the credit lines still sit at their starting x of 1200.
			Assert.Equal(1200f, Object("Root2D/Credits/Credit5").transform.localPosition.x);
			Assert.True(Playing("OnPlayerDeathCrowdCheer"));
			Run("wait 1.5");
			// At 1.5 s the first line is partway between its start and its resting place.
			Assert.InRange(Object("Root2D/Credits/Credit1").transform.localPosition.x, -565f, 1199f);
			Assert.Contains(Enumerable.Range(1, 6), i => Visible("Root2D/Credits/Firework" + i) > 0f);

			Run("wait 2");
			// By 3.5 s each line rests at its own x, compared to one decimal.
			float[] places = { -565f, -431f, -286f, -160f, -49f };
			for (int i = 0; i < places.Length; i++)
				Assert.Equal(places[i], Object("Root2D/Credits/Credit" + (i + 1)).transform.localPosition.x, 1);
			UISprite[] sparks = Enumerable.Range(1, 8).Select(i => Get<UISprite>("Root2D/Credits/Firework1/Spark" + i)).ToArray();
			// All eight sparks of one firework share the same red value.
			Assert.All(sparks, s => Assert.Equal(sparks[0].color.r, s.color.r));
			// Firework children are searched among every engine object, not under a fixed path.
			Assert.Contains(Engine.Objects.Select(o => o.GetComponent<FireworkChild>()).Where(c => c != null), c => c.GetComponent<UISprite>().alpha > 0f);

			Run("click BackFromCredits");
			Assert.True(Object("Root2D/FrontEnd").activeSelf);
			Assert.False(Object("Root2D/Credits").activeSelf);
		}

		[Fact]
		public void LanguagesRelocalizeTheLabelsAndTheChoiceIsKept()
		{
			Run("wait 12", "click Languages");
			Assert.False(Object("Root2D/FrontEnd").activeSelf);
			Run("click Arabic");
			// Under Arabic, shaped labels show their English text reversed.
			Assert.Equal("kaertS lliK", Get<UILabel>("Root2D/HUD/ZZ/KillStreak").text);
			Assert.Equal("ArabicFont", Get<UILabel>("Root2D/DebugLabel").trueTypeFont.name);
			// Labels on the language screen keep the Latin font and their own language's name.
			Assert.Equal("LatinFont", Get<UILabel>("Root2D/Languages/English/LabelNC").trueTypeFont.name);
			Assert.Equal("English", Get<UILabel>("Root2D/Languages/English/LabelNC").text);
			Assert.Equal(150, Get<UIWidget>("Root2D/GameEnd/GameEndZZ/Player/Label").width);
			// Widths change with the language: this score label is 196 under Arabic and 186 under
			// Russian.
			Assert.Equal(196, Get<UIWidget>("Root2D/GameEnd/GameEndBM/BMScore").width);
			// The choice is stored at once under the "Language" key.
			Assert.Equal("Arabic", PlayerPrefs.GetString("Language"));

			Run("click Russian");
			Assert.Equal("Kill Streak", Get<UILabel>("Root2D/HUD/ZZ/KillStreak").text);
			Assert.Equal("Personal Best: 0", Get<UILabel>("Root2D/GameEnd/AchZZ/ZZPB").text);
			Assert.Equal(186, Get<UIWidget>("Root2D/GameEnd/GameEndBM/BMScore").width);
			Run("click BackFromLanguages");
			Assert.True(Object("Root2D/FrontEnd").activeSelf);

			Restart();
			Run("wait 0.1");
			// After a restart the saved choice is applied again, with its font.
			Assert.Equal("Russian", Localization.language);
			Assert.Equal("ExtendedFont", Get<UILabel>("Root2D/HUD/ZZ/KillStreak").trueTypeFont.name);
		}

		[Theory]
		[InlineData("English", "LatinFont")]
		[InlineData("Greek", "ExtendedFont")]
		[InlineData("Simplified Chinese", "CJKFont")]
		[InlineData("Thai", "ThaiFont")]
		[InlineData("Arabic", "ArabicFont")]
		public void EachLanguageGetsItsFontAndOnlyArabicIsShaped(string language, string font)
		{
			// Thai is chosen first, so every case changes away from another language; the Thai
			// case clicks it twice.
			Run("wait 12", "click Languages", "click Thai", "click " + language);
			UILabel caption = Get<UILabel>("Root2D/HUD/RM/KillStreak");
			Assert.Equal(font, caption.trueTypeFont.name);
			Assert.Equal(language == "Arabic" ? "kaertS lliK" : "Kill Streak", caption.text);
			// Only Arabic turns the label's UILocalize off.
			Assert.Equal(language != "Arabic", caption.GetComponent<UILocalize>().enabled);
		}

		[Fact]
		public void ButtonsGrowUnderThePointerAndResetOnEveryScreenChange()
		{
			Run("wait 12", "hover ZombieZone on", "wait 0.3");
			Transform button = Object("Root2D/FrontEnd/ZombieZone").transform;
			// At 0.3 s the button is still growing; after 1.3 s it has settled at 1.175, and two
			// seconds after the pointer leaves it is back at 1.
			Assert.InRange(button.localScale.x, 1.05f, 1.17f);
			Run("wait 1");
			Assert.Equal(1.175f, button.localScale.x, 2);
			Run("hover ZombieZone off", "wait 2");
			Assert.Equal(1f, button.localScale.x, 2);

			Run("hover Credits on", "wait 1", "click Credits");
			// Changing screens resets the hovered button to scale 1 at once.
			Assert.Equal(1f, Object("Root2D/FrontEnd/Credits").transform.localScale.x);
		}
	}
}
