/*
 * Plays scene 1 from a fresh load. Three Move_Knife messages, a second or more apart, are expected
 * to cut the cake three times and lower the knife's sorting order each time. After the third cut,
 * Line is hidden and Next comes in. Next1 then shows an interstitial ad and loads scene 2, and the
 * back key loads scene 0.
 */
using UnityEngine;
using Xunit;

public class Scene1Tests
{
	[Fact]
	public void ThreeCutsBringNextAndNextLoadsScene2AfterAnAd()
	{
		string cuts = Game.Play(1, "wait 2\nsend Scene1 Move_Knife\nwait 1");
		Assert.Equal(7, Game.Get("Knife").GetComponent<SpriteRenderer>().sortingOrder);
		Game.At(0, -0.9f, Game.Get("Line").transform.position);
		cuts += Game.Run("send Scene1 Move_Knife\nwait 1");
		Assert.Equal(5, Game.Get("Knife").GetComponent<SpriteRenderer>().sortingOrder);
		cuts += Game.Run("send Scene1 Move_Knife\nwait 1.5");
		Assert.Equal(3, GameManager.Instance.Count_Move);
		Assert.False(Game.Get("Line").activeInHierarchy);
		Game.At(2.19f, 1.33f, Game.Get("Next").transform.localPosition);
		Assert.Contains("sound Clapping_S", cuts);
		// Split gives one more part than there are matches, so three "particles Particle_cut"
		// lines give four parts and a count of 3.
		Assert.Equal(3, cuts.Split("particles Particle_cut").Length - 1);

		string next = Game.Run("send Scene1 Next1\nwait 0.45");
		Assert.Contains("ad: interstitial", next);
		// After 0.45 seconds the level is still 1, and "scene 2 loads" only shows up in the next
		// 0.1 seconds, so the load is expected to come after the ad rather than with the tap.
		Assert.Equal(1, Application.loadedLevel);
		Assert.Contains("scene 2 loads", Game.Run("wait 0.1"));
	}

	[Fact]
	public void BackKeyLoadsHome()
	{
		Assert.Contains("scene 0 loads", Game.Play(1, "key escape"));
		Assert.Equal(0, Application.loadedLevel);
	}
}
