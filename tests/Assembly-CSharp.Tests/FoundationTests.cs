using System.Collections.Generic;
using AssemblyCSharp;
using ExitGames.Client.Photon;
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

	[Fact]
	public void TeenPattiGameSurvivesSerializeRoundTrip()
	{
		var game = new TeenPattiGame { MaxBlind = 4, BootAmount = 100, MaxChaal = 1600.5m, MaxPot = 12800m, DealerPos = 3 };
		game.AddChips(250.25m);
		game.SetPlayerTurnPosition(1);
		game.SetPlayerTurnPosition(4);
		var copy = new TeenPattiGame();
		copy.DeSerialize(game.Serialize());
		Assert.Equal(4, copy.MaxBlind);
		Assert.Equal(100, copy.BootAmount);
		Assert.Equal(1600.5m, copy.MaxChaal);
		Assert.Equal(12800m, copy.MaxPot);
		Assert.Equal(250.25m, copy.GetChipsOnTable());
		Assert.Equal(4, copy.GetPlayerTurnPosition());
		Assert.Equal(1, copy.GetLastPlayerTurnPosition());
		Assert.Equal(3, copy.DealerPos);
	}

	[Fact]
	public void WebRpcReplyIsRoutedToItsNotification()
	{
		Engine.Reset();
		var manager = new GameObject("PhotonManager").AddComponent<PhotonManager>();
		object received = null;
		System.Action<object, object> handler = (sender, args) => received = args;
		NotificationExtensions.AddObserver(this, handler, "InviteData");
		var response = new OperationResponse { Parameters = new Dictionary<byte, object> {
			{ ParameterCode.WebRpcReturnData, "[{\"Method\":\"invitedata\",\"RefferCode\":\"REF7\",\"InviteeCoins\":\"500\"}]" } } };
		manager.OnWebRpcResponse(response);
		NotificationExtensions.RemoveObserver(this, handler, "InviteData");
		var invite = Assert.IsType<JsonData.JsonUtils.InviteData>(received);
		Assert.Equal("REF7", invite.RefferCode);
		Assert.Equal("500", invite.InviteeCoins);
	}
}
