using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Xunit;
using Xunit.Abstractions;

namespace Tests
{
	public class AchivementsScratch
	{
		readonly ITestOutputHelper _o;
		public AchivementsScratch(ITestOutputHelper o) { _o = o; }

		static IEnumerable<object> Comps(object go) { return ((IEnumerable)go.GetType().GetField("components", BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(go)).Cast<object>(); }
		static object P(object o, string n) { var pr = o.GetType().GetProperty(n); return pr != null ? pr.GetValue(o) : o.GetType().GetField(n).GetValue(o); }

		static void Walk(object go, List<string> parts, string path)
		{
			var cs = Comps(go).ToList();
			var r = cs.FirstOrDefault(c => c.GetType().Name.EndsWith("Renderer"));
			bool shown = r != null && (bool)P(r, "enabled");
			foreach (var c in cs)
			{
				if (c.GetType().Name == "tk2dTextMesh" && shown) parts.Add(path + ":'" + P(c, "text") + "'");
				if (c.GetType().Name == "tk2dSprite") parts.Add(path + "#" + P(c, "spriteId") + (shown ? "" : "(hidden)") + " " + P(c, "color"));
			}
			foreach (var t in ((IEnumerable)P(go, "transform")).Cast<object>()) Walk(P(t, "gameObject"), parts, path + "/" + P(P(t, "gameObject"), "name"));
		}

		public static string Look(Device d, string name)
		{
			var parts = new List<string>();
			foreach (var go in (IEnumerable)d.Static("UnityEngine.GameObject", "FindGameObjectsWithTag", "AchivementMedal"))
			{
				var t = P(go, "transform"); var path = "";
				for (var x = t; x != null; x = P(x, "parent")) path = P(P(x, "gameObject"), "name") + "/" + path;
				parts.Add(path + " shown=" + P(Comps(go).First(c => c.GetType().Name.EndsWith("Renderer")), "enabled") + " id=" + P(Comps(go).First(c => c.GetType().Name == "tk2dSprite"), "spriteId"));
			}
			return string.Join("\n", parts);
		}

		public static string LookAt(Device d, string name)
		{
			var parts = new List<string>();
			Walk(d.Static("UnityEngine.GameObject", "Find", name), parts, name);
			return string.Join(" | ", parts);
		}

		[Fact]
		public void Google()
		{
			var d = new Device();
			d.Run("wait 3");
			var asm = d.Static("Assets.Scripts.Com.Scenes.RoomItems", "Items").GetType().GetGenericArguments()[0].Assembly;
			var en = asm.GetType("Assets.Scripts.Com.Enums+Achives");
			d.Static("Assets.Scripts.Com.Achives.AchiveDirectory", "AchivePlusOne", Enum.Parse(en, "Drill"));
			d.Static("Assets.Scripts.Com.Achives.AchiveDirectory", "AchivePlusOne", Enum.Parse(en, "Camera"));
			d.Static("Assets.Scripts.Com.Achives.AchiveDirectory", "ReparedItemPlusOne");
			_o.WriteLine(d.Run("wait 5\ntap AchievementsButton\nwait 3\ntap GoogleButton"));
		}

		[Fact]
		public void Board()
		{
			var d = new Device();
			d.Run("wait 3");
			foreach (var kv in new Dictionary<string, int> { { "Bolt", 4 }, { "GodCow", 1 }, { "AchiveCamera", 3 }, { "FixikRank1", 3 } })
				d.Static("UnityEngine.PlayerPrefs", "SetInt", kv.Key, kv.Value);
			d.Run("wait 5\ntap AchievementsButton\nwait 3");
			foreach (var n in new[] { "Bolt", "GodCow", "Camera", "FixikRank1", "Spider", "NewYearTree" }) _o.WriteLine(LookAt(d, n));
		}

		[Fact]
		public void Explore()
		{
			var d = new Device();
			d.Run("wait 3");
			foreach (var kv in new Dictionary<string, int> { { "AchiveCamera", 3 }, { "AchiveCameraForResived", 2 }, { "FixikRank1", 3 }, { "FixikRank1ForResived", 1 } })
				d.Static("UnityEngine.PlayerPrefs", "SetInt", kv.Key, kv.Value);
			_o.WriteLine(d.Run("wait 5\ntap StartButton\nwait 4\ntap AchiveWindow\nwait 0.4"));
			_o.WriteLine(Look(d, ""));
			_o.WriteLine(d.Run("wait 0.5"));
			_o.WriteLine(Look(d, ""));
		}
	}
}
