using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

namespace Tests
{
	// The "more apps" page, fed by the stand-in list server (stubs/AppsServer) started here on a free loopback port.
	public class AnotherAppsTests
	{
		const string Home = "wait 5\n";

		static Device Boot(AppsServer.Server server, string data = null)
		{
			return new Device(data, "--host", "appapi.example=127.0.0.1:" + server.Port);
		}

		// First start fetches and caches the list and icons; the page is offered from the next start on.
		static Device Cached(AppsServer.Server server)
		{
			var first = Boot(server);
			first.Run(Home);
			return Boot(server, first.Data);
		}

		[Fact]
		public void ListAndIconsAreCachedAndTheMoreAppsPageShowsThemInPagesThatSwipe()
		{
			using (var server = new AppsServer.Server(0))
			{
				var d = Cached(server);
				var cache = Path.Combine(d.Data, "AppCache");
				Assert.True(File.Exists(Path.Combine(cache, "AnotherAppsCache.xml")));
				Assert.Equal(6, Directory.GetFiles(cache, "icon_*.png").Length);
				var page = d.Run(Home + "tap MoreAppsButton\nwait 2\nscene");
				Assert.Equal(6, page.Split('\n').Count(l => l.Contains("AnotherAppButton_") && !l.Contains("\" on ")));
				Assert.Contains("AnotherAppButton_1 (-10, 0)", page);
				Assert.Contains("AnotherAppButton_6 (15, 0)", page);
				Assert.Contains("AnotherAppButton_6 (-10, 0)", d.Run("swipe -300\nwait 2\nscene"));
				Assert.Contains("AnotherAppButton_1 (-10, 0)", d.Run("swipe 300\nwait 2\nscene"));
			}
		}

		[Fact]
		public void TappingAnAppOpensItsLinkOrSaysOffline()
		{
			using (var server = new AppsServer.Server(0))
			{
				var d = Cached(server);
				d.Run(Home + "tap MoreAppsButton\nwait 2");
				Assert.Contains("[url] https://store.example/apps/details?id=example.puzzles", d.Run("tap AnotherAppButton_1"));
				var offline = d.Run("net off\ntap AnotherAppButton_2");
				Assert.Contains("[dialog]", offline);
				Assert.DoesNotContain("[url]", offline);
			}
		}

		[Fact]
		public void WithoutServerOrCacheThePageIsNotOffered()
		{
			var d = new Device();
			d.Run(Home);
			d = new Device(d.Data);
			var home = d.Run(Home + "tap MoreAppsButton\nwait 2\nscene");
			Assert.Contains("StartButton", home);
			Assert.DoesNotContain("AnotherAppButton_", home);
			Assert.False(Directory.Exists(Path.Combine(d.Data, "AppCache")) && Directory.GetFiles(Path.Combine(d.Data, "AppCache")).Any());
		}

		// A list whose icons could not be fetched (here: named on a host that is not mapped) leaves no app to show:
		// neither when it replaces a shown list during a start nor on the next start.
		[Fact]
		public void CachedListWithoutIconsIsNotOfferedAndNothingThrows()
		{
			var apps = Path.GetTempFileName();
			var list = File.ReadAllText(Path.Combine(AppContext.BaseDirectory, "apps.json"));
			File.WriteAllText(apps, list);
			using (var server = new AppsServer.Server(0, apps))
			{
				var shown = Cached(server);
				File.WriteAllText(apps, list.Replace("appapi.example/icons", "cdn.example/icons").Replace("\"title\": \"", "\"title\": \"New "));
				var page = shown.Run(Home + "tap MoreAppsButton\nwait 2\nswipe -300\nwait 2\nscene");
				Assert.Contains("AppsUpButton", page);
				Assert.DoesNotContain("AnotherAppButton_", page);
				Assert.DoesNotContain("[exception]", string.Join("\n", shown.Output));
				var d = Boot(server, shown.Data);
				var home = d.Run(Home + "tap MoreAppsButton\nwait 2\nscene");
				Assert.True(File.Exists(Path.Combine(d.Data, "AppCache", "AnotherAppsCache.xml")));
				Assert.Contains("StartButton", home);
				Assert.DoesNotContain("[exception]", string.Join("\n", d.Output));
			}
		}

		// Each visit of the page starts at its first page and swipes through its pages once.
		[Fact]
		public void SecondVisitStartsAtTheFirstPageAndStopsAtTheLast()
		{
			using (var server = new AppsServer.Server(0))
			{
				var d = Cached(server);
				d.Run(Home + "tap MoreAppsButton\nwait 2\nswipe -300\nwait 2\nback\nwait 2");
				Assert.Contains("AnotherAppButton_1 (-10, 0)", d.Run("tap MoreAppsButton\nwait 2\nscene"));
				Assert.Contains("AnotherAppButton_6 (-10, 0)", d.Run("swipe -300\nwait 2\nswipe -300\nwait 2\nscene"));
			}
		}
	}
}
