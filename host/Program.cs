using System;
using System.IO;
using UnityEngine;

namespace Host
{
	/// <summary>
	/// Starts the game on "Home" and plays the commands from standard input, or from the file named as
	/// the argument, one a line.
	/// </summary>
	public static class Program
	{
		public static void Main(string[] args)
		{
			Scenes.Register();
			Player.LoadLevel("Home");
			TextReader input = args.Length > 0 ? File.OpenText(args[0]) : Console.In;
			string line;
			while ((line = input.ReadLine()) != null)
				Commands.Run(line);
		}
	}
}
