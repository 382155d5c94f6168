using System;
using System.IO;
using UnityEngine;

namespace Example
{
	/// <summary>
	/// Starts the game on the engine stand-in: loads main, then reads commands from standard input, one
	/// a line. With no input it runs one second and prints the home screen.
	/// </summary>
	public static class Program
	{
		public static int Main(string[] args)
		{
			string prefs = args.Length > 0 ? args[0] : Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "runner-example", "playerprefs.txt");
			Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(prefs)));
			PlayerPrefs.UseFile(prefs);
			Host host = new Host(Console.Out);
			host.LoadMain();
			string line = Console.IsInputRedirected ? Console.In.ReadLine() : null;
			if (line == null)
			{
				host.Execute("tick 1");
				host.PrintHome();
				return 0;
			}
			do
			{
				if (!host.Execute(line)) break;
			} while ((line = Console.In.ReadLine()) != null);
			return 0;
		}
	}
}
