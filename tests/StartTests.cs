/*
 * Covers the app's start: the logo scene loading the title, the ExtCoroutineSample timeline read
 * from the log, and the SoundManager switches. The assembly attribute turns off xUnit's parallel
 * run of test collections, so tests in all these classes, which share static player and manager
 * state, run one after another.
 */
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class StartTests
{
	[Fact]
	public void LogoLoadsTitleAfterItsBundlesWithTheWelcomeSoundOnce()
	{
		Player.Reset();
		Scenes.Register();
		Player.LoadScene("logo");
		AudioSource welcome = GameObject.Find("Logo").audio;

		Assert.True(Player.RunUntil(() => Application.loadedLevelName == "title", 10f));
		Assert.NotNull(AssetManager.instance.GetAsset("Sounds"));
		// The title comes within 10 s but not before 2.3 s, with the welcome sound played exactly
		// once.
		Assert.True(Time.time >= 2.3f);
		Assert.Equal(new[] { "welcome" }, welcome.played);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void ExtCoroutineSamplePausesResumesAndResetsAtItsTimes()
	{
		Player.Reset();
		new GameObject("sample").AddComponent<ExtCoroutineSample>();
		System.Func<string, int> count = line => Player.Log.Count(l => l.EndsWith(line));

		// The timeline points are 3.2, 6.3, 8.8 and 12.8 s. Start is first logged between 2.9 and
		// 3.2 s, nothing is logged from 6.3 to 8.8 s, and a second Start has come by 12.8 s.
		Player.Run(2.9f);
		Assert.Equal(0, count("Coroutine_Main: Start!"));
		Player.Run(0.3f);
		Assert.Equal(1, count("Coroutine_Main: Start!"));
		Player.Run(3.1f);
		int atPause = Player.Log.Count;
		Player.Run(2.5f);
		Assert.Equal(atPause, Player.Log.Count);
		Player.Run(4f);
		Assert.Equal(2, count("Coroutine_Main: Start!"));
	}

	[Fact]
	public void SoundManagerPlaysFromTheSoundsBundleOnlyWhileItsSwitchesAreOn()
	{
		Player.Reset();
		// Loads the logo bundles without a scene, only to get the Sounds bundle.
		AssetManager.instance.StartCoroutine(GameManager.instance.LoadAssets("logo"));
		Assert.True(Player.RunUntil(() => AssetManager.instance.GetAsset("Sounds") != null, 1f));
		SoundManager sound = SoundManager.Instance;
		AudioSource bgm = new GameObject("bgm").AddComponent<AudioSource>();
		AudioSource effect = new GameObject("effect").AddComponent<AudioSource>();

		// A new game starts with every switch on.
		sound.PlayBGM(bgm, "ac@0");
		sound.PlaySoundEffect(effect, "ac@18");
		sound.PlayVoiceEffect(effect, "vc@0");
		sound.Vibrate();
		// A new game starts with every switch on, so one vibration is counted and one bgm track
		// played.
		Assert.Equal(new[] { "bgm1" }, bgm.played);
		Assert.True(bgm.isPlaying);
		Assert.Equal(new[] { "gate_attacked", (int)ACTOR_CHARACTER.SOLDIER + "_1" }, effect.played);
		Assert.Equal(1, Player.Vibrations);

		sound.IsPlayBgm = sound.IsPlayEffect = sound.IsPlayVoice = sound.IsVibrate = false;
		Assert.False(bgm.isPlaying);
		sound.PlaySoundEffect(effect, "ac@18");
		sound.PlayVoiceEffect(effect, "vc@0");
		sound.Vibrate();
		// With every switch off, bgm stops, effects and voice add nothing to the two already
		// played, and the vibration count stays at 1.
		Assert.Equal(2, effect.played.Count);
		Assert.Equal(1, Player.Vibrations);

		sound.IsPlayBgm = true;
		// Turning bgm back on makes the same source play again.
		Assert.True(bgm.isPlaying);
	}
}
