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
		Assert.True(Time.time >= 2.3f);
		Assert.Equal(new[] { "welcome" }, welcome.played);
		Assert.Empty(Player.Errors);
	}
}
