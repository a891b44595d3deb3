using System;
using System.Linq;
using Xunit;
using Xunit.Abstractions;

namespace Tests
{
	public class ScratchGame
	{
		readonly ITestOutputHelper _o;
		public ScratchGame(ITestOutputHelper o) { _o = o; }

		[Fact]
		public void Explore()
		{
			var d = new Device();
			d.Run("wait 3");
			var items = d.Static("Assets.Scripts.Com.Scenes.RoomItems", "Items");
			var asm = items.GetType().GetGenericArguments()[0].Assembly;
			var gc = asm.GetType("Assets.Scripts.Com.GlobalConsts");
			var en = asm.GetType("Assets.Scripts.Com.Enums+ItemType");
			var lv = asm.GetType("Assets.Scripts.Com.Enums+Level");
			gc.GetField("ItemForGameLevel").SetValue(null, Enum.Parse(en, Environment.GetEnvironmentVariable("ITEM") ?? "K_Oven"));
			gc.GetField("LevelForBackFromGame").SetValue(null, Enum.Parse(lv, "KitchenRoom"));
			d.Static("UnityEngine.Application", "LoadLevel", "GameScene");
			_o.WriteLine(d.Run(System.IO.File.ReadAllText("/tmp/cmds.txt")));
			foreach (var k in (Environment.GetEnvironmentVariable("PREFS") ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries))
				_o.WriteLine(k + "=" + d.Static("UnityEngine.PlayerPrefs", "GetInt", k, -99) + " " + d.Pref(k));
		}
	}
}
