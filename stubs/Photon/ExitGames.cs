// Stand-in for the Photon3Unity3D client library's ExitGames.Client.Photon.Hashtable and OperationResponse.
using System.Collections.Generic;

namespace ExitGames.Client.Photon
{
	public class Hashtable : Dictionary<object, object>
	{
		// Photon's Hashtable answers null for a missing key instead of throwing.
		public new object this[object key]
		{
			get { object value; TryGetValue(key, out value); return value; }
			set { base[key] = value; }
		}
	}

	public class OperationResponse
	{
		public byte OperationCode;
		public short ReturnCode;
		public string DebugMessage;
		public Dictionary<byte, object> Parameters;
	}
}
