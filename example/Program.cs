// The start: a console host that plays the engine's part. It registers every scene under
// Scenes/ (a folder a scene, a prefab file a root object), loads the first scene and runs frames
// on the simulated clock. Save files go to one folder that lasts between runs.
//   dotnet run --project example [-- <scene> [<seconds> [<stage>]]]     (default: logo, 10 seconds;
//   the stage to choose at stage_select)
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

	/// <summary>
	/// Fetches, through the game's own GameManager.LoadAssets, the bundles it fetches on its way
	/// from the logo to the menus (the sounds, the loading images); false if they are not in within 10 s.
	/// </summary>
	public static bool LoadAssetsOnTheWay()
	{
		GameManager game = GameManager.instance;
		game.StartCoroutine(game.LoadAssets("logo"));
		game.StartCoroutine(game.LoadAssets("main_menu"));
		return Player.RunUntil(() => AssetManager.instance.GetAsset("Sounds") != null && AssetManager.instance.GetAsset("LoadingImages") != null, 10f);
	}
}

public static class Program
{
	public static int Main(string[] args)
	{
		string scene = args.Length > 0 ? args[0] : "logo";
		float seconds = args.Length > 1 ? float.Parse(args[1], CultureInfo.InvariantCulture) : 10f;
		Player.Reset();
		Player.PersistentDataPath = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "towerdefense");
		Scenes.Register();
		if (scene != "logo")
			Scenes.LoadAssetsOnTheWay();
		// A stage started here is the first, as the stage select offers it when none is chosen.
		if (scene == "stage" || scene == "stage_loader")
			GameManager.instance.StageNo = 1;
		Player.LoadScene(scene);
		if (scene == "stage_select")
		{
			// The host cannot tap the list: it scrolls to the stage asked for (else the list stays where
			// the game put it), taps Start as a player does, and plays the stage.
			Player.Run(1f);
			if (args.Length > 2)
				GameObject.Find("Menu UI Controller/Stage List").GetComponent<UIScrollList>().ScrollToItem(
					int.Parse(args[2]) - DataManager.Instance.GetThemeData(GameManager.instance.Theme).StartStage, 0f);
			StageAutoPlay.Tap("Menu UI Controller/Start");
			Player.RunUntil(() => Application.loadedLevelName == "stage", 10f);
		}
		if (Application.loadedLevelName == "stage")
			new GameObject("StageAutoPlay").AddComponent<StageAutoPlay>();
		if (scene == "effects")
		{
			// What an animation event plays in the engine, a second in.
			GameObject.Find("SkillHeadIcon").GetComponent<SkillHeadIcon>().Invoke("RunAnimation", 1f);
			GameObject.Find("SpriteEffectAnimation").GetComponent<SpriteEffectAnimation>().Invoke("PlayEffect", 1f);
		}
		Player.Run(seconds);
		Console.WriteLine("Scene: " + Application.loadedLevelName + " after " + Time.realtimeSinceStartup.ToString("F1", CultureInfo.InvariantCulture) + " s");
		Player.Quit();
		return Player.Errors.Count == 0 ? 0 : 1;
	}
}
