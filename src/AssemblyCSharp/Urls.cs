/*
 * String constants for the Android and iOS store listings, the VIP plan page, the terms and
 * conditions page and a social link.
 */
namespace AssemblyCSharp
{
		public class Urls
		{
				public const string PLAY_STORE_URL = "https://play.google.com/store/apps/details?id=com.example.cardgame";
				public const string ITUNES_URL = "https://itunes.apple.com/us/app/cardgame/id0000000000?ls=1&mt=8";
				public const string VIP_PLAN_URL = "http://www.google.com";
				public const string T_AND_C_URL = "http://www.cardgame.example/privacyPolicy";
				public const string FB_LINK_URL = "http://www.google.com";

		}
}
