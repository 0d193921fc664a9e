// Stand-in for the MiniJSON copy inside the OneSignal SDK (OneSignalPush.MiniJSON): Json.Serialize through Newtonsoft.Json.
using Newtonsoft.Json;

namespace OneSignalPush.MiniJSON
{
	public static class Json
	{
		public static string Serialize(object obj)
		{
			return JsonConvert.SerializeObject(obj);
		}
	}
}
