/*
 * Plays scene 2, where each of four pieces is pressed where it waits, dropped on the plate, and
 * then has its cream piped through messages sent to the matching Cream object. The full run
 * expects Next after the fourth piece and scene 3 after Next1. The other cases cover a drop off
 * the plate, an item whose bag was cleared, a second play of the scene in the same run, and the
 * back key.
 */
using UnityEngine;
using Xunit;

public class Scene2Tests
{
	/// <summary>Each piece pressed where it waits, dropped on the plate, then its cream piped.</summary>
	static string PlaceAndPipe(int piece)
	{
		// The press at (1.66, -2.82) is where each piece waits in turn. The 1.5-second wait before
		// it lets that piece arrive, and the 0.6 seconds after the release let the drop settle
		// before the three Cream messages pipe it.
		return Game.Run("wait 1.5\ndown 1.66 -2.82\nmove -1 -1 10\nup\nwait 0.6\nsend Cream" + piece + " Move_Bag\nsend Cream" + piece + " Stop_Move\nsend Cream" + piece + " stopMyanim");
	}

	static void AllFour()
	{
		for (int i = 1; i <= 4; i++) PlaceAndPipe(i);
		Game.Run("wait 1.5");
	}

	[Fact]
	public void FourPiecesPlacedAndPipedBringNextAndNextLoadsScene3()
	{
		Game.Play(2);
		string first = PlaceAndPipe(1);
		Assert.Contains("particles Nozzle", first);
		Game.At(-2.2f, -0.8f, Game.Get("Piece1").transform.position);
		// A placed piece loses its Drag component, so it can't be picked up again.
		Assert.Null(Game.Get("Piece1").GetComponent<Drag>());
		for (int i = 2; i <= 4; i++) PlaceAndPipe(i);
		Game.Run("wait 1.5");
		Assert.Equal(5, GameManager.Instance.Count_Item);
		Game.At(2.19f, 1.33f, Game.Get("Next").transform.localPosition);
		Assert.Contains("scene 3 loads", Game.Run("send Scene2 Next1\nwait 0.5"));
	}

	[Fact]
	public void DropOffThePlateSnapsBackAndDragsAgain()
	{
		// Waits only 1.2 seconds, less than PlaceAndPipe's 1.5, and still expects the first piece
		// to be draggable at that point.
		string miss = Game.Play(2, "wait 1.2\ndown 1.66 -2.82\nmove 2 2 5\nup");
		Assert.Contains("sound Drag_Up_S", miss);
		Game.At(1.66f, -2.82f, Game.Get("Piece1").transform.position);
		Game.Run("down 1.66 -2.82\nmove -1 -1 10\nup\nwait 0.6");
		Assert.Equal(1, GameManager.Instance.Count_Item);
	}

	[Fact]
	public void AnItemWithNoBagStillHandsOnThePiece()
	{
		Game.Play(2, "wait 1.5\ndown 1.66 -2.82\nmove -1 -1 10\nup\nwait 0.6");
		// With the bag cleared, ending the item's animation must still hand a Drag to the second
		// piece.
		Game.Get("Cream1").GetComponent<myitemSript>().bag = null;
		Game.Run("send Cream1 stopMyanim\nwait 1.5");
		Assert.NotNull(Game.Get("Piece2").GetComponent<Drag>());
	}

	[Fact]
	public void SecondPassStillBringsNext()
	{
		Game.Play(2);
		AllFour();
		// A second load in the same run checks that nothing left over from the first pass keeps
		// Next from coming.
		Game.Play(2);
		AllFour();
		Game.At(2.19f, 1.33f, Game.Get("Next").transform.localPosition);
	}

	[Fact]
	public void BackKeyLoadsScene1()
	{
		Assert.Contains("scene 1 loads", Game.Play(2, "key escape"));
	}
}
