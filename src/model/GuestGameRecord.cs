/*
 * Plain data types for a game snapshot. GuestGameRecord holds pot and chal values plus a list of
 * UserData. Each UserData holds an ActorDetail with seat, score, chal state and card lists, and
 * ActorDetail holds the player's identity and table flags. All members are auto-properties with
 * empty constructors, so lists and nested objects stay null until assigned.
 */
using System;
using System.Collections.Generic;

namespace model
{
	public class GuestGameRecord
	{
		
		public List<UserData> UserData{ get; set; }
		/// <summary>
		/// Amounts here are decimal, unlike the string chaal values in the AssemblyCSharp models.
		/// </summary>
		public decimal CurrentPotValue{ get; set; }
		public decimal ChalValue{ get; set; }
		public GuestGameRecord ()
		{
		}
	}

	public class UserData
	{
		public ActorDetail ActorDetail{ get; set; }

		public int ActorNr{ get; set; }
		public int Position{ get; set; }
		public decimal Score{ get; set; }
		public decimal Difference{ get; set; }

		public string Hammer{ get; set; }
		public string LastChal{ get; set; }
		public string ChalStatus{ get; set; }
		public int HukumCard{ get; set; }

		public List<AssemblyCSharp.Card> Cards{ get; set; }
		public List<AssemblyCSharp.Card> FinalCards{ get; set; }
		public UserData ()
		{
		}
	}

	public class ActorDetail
	{
		public int ActorNr{ get; set; }
		public String UserId{ get; set; }
		public string DbUserId{ get; set; }
		public String PlayerState{ get; set; }
		public String PlayerType{ get; set; }
		public bool IsBot{ get; set; }
		public int Position{ get; set; }
		public bool IsCardSeen{ get; set; }
		public bool IsBackground{ get; set; }
		public bool IsPlayer{ get; set; }
		public String DealerTip{ get; set; }

		public String UserName{ get; set; }

		public String ProfilePicUrl{ get; set; }

		public ActorDetail ()
		{
		}
	}
}
