using System;
using System.Collections.Generic;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// State machine of the table scene. The states read the seats, the table and the game model
	/// from here and call it to send their actions.
	/// </summary>
	public class TeenPattiController : StateMachine
	{
		public static TeenPattiController Instance;

		public List<PlayerController> AvailablePlayers;
		public TableController TableController;
		public PlayerContainer PlayerContainer;
		public GameType GameType;
		public TeenPattiGame Game;
		public Dictionary<int, PlayerDataModel> Bots;
		public GameObject ImageGameAboutToStart;
		public bool IsClickOnExitToLobby;

		public event Action<string> eventTipLimit;

		void Awake ()
		{
			Instance = this;
		}

		public void ExitLobby (object sender, object args)
		{
		}

		public void PlayChaalOnPlayers (decimal ChaalValue, int ChaalType, decimal ActualPreviousChaal)
		{
		}

		public void SendPackEvent ()
		{
		}

		public void SideShowPlayer (decimal ChaalValue, int ChaalType, int FromPosition, int ToPosition)
		{
		}

		public void ShowPlayer (decimal ChaalValue, int ChaalType, int FromPosition, int ToPosition)
		{
		}

		public void HammerPlayer (decimal ChaalValue, int ChaalType, int FromPosition, int ToPosition)
		{
		}

		public void AcceptSideShow ()
		{
		}

		public void RejectSideShow ()
		{
		}

		public void SendSideShowAcceptEvent (int FromPlayerPos, int ToPlayerPos)
		{
		}

		public void SendSideShowCancelEvent ()
		{
		}

		public void SendHammerEndEvent (int FromPosition, int ToPosition)
		{
		}

		public void SendGameCompleteEvent ()
		{
		}
	}
}
