/*
 * Carries one player's table state as settable properties: actor number, ids, state and type, bot
 * flag, seat position, card-seen and background flags, a float time, and chaal and dealer tip
 * values as strings.
 */
using UnityEngine;
using ExitGames.Client.Photon;
using JsonData;

namespace AssemblyCSharp {
	public class PhotonUserData {
		
		public int ActorNr { get; set; }

		public string UserId { get; set; }

		public string DbUserId { get; set; }

		public string PlayerState { get; set; }

		public string PlayerType{ get; set; }
		public bool IsBot { get; set; }

		public int Position { get; set; }

		public bool IsCardSeen { get; set; }

		public bool IsBackground { get; set; }

		public float Time { get; set; }

		public string ChalValue { get; set; }

		public string LastChalStatus { get; set; }

		public string DealerTip { get; set; }

		public string actualChaalValue { get; set; }

		public string actulChaalStatus { get; set; }

		public PhotonUserData() { }
	}
}
