using System;
using System.Linq;
using System.Collections.Generic;
using Xunit;
using Xunit.Abstractions;

namespace Tests
{
	public class ScratchAll
	{
		readonly ITestOutputHelper _o;
		public ScratchAll(ITestOutputHelper o) { _o = o; }
		static readonly string[] Hide = { "Hand", "Pliers", "Plunger", "Needle" }, Show = { "InsulatingTape", "Glue", "Soldering", "Welding", "Oiler" },
			Grime = { "Sponge", "Broom", "CottonSwab", "WaterCompressor" }, Foam = { "BuildingFoam", "GlassGlue" }, Combo = { "Glue", "Soldering" },
			Fasten = { "Screwdriver", "AdjustableWrench", "ScrewdriverStar", "RivetGun" };

		[Fact]
		public void All()
		{
			var fails = new List<string>();
			var names = Enum.GetNames(typeof(Assets.Scripts.Com.Enums.ItemType));
			for (int n = 0; n < names.Length; n++)
			{
				if (Environment.GetEnvironmentVariable("ONLY") != null && Environment.GetEnvironmentVariable("ONLY") != names[n]) continue;
				var d = new Device();
				var errs = new List<Exception>();
				var ue = d.Static("UnityEngine.EngineHost", "Objects").GetType().GetGenericArguments()[0].Assembly;
				ue.GetType("UnityEngine.EngineHost").GetField("ScriptError").SetValue(null, (Action<Exception>)(e => errs.Add(e)));
				d.Run("wait 3");
				var items = d.Static("Assets.Scripts.Com.Scenes.RoomItems", "Items");
				var asm = items.GetType().GetGenericArguments()[0].Assembly;
				var gc = asm.GetType("Assets.Scripts.Com.GlobalConsts");
				gc.GetField("ItemForGameLevel").SetValue(null, Enum.Parse(asm.GetType("Assets.Scripts.Com.Enums+ItemType"), names[n]));
				gc.GetField("LevelForBackFromGame").SetValue(null, Enum.Parse(asm.GetType("Assets.Scripts.Com.Enums+Level"), "KitchenRoom"));
				d.Static("UnityEngine.Application", "LoadLevel", "GameScene");
				var cmds = new List<string> { "wait 3" };
				bool combo = false;
				foreach (var k in new[] { n % 5, (n + 2) % 5 })
				{
					string part = new[] { "Junk", "Gap", "Dirt", "Hole", "Scratch" }[k];
					string tool = k == 0 ? Hide[n % 4] : k == 1 ? Show[n % 5] : k == 2 ? Grime[n % 4] : k == 3 ? Foam[n % 2] : Combo[n % 2];
					combo |= k == 4;
					cmds.Add("drag " + tool + "(Clone) to " + part + "(Clone)"); cmds.Add("wait 2");
				}
				var f = Fasten[n % 4];
				cmds.Add("drag " + f + "(Clone) to OldPart(Clone)"); cmds.Add("wait 2");
				cmds.Add("drag OldPart(Clone) to TrashBasket"); cmds.Add("wait 4");
				cmds.Add("drag NewPart(Clone) to OldPart(Clone)"); cmds.Add("wait 3");
				if (n % 3 != 1) { cmds.Add("drag " + f + "(Clone) to OldPart(Clone)"); cmds.Add("wait 2"); }
				if (combo) { cmds.Add("drag AirbrushYellow(Clone) to Scratch(Clone)"); cmds.Add("wait 2"); }
				cmds.Add("wait 5"); cmds.Add("scene");
				var outp = d.Run(string.Join("\n", cmds));
				errs.ForEach(e => _o.WriteLine("EXC " + names[n] + " " + e));
				var ok = errs.Count == 0 && outp.Contains("Tydysch/TydyschBackButton") && !outp.Contains("[error]") && !outp.Contains("Wrong");
				var bat = d.Pref("AppCache/Battery.cfg");
				_o.WriteLine(names[n] + " " + (ok ? "OK" : "FAIL") + " " + bat.Substring(0, 30));
				if (!ok) { fails.Add(names[n]); if (Environment.GetEnvironmentVariable("ONLY") != null) _o.WriteLine(outp); }
			}
			_o.WriteLine("FAILS: " + string.Join(",", fails));
		}
	}
}
