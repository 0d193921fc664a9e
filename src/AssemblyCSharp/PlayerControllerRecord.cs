/*
 * Serializable data for one player's seat at the table: identity, chip balance, seat positions,
 * dealer and bot flags, last bet and cards.
 */
using System;

namespace AssemblyCSharp
{
    [Serializable]
    public class PlayerControllerRecord
    {
        public String Name = string.Empty;
        public int PhotonID = -1;
        /// <summary>
        /// Chips is kept as a string, starting at "0", not as a number.
        /// </summary>
        public String Chips = "0";
        public int GlobalPosition = -1;
        public int LocalPosition = -1;
        public Boolean IsLocalPlayer;
        public Boolean IsDealer;
        public long Hammers;
        /// <summary>
        /// -1 marks that no previous chaal has been recorded yet.
        /// </summary>
        public decimal PreviousChaal = (decimal)-1;
        public int ChaalType;
        public int PlayerType;
        public Card[] Cards;
        public bool IsBot;
        public PlayerDataModel PlayerData;
    }
}
