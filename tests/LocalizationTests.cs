/*
 * Boots devices with a set device language and checks the dialog texts: Russian where strings
 * exist, English for missing ones and for an unknown language.
 */
using Xunit;

namespace Tests
{
	public class LocalizationTests
	{
		[Fact]
		public void TextsComeInTheDeviceLanguageAndInEnglishWhereItHasNone()
		{
			var d = new Device(null, "--lang", "Russian");
			Assert.Contains("[dialog] Внимание | Выйти из игры? | [Да] [Нет]", d.Run("wait 5\nback"));
			Assert.Contains("[dialog] Внимание | No internet connection.", d.Run("answer no\nnet off\ntap RateButton"));
		}

		[Fact]
		public void AnUnknownDeviceLanguageGetsEnglish()
		{
			var d = new Device(null, "--lang", "Japanese");
			Assert.Contains("[dialog] Attention | Do you want to leave the game?", d.Run("wait 5\nback"));
		}
	}
}
