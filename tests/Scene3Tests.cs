/*
 * Plays scene 3: the spoon is dragged from its start point into the bowl to scoop, then pressed
 * and moved over the cake to spread cream. Spreading is expected to uncover Cream, remove the
 * spoon's Drag, park the spoon at the right and bring Next. Next1 then shows an interstitial ad
 * and loads scene 4.
 */
using UnityEngine;
using Xunit;

public class Scene3Tests
{
	/// <summary>
	/// Waits 2.6 seconds, presses the spoon at its start point, drops it at (1.8, -2.39) and allows
	/// 1.5 seconds for the scoop to finish.
	/// </summary>
	const string Scoop = "wait 2.6\ndown 0.68 -0.63\nmove 1.8 -2.39 10\nup\nwait 1.5";

	[Fact]
	public void ScoopThenSpreadOverTheCakeShowsTheCreamAndNextLoadsScene4()
	{
		Game.Play(3, Scoop);
		Assert.True(GameManager.Instance.Chk_Bowl);
		string done = Game.Run("down -1 -0.4\nmove -1.5 0 124\nup\nwait 1.2");
		Assert.Equal(SpriteMaskInteraction.None, Game.Get("Cream").GetComponent<SpriteRenderer>().maskInteraction);
		Assert.Contains("sound Clapping_S", done);
		Assert.Null(Game.Get("Spoon").GetComponent<Drag>());
		Game.At(7.82f, -1.94f, Game.Get("Spoon").transform.position);
		Game.At(2.19f, 1.33f, Game.Get("Next").transform.localPosition);
		// The expected count of 125 masks is one more than the 124 given to the spreading move.
		Assert.Equal(125, Game.Get("Masks").transform.childCount);
		string next = Game.Run("send Scene3 Next1\nwait 0.5");
		Assert.Contains("ad: interstitial", next);
		Assert.Contains("scene 4 loads", next);
	}

	[Fact]
	public void DropOutsideTheBowlSnapsTheSpoonBack()
	{
		Assert.Contains("sound Drag_Up_S", Game.Play(3, "wait 2.6\ndown 0.68 -0.63\nmove -1 2 10\nup"));
		Game.At(0.68f, -0.63f, Game.Get("Spoon").transform.position);
		// A miss leaves Chk_Bowl false, the flag the scoop case expects true after a drop in the
		// bowl.
		Assert.False(GameManager.Instance.Chk_Bowl);
	}

	[Fact]
	public void PressingOffTheCakeAddsNoMask()
	{
		// The press at (2, 2) and the move after it stay off the cake, so Masks gets no children.
		Game.Play(3, Scoop + "\ndown 2 2\nmove 3 3 20\nup");
		Assert.Equal(0, Game.Get("Masks").transform.childCount);
	}

	[Fact]
	public void BackKeyLoadsScene2()
	{
		Assert.Contains("scene 2 loads", Game.Play(3, "key escape"));
	}
}
