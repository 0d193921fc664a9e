/*
 * Base for scene scripts that receive forwarded results and game events. Every handler is an empty
 * virtual, so a scene overrides only the ones it needs and the rest do nothing.
 */
using UnityEngine;
using System.Collections.Generic;

namespace AssemblyCSharp
{
	public abstract class IBaseGameScript:MonoBehaviour
	{
		/// <summary>
		/// ServerResultHandler calls this with a GameConstants RESULT code, and passes a null
		/// result for connection and room-join results.
		/// </summary>
		public virtual void serverResult(Dictionary<string, string> result, int resultType, bool error, string msg,int errorCode)
		{
		}
		public virtual void receivedStartMatchingPlayersEvent(byte eventCode, object content, int senderID) {
		}
		public virtual void receivedSetGamePlayersEvent(byte eventCode, object content, int senderID) {
		}

		public virtual void receivedStartGamePlayEvent(byte eventCode, object content, int senderID) {
		}

		public virtual void receivedPlayerJoinedGameEvent(byte eventCode, object content, int senderID) {
		}

		public virtual void receivedPlayerLeftGameEvent(byte eventCode, object content, int senderID) {
		}

		public virtual void receivedPlayerTurnEvent(byte eventCode, object content, int senderID) { 
		}
		
		public virtual void receivedPlayerPackEvent(byte eventCode, object content, int senderID) {
		}

		public virtual void receivedShuffleCardEvent(byte eventCode, object content, int senderID) {
		}

	}
}
