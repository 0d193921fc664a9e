namespace AssemblyCSharp
{
	public class BotPhotonID
	{
		public BotPhotonID ()
		{
		}
		public const int BOT_PHOTON_ID_1 = 0;		//0
		public const int BOT_PHOTON_ID_2 = -8882;	//-8882
		public const int BOT_PHOTON_ID_3 = -8883;	//-8883

		/// <summary>
		/// Negative ids and zero, the first bot's id, count as bots.
		/// </summary>
		public static bool IsBot(int PhotonPlayerId){

			if(PhotonPlayerId <= 0){
				return true;
			}else{
				return false;
			}
		}
	}
}
