/*
 * Plays scene 8: three cones are moved onto the cake. Next1 then opens decorating with a rewarded
 * video ad, and face, fruit and candy items are added through select_one and the Create messages.
 * The next Next1 clears the panels and moves the cake to be eaten. After click_eat, each tap on
 * the cake adds one child under Masks. Thirty bites bring Replay and Eat_again, and Eat_Again1
 * moves Home away and clears the bites.
 */
using System.Globalization;
using System.Text;
using UnityEngine;
using Xunit;

public class Scene8Tests
{
	/// <summary>
	/// Each Move_Cone gets 3.3 seconds before the next one, and the last gets 3.
	/// </summary>
	const string Cones = "wait 2.8\nsend Scene8 Move_Cone 1\nwait 3.3\nsend Scene8 Move_Cone 2\nwait 3.3\nsend Scene8 Move_Cone 3\nwait 3";
	/// <summary>
	/// Selects a category, creates items in it and lets them settle, for faces, fruits and candies
	/// in turn.
	/// </summary>
	const string Decorate = "send Scene8 Next1\nwait 1\nsend Scene8 select_one 1\ndown 0 1\nup\nsend Scene8 Create_Face 1\nwait 1\n"
		+ "send Scene8 select_one 2\nsend Scene8 Create_Fruits 1\nsend Scene8 select_one 3\nsend Scene8 Create_candies 2\nwait 1.2";

	static string Tap(float x, float y)
	{
		// The invariant culture keeps the decimal point a dot in the command text, whatever the
		// machine's locale.
		return string.Format(CultureInfo.InvariantCulture, "down {0} {1}\nup\n", x, y);
	}

	/// <summary>n taps in a row, from x to the right at height y.</summary>
	static string Taps(int n, float x, float y)
	{
		var taps = new StringBuilder();
		// Taps(3, -2, 0) gives taps at (-2, 0), (-1.9, 0) and (-1.8, 0).
		for (int i = 0; i < n; i++) taps.Append(Tap(x + 0.1f * i, y));
		return taps.ToString();
	}

	static int Bites() { return Game.Get("Masks").transform.childCount; }

	[Fact]
	public void ConesDecorationAndThirtyBitesBringTheEndButtons()
	{
		Game.Play(8, Cones);
		for (int i = 1; i <= 3; i++)
		{
			Assert.Same(Game.Get("cake").transform, Game.Get("Cone" + i).transform.parent);
			// Each Top object is gone once its cone is on the cake.
			Assert.Null(Game.Get("Top" + i));
		}
		Game.At(2.19f, 1.33f, Game.Get("Next").transform.localPosition);

		string first = Game.Run(Decorate);
		Assert.Contains("ad: rewarded video", first);
		Assert.True(Game.Get("Btn1").activeInHierarchy && Game.Get("Btn2").activeInHierarchy && Game.Get("Btn3").activeInHierarchy);
		Assert.Equal(1, Game.Get("facesp").transform.childCount);
		Assert.Equal(2, Game.Get("fruitp").transform.childCount);
		Game.At(2.19f, 3.19f, Game.Get("Next").transform.localPosition);

		Assert.Contains("sound Clapping_S", Game.Run("send Scene8 Next1\nwait 4"));
		Assert.False(Game.Get("Panel3").activeInHierarchy || Game.Get("Btn1").activeInHierarchy);
		Game.At(0, 0.82f, Game.Get("Eat").transform.position);
		// Circle is expected at -360 degrees about z, to one decimal place.
		Assert.Equal(-360, Game.Get("Circle").transform.eulerAngles.z, 1);

		// Thirty taps from x = -2 to -1.1 at y = 0, all on the cake, each add one bite.
		Game.Run("send Scene8 click_eat\n" + Taps(30, -2, 0) + "wait 2");
		Assert.Equal(30, Bites());
		Assert.Null(Game.Get("fruitp").transform.GetChild(0).GetComponent<Drag>());
		Game.At(-2.27f, 3.13f, Game.Get("Replay").transform.localPosition);
		Game.At(2.4f, 3.13f, Game.Get("Eat_again").transform.localPosition);
		Game.Run("send Scene8 Eat_Again1\nwait 0.5");
		// Half a second into Eat_Again1, Home is still between 3.2 and 5.9, on its way to 6.
		Assert.InRange(Game.Get("Home").transform.localPosition.y, 3.2f, 5.9f);
		Game.Run("wait 1");
		Game.At(-0.67f, 6, Game.Get("Home").transform.localPosition);
		Assert.Equal(0, Bites());
		Game.At(-2.27f, 6, Game.Get("Replay").transform.localPosition);
	}

	[Fact]
	public void ASecondFaceLeavesOnlyTheNewest()
	{
		Game.Play(8, Cones + "\n" + Decorate + "\nsend Scene8 Create_Face 2\nwait 1");
		Assert.Equal(1, Game.Get("facesp").transform.childCount);
		// Creating a second face leaves only the new clone under facesp.
		Assert.Equal("Face2(Clone)", Game.Get("facesp").transform.GetChild(0).name);
	}

	[Fact]
	public void NoBiteOutsideTheCakeOrBeforeTheEatButton()
	{
		Game.Play(8, Cones + "\n" + Decorate + "\nsend Scene8 Next1\nwait 2\n" + Taps(3, -2, 0));
		Assert.Equal(0, Bites());
		// Taps at x = 2.5 and -3.1, and at y = 3.7 and -2.9, all fall off the cake, so still no
		// bite. The three taps before click_eat added none either.
		Game.Run("send Scene8 click_eat\n" + Tap(2.5f, 0) + Tap(-3.1f, 0) + Tap(0, 3.7f) + Tap(0, -2.9f));
		Assert.Equal(0, Bites());
	}

	[Fact]
	public void EndButtonsReplayGoHomeAndPrintTheStoreAddress()
	{
		Assert.Contains("scene 1 loads", Game.Play(8, "send Scene8 Click_Replay\nwait 0.5"));
		Assert.Contains("scene 0 loads", Game.Play(8, "send Scene8 Click_Home\nwait 0.5"));
		// Application.OpenURL only prints "open " and the address, so the store link is checked in
		// the output.
		Assert.Contains("open https://", Game.Play(8, "send Scene8 Click_Rate\nwait 0.5"));
	}
}
