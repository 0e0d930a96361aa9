/*
 * Plays scene 4. Each of seven bags is started with Play_Anim, held until its Cream image fills,
 * released with Stop_Anim and ended with Anim_Complete, which hides it and shows the next bag.
 * After the seventh bag, a scrape back and forth from the scraper's spot is expected to fade Cake
 * and every cream out and Cake2 in, and then bring Next, whose Next1 loads scene 5. The other
 * cases cover a released bag, a scrape off the cake and a bag with no NextObj.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class Scene4Tests
{
	/// <summary>
	/// Reads the Image fill amount of Cream1 to Cream7.
	/// </summary>
	static float Fill(int cream) { return Game.Get("Cream" + cream).GetComponent<Image>().fillAmount; }
	/// <summary>
	/// Reads a sprite's alpha, the value the scrape fades.
	/// </summary>
	static float Alpha(string sprite) { return Game.Get(sprite).GetComponent<SpriteRenderer>().color.a; }

	/// <summary>Bags first to 7 held till full, released, and their animations ended.</summary>
	static void Pipe(int first)
	{
		// Holds each bag 3.6 seconds, which the first case shows is past full (below 0.999 at 3.5
		// seconds, 1 at 3.55). It then waits 0.6 seconds after Anim_Complete so the next bag is
		// active before its Play_Anim.
		for (int i = first; i <= 7; i++) Game.Run("send Bag" + i + " Play_Anim\nwait 3.6\nsend Bag" + i + " Stop_Anim\nsend Bag" + i + " Anim_Complete\nwait 0.6");
		Game.Run("wait 1.5");
	}

	[Fact]
	public void SevenCreamsPipedThenOneScrapeFadesTheCakeAndNextLoadsScene5()
	{
		Game.Play(4, "wait 2\nsend Bag1 Play_Anim\nwait 3.5");
		Assert.InRange(Fill(1), 0.98f, 0.999f);
		string full = Game.Run("wait 0.05");
		Assert.Equal(1, Fill(1));
		Assert.Contains("particles Gud1", full);
		// The Gud1 particles are printed once, when the fill reaches 1, and not again while the
		// bag stays held.
		Assert.DoesNotContain("Gud1", Game.Run("wait 1"));
		Game.Run("send Bag1 Stop_Anim\nsend Bag1 Anim_Complete\nwait 0.6");
		Assert.False(Game.Get("Bag1").activeInHierarchy);
		Assert.True(Game.Get("Bag2").activeInHierarchy);
		Pipe(2);
		Game.At(0.21f, -0.43f, Game.Get("Scraper").transform.position);

		// Starts on the scraper at (0.21, -0.43) and sweeps left and right twice across the cake
		// before releasing.
		string scraped = Game.Run("down 0.21 -0.43\nmove -2 0 50\nmove 1 0 50\nmove -2 0 50\nmove 1 0 60\nup\nwait 1.2");
		Assert.True(Alpha("Cake") <= 0);
		Assert.Equal(1, Alpha("Cake2"), 2);
		for (int i = 1; i <= 7; i++) Assert.True(Game.Get("Cream" + i).GetComponent<Image>().color.a <= 0);
		Assert.Null(Game.Get("Scraper").GetComponent<Drag>());
		Game.At(2.19f, 1.33f, Game.Get("Next").transform.localPosition);
		Assert.Contains("sound Clapping_S", scraped);
		Assert.Contains("scene 5 loads", Game.Run("send Scene4 Next1\nwait 0.5"));
	}

	[Fact]
	public void ReleasingABagStopsItsFillWhereItIs()
	{
		Game.Play(4, "wait 2\nsend Bag1 Play_Anim\nwait 1\nsend Bag1 Stop_Anim");
		float held = Fill(1);
		Game.Run("wait 1");
		Assert.Equal(held, Fill(1));
		// With Time.deltaTime fixed at 1/60, one second of holding leaves the fill between 0.2 and
		// 0.4, and it stays there after the release.
		Assert.InRange(held, 0.2f, 0.4f);
	}

	[Fact]
	public void ScrapingOutsideTheCakeChangesNoAlpha()
	{
		Game.Play(4, "wait 2");
		Pipe(1);
		// Moves right to (2.5, -0.43), off the cake, and sweeps from there, so neither alpha
		// changes.
		Game.Run("down 0.21 -0.43\nmove 2.5 -0.43\nmove 4 3 50\nup");
		Assert.Equal(1, Alpha("Cake"));
		Assert.Equal(0, Alpha("Cake2"));
	}

	[Fact]
	public void ABagWithNoNextObjectStillHides()
	{
		Game.Play(4, "wait 2");
		// With NextObj cleared, Anim_Complete must still hide the bag.
		Game.Get("Bag1").GetComponent<BagMove>().NextObj = null;
		Game.Run("send Bag1 Anim_Complete");
		Assert.False(Game.Get("Bag1").activeInHierarchy);
	}

	[Fact]
	public void BackKeyLoadsScene3()
	{
		Assert.Contains("scene 3 loads", Game.Play(4, "key escape"));
	}
}
