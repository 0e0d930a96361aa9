/*
 * Plays scene 6 over three rounds counted in the PlayerPrefs key loadScene. In the first round
 * only, Cream is piped full with Fill_It and the layer is melted with Melt_It. In every round,
 * Bal1 is dragged to its zone, tapped, scooped with the spoon, put in the cone and finished with
 * the stick. The scene then reloads itself and loadScene goes up by one. After the third round
 * Next1 loads scene 7 and sets loadScene7 to 1.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Scene6Tests
{
	/// <summary>
	/// Fill_It held for 2.4 seconds fills Cream, and Melt_It held for 5.6 seconds fades Layer out.
	/// </summary>
	const string PipeAndMix = "wait 1.6\nsend Scene6 Fill_It\nwait 2.4\nsend Scene6 Stop_It\nsend Scene6 Melt_It\nwait 5.6\nsend Scene6 Stop_Melt\nwait 1.3";
	/// <summary>
	/// Drags Bal1 from its start point at (-1.246, 1.95) into its zone, where it is expected to be
	/// parented to Scene6.
	/// </summary>
	const string ParkBal1 = "down -1.246 1.95\nmove -0.3 -2.9 10\nup\nwait 0.2";
	/// <summary>
	/// Eight Click_ball messages in a row fade Bal1 out and show Scoop.
	/// </summary>
	const string Taps = "send Scene6 Click_ball\nsend Scene6 Click_ball\nsend Scene6 Click_ball\nsend Scene6 Click_ball\nsend Scene6 Click_ball\nsend Scene6 Click_ball\nsend Scene6 Click_ball\nsend Scene6 Click_ball\nwait 1.3";
	/// <summary>
	/// Spoon, Cup and Stick each press an item at its start point and drop it near the cone at x =
	/// -0.64, then wait as long as that step needs.
	/// </summary>
	const string Spoon = "down -1.37 1.88\nmove -0.5 -2 10\nup\nwait 4.2";
	const string Cup = "down 1.59 1.36\nmove -0.64 -2.3 10\nup\nwait 0.5";
	const string Stick = "down 2.6 -1.5\nmove -0.64 -1.5 10\nup\nwait 3";

	static Color Sprite(string name) { return Game.Get(name).GetComponent<SpriteRenderer>().color; }

	[Fact]
	public void ThreeRoundsFillTheConeThenNextLoadsScene7()
	{
		// PlayerPrefs is one in-memory dictionary shared by every test in the run, so the round
		// counter is set here rather than left to earlier tests.
		PlayerPrefs.SetInt("loadScene", 1);
		Game.Play(6, "wait 1.6\nsend Scene6 Fill_It\nwait 2.4\nsend Scene6 Stop_It");
		Assert.Equal(1, Game.Get("Cream").GetComponent<Image>().fillAmount);
		Assert.True(Game.Get("Btn").activeInHierarchy);
		Game.Run("send Scene6 Melt_It\nwait 5.6\nsend Scene6 Stop_Melt\nwait 1.3");
		Assert.True(Sprite("Layer").a <= 0);
		Assert.True(Game.Get("table2").activeInHierarchy);
		Assert.True(Game.Get("Bal1").GetComponent<BoxCollider>().enabled);

		Game.Run(ParkBal1);
		Assert.Same(Game.Get("Scene6").transform, Game.Get("Bal1").transform.parent);
		Assert.True(Game.Get("Bal1").GetComponent<tk2dButton>().enabled);
		Assert.True(GameManager.Instance.move_first);
		Game.Run(Taps);
		Assert.True(Sprite("Bal1").a <= 0);
		Assert.Equal(1, Sprite("Scoop").a, 1);
		Game.At(-1.49f, 1.6f, Game.Get("Bowl1").transform.position);
		Game.At(-0.64f, -2.3f, Game.Get("Cone").transform.position);
		Assert.Contains("sound Spoon_S", Game.Run(Spoon));
		Assert.NotNull(Game.Get("Bal1").GetComponent<Drag>());
		Game.Run(Cup);
		Assert.Same(Game.Get("Cone").transform, Game.Get("Bal1").transform.parent);
		Game.At(0, 1.84f, Game.Get("Bal1").transform.localPosition);
		Assert.False(GameManager.Instance.move_first);
		// The Stick step ends the round: the scene reloads itself and loadScene rises from 1 to 2.
		Assert.Contains("scene 6 loads", Game.Run(Stick));
		Assert.Equal(2, PlayerPrefs.GetInt("loadScene"));

		// The second round has no piping or melting: after 1.3 seconds Layer2 is shown and table2
		// is active.
		Game.Run("wait 1.3");
		Assert.Equal(1, Sprite("Layer2").a);
		Assert.True(Game.Get("table2").activeInHierarchy);
		// Finishes round two with its Stick and runs round three up to the cone. The third Stick
		// runs on its own so its output can be checked for the applause.
		Game.Run(ParkBal1 + "\n" + Taps + "\n" + Spoon + "\n" + Cup + "\n" + Stick + "\nwait 1.3\n" + ParkBal1 + "\n" + Taps + "\n" + Spoon + "\n" + Cup);
		Assert.Contains("sound Clapping_S", Game.Run(Stick));
		// Three finished rounds take loadScene from 1 to 4.
		Assert.Equal(4, PlayerPrefs.GetInt("loadScene"));
		Game.At(-0.64f, -2.3f, Game.Get("Cone").transform.position);
		Game.At(2.19f, 1.33f, Game.Get("Next").transform.localPosition);
		Assert.Contains("scene 7 loads", Game.Run("send Scene6 Next1\nwait 0.5"));
		Assert.Equal(1, PlayerPrefs.GetInt("loadScene7"));
	}

	[Fact]
	public void ReleasingThePipingStopsTheFillWhereItIs()
	{
		PlayerPrefs.SetInt("loadScene", 1);
		Game.Play(6, "wait 1.6\nsend Scene6 Fill_It\nwait 1\nsend Scene6 Stop_It");
		float held = Game.Get("Cream").GetComponent<Image>().fillAmount;
		Game.Run("wait 1");
		Assert.Equal(held, Game.Get("Cream").GetComponent<Image>().fillAmount);
		Assert.InRange(held, 0.4f, 0.5f);
		Assert.False(Game.Get("Btn").activeInHierarchy);
	}

	[Fact]
	public void Bal1DroppedOutsideItsZoneSnapsBackAndPutsLayer2Back()
	{
		PlayerPrefs.SetInt("loadScene", 1);
		Game.Play(6, PipeAndMix);
		float layer2 = Game.Get("Layer2").transform.position.y;
		Game.Run("down -1.246 1.95\nwait 0.2");
		// Holding Bal1 lowers Layer2 by 0.1, and the miss puts it back.
		Assert.Equal(layer2 - 0.1f, Game.Get("Layer2").transform.position.y, 3);
		Assert.Contains("sound Drag_Up_S", Game.Run("move 2 2 10\nup\nwait 0.2"));
		Game.At(-1.246f, 1.95f, Game.Get("Bal1").transform.position);
		Assert.Equal(layer2, Game.Get("Layer2").transform.position.y, 3);
		Assert.Equal(0, Game.Get("Bal1").GetComponent<SpriteRenderer>().sortingOrder);
		// A miss leaves move_first false, the flag that a drop in the zone sets.
		Assert.False(GameManager.Instance.move_first);
	}

	[Fact]
	public void BackKeyLoadsScene5()
	{
		Assert.Contains("scene 5 loads", Game.Play(6, "key escape"));
	}
}
