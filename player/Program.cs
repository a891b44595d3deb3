using System;
using System.IO;

namespace Player
{
	// The start: boots the stand-in engine at the Logo scene, as the device would, then runs the typed commands
	// from standard input or from the script file given as the last argument.
	public static class Program
	{
		public static int Main(string[] args)
		{
			var host = new Host(args);
			host.Boot();
			TextReader input = host.ScriptFile != null ? File.OpenText(host.ScriptFile) : Console.In;
			string line;
			while (!host.Ended && (line = input.ReadLine()) != null)
			{
				host.Execute(line);
			}
			return 0;
		}
	}
}
