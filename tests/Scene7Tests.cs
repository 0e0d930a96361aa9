/*
 * Plays scene 7 over three rounds counted in loadScene7. In each round the bowl is dragged from
 * (0.81, 2.14) to the cone and pours until Fill is full, and then the scene reloads itself and the
 * count goes up by one. After the third round, Next1 shows an interstitial ad and loads scene 8. A
 * drop off the cone snaps the bowl back with nothing filled.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Scene7Tests
{
	const string Pour = "wait 2.1\ndown 0.81 2.14\nmove 0 2 10\nup\nwait 4.4";

	static float Fill() { return Game.Get("Fill").GetComponent<Image>().fillAmount; }

	[Fact]
	public void ThreeRoundsOfPouringThenNextLoadsScene8()
	{
		// Set before playing because PlayerPrefs is kept in memory and shared by every test in the
		// run.
		PlayerPrefs.SetInt("loadScene7", 1);
		Game.Play(7, Pour);
		Assert.Equal(1, Fill());
		// 3.5 seconds after a full pour, the scene reloads itself with loadScene7 at 2.
		Assert.Contains("scene 7 loads", Game.Run("wait 3.5"));
		Assert.Equal(2, PlayerPrefs.GetInt("loadScene7"));
		Game.Run(Pour + "\nwait 3.5\n" + Pour);
		Assert.Contains("sound Clapping_S", Game.Run("wait 3.5"));
		// Three rounds take loadScene7 from 1 to 4.
		Assert.Equal(4, PlayerPrefs.GetInt("loadScene7"));
		Game.At(1.43f, -0.65f, Game.Get("cone").transform.localPosition);
		Game.At(2.19f, 1.33f, Game.Get("Next").transform.localPosition);
		string next = Game.Run("send Scene7 Next1\nwait 0.5");
		Assert.Contains("ad: interstitial", next);
		Assert.Contains("scene 8 loads", next);
	}

	[Fact]
	public void DropOffTheConeSnapsBackAndNothingFills()
	{
		PlayerPrefs.SetInt("loadScene7", 1);
		Assert.Contains("sound Drag_Up_S", Game.Play(7, "wait 2.1\ndown 0.81 2.14\nmove 3 -2 10\nup\nwait 3"));
		Game.At(0.81f, 2.14f, Game.Get("Bowl1").transform.position);
		Assert.Equal(0, Fill());
	}
}
