/*
 * Checks PlayerContainer's seat arithmetic on six inactive seat objects, without a scene; the
 * assembly attribute turns off parallel runs for every test, as they share static engine and
 * server state.
 */
using System.Collections.Generic;
using AssemblyCSharp;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FoundationTests
{
	static List<PlayerController> Seats()
	{
		var seats = new List<PlayerController>();
		for (int i = 0; i < 6; i++) {
			var seat = new GameObject("Seat" + i);
			seat.SetActive(false);
			seats.Add(seat.AddComponent<PlayerController>());
		}
		return seats;
	}

	[Fact]
	public void SeatsCountDownFromTheLocalSeatAndPreviousPlayerWraps()
	{
		Engine.Reset();
		var seats = Seats();
		var container = new PlayerContainer(seats);
		// With offset 2, position p maps to seat (2 − p) mod 6: 2→0, 4→4, 1→1, and seat 5 back to
		// position 3.
		container.SetOffset(2);
		Assert.Same(seats[0], container.Get(2));
		Assert.Same(seats[4], container.Get(4));
		Assert.Same(seats[1], container.Get(1));
		Assert.Equal(5, container.GetLocalPosition(3));
		container.AddActivePlayer(0, 1);
		container.AddActivePlayer(4, 2);
		container.AddPackPlayer(5, 3);
		Assert.Equal(4, container.FindPreviousPlayer(0));
		Assert.Equal(0, container.FindPreviousPlayer(4));
		container.PackPlayer(4);
		Assert.Equal(0, container.FindPreviousPlayer(0));
	}
}
