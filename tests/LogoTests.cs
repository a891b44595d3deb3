/*
 * Checks that the logo scene hands over to HomeScene between 1.5 and 2.5 seconds.
 */
using Xunit;

namespace Tests
{
	public class LogoTests
	{
		[Fact]
		public void LogoTimerLoadsHomeSceneAfterAboutTwoSeconds()
		{
			var device = new Device();
			Assert.DoesNotContain("HomeScene", device.Run("wait 1.5\nscene"));
			Assert.Contains("[scene] HomeScene", device.Run("wait 1\nscene"));
		}
	}
}
