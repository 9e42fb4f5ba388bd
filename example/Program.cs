// The start: a console host that plays the engine's part. It registers every scene under
// Scenes/ (a folder a scene, a prefab file a root object), loads the first scene and runs frames
// on the simulated clock.
//   dotnet run --project example [-- <scene> [<seconds>]]     (default: logo, 10 seconds)
using System;
using System.Globalization;
using System.IO;
using UnityEngine;

public static class Scenes
{
	/// <summary>Registers a builder for each folder under Scenes/ that instantiates its prefabs.</summary>
	public static void Register()
	{
		foreach (string folder in Directory.GetDirectories(Path.Combine(AppContext.BaseDirectory, "Scenes")))
		{
			string[] files = Directory.GetFiles(folder, "*.prefab");
			Array.Sort(files, StringComparer.Ordinal);
			Player.RegisterScene(Path.GetFileName(folder), () =>
			{
				foreach (string file in files) Player.InstantiateFile(file);
			});
		}
	}
}

public static class Program
{
	public static int Main(string[] args)
	{
		string scene = args.Length > 0 ? args[0] : "logo";
		float seconds = args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 10f;
		Player.Reset();
		Scenes.Register();
		Player.LoadScene(scene);
		Player.Run(seconds);
		Console.WriteLine("Scene: " + Application.loadedLevelName + " after " + Time.realtimeSinceStartup.ToString("F1", CultureInfo.InvariantCulture) + " s");
		Player.Quit();
		return Player.Errors.Count == 0 ? 0 : 1;
	}
}
