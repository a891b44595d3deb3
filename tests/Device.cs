using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Runtime.Loader;

namespace Tests
{
	// One device boot: the player, the game and the stand-ins loaded afresh (so no static state of an earlier
	// boot is left), driven by the player's own commands. The data folder outlives the boot, as on a device.
	public sealed class Device
	{
		static readonly string[] Own = { "Player", "Assembly-CSharp", "UnityEngine", "Plugins" };
		readonly Context _context = new Context();
		readonly object _host;
		public readonly string Data;

		sealed class Context : AssemblyLoadContext
		{
			public Context() : base(true) { }

			protected override Assembly Load(AssemblyName name)
			{
				return Own.Contains(name.Name)
					? LoadFromAssemblyPath(Path.Combine(AppContext.BaseDirectory, name.Name + ".dll"))
					: null;
			}
		}

		public Device(string data = null, params string[] args)
		{
			Data = data ?? Directory.CreateTempSubdirectory("device").FullName;
			var player = _context.LoadFromAssemblyName(new AssemblyName("Player"));
			_host = Activator.CreateInstance(player.GetType("Player.Host"), new object[] { new[] { "--quiet", "--data", Data }.Concat(args).ToArray() });
			Call("Boot");
		}

		public List<string> Output
		{
			get { return (List<string>)_host.GetType().GetField("Output").GetValue(_host); }
		}

		object Call(string method, params object[] args)
		{
			return _host.GetType().GetMethod(method).Invoke(_host, args);
		}

		// Runs the player's commands, one a line; returns what they printed.
		public string Run(string commands)
		{
			var from = Output.Count;
			foreach (var line in commands.Split('\n'))
			{
				Call("Execute", line);
			}
			return string.Join("\n", Output.Skip(from));
		}

		// A static member of a type of the game or the stand-ins, in this boot.
		public object Static(string type, string member, params object[] args)
		{
			var t = _context.Assemblies.Select(a => a.GetType(type)).First(a => a != null);
			const BindingFlags all = BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic;
			var m = t.GetMethod(member, all);
			if (m != null)
			{
				return m.Invoke(null, args);
			}
			var p = t.GetProperty(member, all);
			return p != null ? p.GetValue(null) : t.GetField(member, all).GetValue(null);
		}

		public string Pref(string key)
		{
			var v = Static("UnityEngine.PlayerPrefs", "GetString", key, null);
			return (string)v;
		}
	}
}
