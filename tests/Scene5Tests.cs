/*
 * Plays scene 5: the bowl is pressed at its start point and dropped over the cake, where it is
 * expected to pour into Fill_top. The fill has barely begun 0.8 seconds after the drop, is nearly
 * full 5.4 seconds later and is full 3.5 seconds after that. The bowl and the stand then move
 * aside and Next comes in. Next1 shows a rewarded video ad, sets loadScene to 1 and loads scene 6.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Scene5Tests
{
	static float Fill() { return Game.Get("Fill_top").GetComponent<Image>().fillAmount; }

	[Fact]
	public void BowlDroppedOverTheCakePoursUntilFullAndNextLoadsScene6()
	{
		Game.Play(5, "wait 2.1\ndown 1.58 -2.69\nmove -0.8 1 10\nup\nwait 0.8");
		Assert.InRange(Fill(), 0.001f, 0.03f);
		string poured = Game.Run("wait 5.4");
		Assert.InRange(Fill(), 0.98f, 0.999f);
		poured += Game.Run("wait 3.5");
		Assert.Equal(1, Fill());
		Assert.Contains("sound Clapping_S", poured);
		// Bowl ends at (7, 2.49) and Stand at (0, -2.2), to two decimal places.
		Game.At(7, 2.49f, Game.Get("Bowl").transform.position);
		Game.At(0, -2.2f, Game.Get("Stand").transform.position);
		Game.At(2.35f, 2.24f, Game.Get("Next").transform.localPosition);

		string next = Game.Run("send Scene5 Next1\nwait 0.5");
		Assert.Contains("ad: rewarded video", next);
		// Scene 6 counts its rounds in loadScene. Scene6Tests sets it to 1 by hand, because
		// PlayerPrefs is one in-memory store shared by every test in the run.
		Assert.Equal(1, PlayerPrefs.GetInt("loadScene"));
		Assert.Contains("scene 6 loads", next);
	}

	[Fact]
	public void DropOffTheCakeSnapsBackRestoresTheStandAndFillsNothing()
	{
		Game.Play(5, "wait 2.1\ndown 1.58 -2.69\nwait 0.2");
		// While the bowl is held, the stand is scaled to 0.9, and after the miss it is back to 1.
		Assert.Equal(0.9f, Game.Get("Stand").transform.localScale.x, 3);
		Assert.Contains("sound Drag_Up_S", Game.Run("move 2 2 10\nup\nwait 2"));
		Game.At(1.58f, -2.69f, Game.Get("Bowl").transform.position);
		Assert.Equal(1, Game.Get("Stand").transform.localScale.x, 3);
		Assert.Equal(0, Fill());
	}

	[Fact]
	public void BackKeyLoadsScene4()
	{
		Assert.Contains("scene 4 loads", Game.Play(5, "key escape"));
	}
}
