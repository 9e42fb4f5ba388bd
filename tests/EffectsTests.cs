/*
 * Drives sprite and screen effects in the registered "effects" scene and checks their alpha,
 * visibility and position against time moved on by Player.Run and Player.RunUntil. Each test goes
 * through InEffectsScene, which resets the player, registers the scenes, loads "effects" and runs
 * one frame, so the objects' start-up code has run before the named object is looked up.
 */
using UnityEngine;
using Xunit;

/// <summary>Screen and sprite effects, in the example's "effects" scene, on the simulated clock.</summary>
public class EffectsTests
{
	/// <summary>
	/// Returns component T of the object with the given name; if GameObject.Find finds no such
	/// object, the GetComponent call fails.
	/// </summary>
	static T InEffectsScene<T>(string name) where T : Component
	{
		Player.Reset();
		Scenes.Register();
		Player.LoadScene("effects");
		Player.Frame();
		return GameObject.Find(name).GetComponent<T>();
	}

	[Fact]
	public void FadeInOutFadesOutAndBackInOverItsAnimationTime()
	{
		FadeInOut fade = InEffectsScene<FadeInOut>("FadeInOut@Black");
		MeshRenderer mesh = fade.GetComponent<MeshRenderer>();
		Assert.Equal(0f, fade.sprite.color.a);
		Assert.False(mesh.enabled);

		fade.FadeOut();	// animationTime 0.5
		Assert.True(mesh.enabled);
		Player.Run(0.25f);
		// Halfway through the 0.5 s fade the alpha is checked loosely, between 0.3 and 0.7, so the
		// test does not depend on the fade's curve.
		Assert.InRange(fade.sprite.color.a, 0.3f, 0.7f);
		// 0.25 + 0.3 = 0.55 s is past the 0.5 s animation time, so the alpha must be 1 to three
		// decimal places.
		Player.Run(0.3f);
		Assert.Equal(1f, fade.sprite.color.a, 3);

		fade.FadeIn();
		Player.Run(0.55f);
		Assert.Equal(0f, fade.sprite.color.a, 3);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void SkillHeadIconRisesFadingInThenFadesOutAndReturns()
	{
		SkillHeadIcon icon = InEffectsScene<SkillHeadIcon>("SkillHeadIcon");
		Vector3 start = icon.transform.position;
		MeshRenderer mesh = icon.GetComponent<MeshRenderer>();

		icon.RunAnimation();	// animationTime 1
		// RunUntil returns whether the condition came true within the time given; 0.6 s is a
		// little past half of the 1 s animation.
		Assert.True(Player.RunUntil(() => icon.sprite.color.a > 0.99f, 0.6f));
		Assert.InRange(icon.transform.position.y, start.y + 3f, start.y + 6f);	// about halfway up
		// Up to 0.7 s more lets the icon fade out and hide, after which it is back at its starting
		// position.
		Assert.True(Player.RunUntil(() => !mesh.enabled, 0.7f));
		Assert.Equal(0f, icon.sprite.color.a, 3);
		Assert.Equal(start, icon.transform.position);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void MagicZoneFadesInToHalfAndOutWhenItsModeChanges()
	{
		MagicZone zone = InEffectsScene<MagicZone>("MagicZone");
		PackedSprite sprite = zone.GetComponent<PackedSprite>();

		Player.Run(3f);
		Assert.InRange(sprite.Color.a, 0.5f, 0.51f);
		zone.AlphaMode = 1;
		Player.Run(3f);
		// The lower bound allows a small dip below zero.
		Assert.InRange(sprite.Color.a, -0.01f, 0.001f);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void LevelUpAndSpriteEffectsShowUntilTheirClipEnds()
	{
		SpriteEffectAnimation effect = InEffectsScene<SpriteEffectAnimation>("SpriteEffectAnimation");
		MeshRenderer mesh = effect.sprite.GetComponent<MeshRenderer>();
		Assert.False(mesh.enabled);
		effect.PlayEffect();
		// At 0.4 s the effect is still shown; by 0.6 s its clip has ended and the renderer is off.
		Player.Run(0.4f);
		Assert.True(mesh.enabled);
		Player.Run(0.2f);
		Assert.False(mesh.enabled);

		LevelUpEffect levelUp = Player.Instantiate("Objects/levelup_effect").GetComponent<LevelUpEffect>();
		Player.Frame();
		levelUp.PlayEffect();
		Player.Run(0.6f);
		// These checks use Unity's overloaded equality, under which a destroyed component compares
		// equal to null, so they show the effect object has gone by 0.8 s.
		Assert.True(levelUp != null);
		Player.Run(0.2f);
		Assert.True(levelUp == null);
		Assert.Empty(Player.Errors);
	}

	[Fact]
	public void BlinkObjectBlinksInRealTimeWhileTheGameIsPaused()
	{
		MeshRenderer mesh = InEffectsScene<MeshRenderer>("BlinkObject");
		// With timeScale at 0 game time stands still, yet the blink must still toggle and then
		// toggle back, and Time.time must stay unchanged.
		Time.timeScale = 0f;
		float gameTime = Time.time;
		bool shown = mesh.enabled;

		Assert.True(Player.RunUntil(() => mesh.enabled != shown, 0.4f));
		Assert.True(Player.RunUntil(() => mesh.enabled == shown, 0.4f));
		Assert.Equal(gameTime, Time.time);
		Assert.Empty(Player.Errors);
	}
}
