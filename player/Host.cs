/*
 * Turns command-line switches into EngineHost settings, boots the game at the Logo scene, then
 * turns each typed line into touches, key presses and frame steps. Execute skips blank and #
 * lines, echoes the rest and reports any exception as an [error] line, so one bad command does not
 * stop a script. Commands name objects by their name or by the end of their hierarchy path: Find
 * picks among the active colliders, and ScreenPoint turns that choice into a screen position
 * before the finger moves. Every printed line is kept in Output, whether or not it is echoed.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

namespace Player
{
	// The host program around the stand-in engine: its settings, the frame loop and the typed commands that
	// act as the player's finger, the Android back key and the answers to native dialogs.
	public class Host
	{
		/// <summary>
		/// Every printed line in order, kept even when Echo is off (--quiet).
		/// </summary>
		public readonly List<string> Output = new List<string>();
		public string ScriptFile;
		public bool Echo = true;

		/// <summary>
		/// True once EngineHost.QuitRequested is set, as the quit command does; Main stops reading
		/// lines then.
		/// </summary>
		public bool Ended
		{
			get { return EngineHost.QuitRequested; }
		}

		public Host(params string[] args)
		{
			var data = Path.Combine(Environment.CurrentDirectory, "player-data");
			var lang = SystemLanguage.English;
			var net = true;
			var hosts = new Dictionary<string, string>();
			// Switches that take a value read the next argument and skip past it. Any other
			// argument is the script file, and the last one wins. An unparsable --lang gives
			// SystemLanguage.Unknown, not English. Each --host name=value adds one map entry, and
			// a later one for the same name replaces it.
			for (var i = 0; i < args.Length; i++)
			{
				switch (args[i])
				{
					case "--data": data = args[++i]; break;
					case "--lang": lang = Enum.TryParse(args[++i], true, out SystemLanguage l) ? l : SystemLanguage.Unknown; break;
					case "--offline": net = false; break;
					case "--host":
						var pair = args[++i].Split('=');
						hosts[pair[0]] = pair[1];
						break;
					case "--quiet": Echo = false; break;
					default: ScriptFile = args[i]; break;
				}
			}
			EngineHost.Reset();
			Directory.CreateDirectory(data);
			EngineHost.DataFolder = data;
			EngineHost.DeviceLanguage = lang;
			EngineHost.HostMap = hosts;
			EngineHost.InternetReachable = net;
			// Engine reports and script exceptions both go through Print, so they land in Output
			// between the commands' echoes.
			EngineHost.Report = Print;
			EngineHost.ScriptError = e => Print("[exception] " + e);
		}

		public void Print(string line)
		{
			Output.Add(line);
			if (Echo)
			{
				Console.WriteLine(line);
			}
		}

		// Starts at the Logo scene as the device does.
		public void Boot()
		{
			// Scenes and the prefab source are set before the first LoadLevel, because scene
			// builders load prefabs while they build.
			Scenes.Register();
			EngineHost.ResourceProvider = Prefabs.Load;
			Application.LoadLevel("Logo");
			// One frame runs so the Logo scene is live before the first command.
			EngineHost.Step();
		}

		public void Execute(string line)
		{
			// "  tap Home Button " gives ["tap", "Home", "Button"]; repeated spaces make no empty
			// words.
			var words = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
			if (words.Length == 0 || words[0].StartsWith("#"))
			{
				return;
			}
			Print("> " + line.Trim());
			try
			{
				Run(words);
			}
			catch (Exception e)
			{
				Print("[error] " + e.GetType().Name + ": " + e.Message);
			}
		}

		void Run(string[] w)
		{
			switch (w[0])
			{
				case "wait":
					EngineHost.Run(Number(w[1]));
					break;
				case "tap":
					// The whole rest of the line is the name, spaces included; a tap is a
					// one-frame move that stays on the same point.
					var at = ScreenPoint(Find(Rest(w, 1)));
					Touch(at, at, 1);
					break;
				case "hold":
					// The last word is the time and the words between are the name: "hold
					// Pomogator 1.5" presses Pomogator, runs EngineHost.Run(1.5), then releases.
					var held = ScreenPoint(Find(string.Join(" ", w.Skip(1).Take(w.Length - 2))));
					EngineHost.TouchDown(held);
					EngineHost.Run(Number(w[w.Length - 1]));
					EngineHost.TouchUp(held);
					EngineHost.Step();
					EngineHost.Step();
					break;
				case "drag":
					var rest = Rest(w, 1);
					// The last " to " splits source from target, so a source name may contain " to
					// " but a target name may not.
					var to = rest.LastIndexOf(" to ", StringComparison.Ordinal);
					var from = Find(to < 0 ? string.Join(" ", w.Skip(1).Take(w.Length - 3)) : rest.Substring(0, to));
					if (to >= 0)
					{
						// aims at the target where it is at each step: the item may move while an instrument is dragged
						var target = Find(rest.Substring(to + 4));
						Touch(ScreenPoint(from), () => ScreenPoint(target), 10);
					}
					else
					{
						var start = ScreenPoint(from);
						// Without " to ", the last two words are a world x and y. They go through
						// the camera whose projection of the collider's centre lands within half a
						// pixel of the start point, and they keep the object's own z. If no camera
						// matches, First throws and the command ends with an error.
						var cam = tk2dUIManager.Cameras().First(a => Vector2.Distance(a.WorldToScreenPoint(from.bounds.center), start) < 0.5f);
						Vector2 end = cam.WorldToScreenPoint(new Vector3(Number(w[w.Length - 2]), Number(w[w.Length - 1]), from.transform.position.z));
						Touch(start, end, 10);
					}
					break;
				case "swipe":
					// Moves horizontally from the screen centre by the given pixels over 8 frames;
					// a negative value goes left.
					var centre = new Vector2(Screen.width / 2f, Screen.height / 2f);
					Touch(centre, centre + new Vector2(Number(w[1]), 0f), 8);
					break;
				case "back":
					EngineHost.PressKey(KeyCode.Escape);
					EngineHost.Step();
					EngineHost.Step();
					break;
				case "answer":
					// Any word but yes answers no.
					NativeDialogs.Answer(w[1] == "yes");
					EngineHost.Step();
					break;
				case "net":
					// Any word but on turns the network off.
					EngineHost.InternetReachable = w[1] == "on";
					Print("[net] " + w[1]);
					break;
				case "scene":
					ListScene();
					break;
				case "quit":
					EngineHost.QuitRequested = true;
					break;
				default:
					Print("[error] unknown command: " + w[0]);
					break;
			}
		}

		static string Rest(string[] w, int from)
		{
			return string.Join(" ", w.Skip(from));
		}

		static float Number(string s)
		{
			return float.Parse(s, CultureInfo.InvariantCulture);
		}

		// A finger: down, moves over the given frames, up.
		static void Touch(Vector2 from, Vector2 to, int frames)
		{
			Touch(from, () => to, frames);
		}

		/// <summary>
		/// With frames = 10 the moves land at 10%, 20% … 100% of the way, so the last move already
		/// reaches the target. to() is called again for each move and for the release, which lets
		/// drag follow a moving target. Two frames run after the release before the next command.
		/// </summary>
		static void Touch(Vector2 from, Func<Vector2> to, int frames)
		{
			EngineHost.TouchDown(from);
			EngineHost.Step();
			for (var i = 1; i <= frames; i++)
			{
				EngineHost.TouchMove(Vector2.Lerp(from, to(), (float)i / frames));
				EngineHost.Step();
			}
			EngineHost.TouchUp(to());
			EngineHost.Step();
			EngineHost.Step();
		}

		// The tappable objects: active, with an enabled collider.
		static IEnumerable<Collider> Tappable()
		{
			// Inactive objects and disabled colliders, such as an achievement window before its
			// collider is turned on, are neither tappable nor listed by scene.
			return UnityEngine.Object.FindObjectsOfType<Collider>()
				.Where(c => c.enabled && c.gameObject.activeInHierarchy);
		}

		static string PathOf(Transform t)
		{
			// Root first, e.g. BottomLeft/PomogatorBlock/Pomogator.
			return t.parent == null ? t.name : PathOf(t.parent) + "/" + t.name;
		}

		static Collider Find(string name)
		{
			// An exact name wins, and instantiated copies match through their "(Clone)" suffix.
			// Only then is the name tried as a path tail such as "PomogatorBlock/Pomogator", which
			// can pick one of several objects with the same name. The first match in
			// FindObjectsOfType order is taken.
			var found = Tappable().FirstOrDefault(c => c.name == name || c.name == name + "(Clone)")
				?? Tappable().FirstOrDefault(c => PathOf(c.transform).EndsWith("/" + name, StringComparison.Ordinal));
			if (found == null)
			{
				throw new ArgumentException("nothing tappable named '" + name + "' (see: scene)");
			}
			return found;
		}

		// Through the camera that shows the object, as the tk2d UI manager hit-tests.
		static Vector2 ScreenPoint(Collider c)
		{
			// Null when no tk2d UI camera shows the object; the error then ends the command like
			// any other.
			var p = tk2dUIManager.ScreenPointOf(c.gameObject);
			if (p == null)
			{
				throw new ArgumentException("'" + c.name + "' is not on screen");
			}
			return p.Value;
		}

		void ListScene()
		{
			Print("[scene] " + Application.loadedLevelName);
			// Prints colliders sorted by path, each with the world centre of its bounds to two
			// decimals, then one line for each text mesh that has text, with line breaks
			// flattened.
			foreach (var c in Tappable().OrderBy(a => PathOf(a.transform), StringComparer.Ordinal))
			{
				var p = c.bounds.center;
				Print(string.Format(CultureInfo.InvariantCulture, "  {0} ({1:0.##}, {2:0.##})", PathOf(c.transform), p.x, p.y));
			}
			foreach (var t in UnityEngine.Object.FindObjectsOfType<tk2dTextMesh>().Where(a => !string.IsNullOrEmpty(a.text)))
			{
				Print("  \"" + t.text.Replace("\n", " ") + "\" on " + PathOf(t.transform));
			}
		}
	}
}
