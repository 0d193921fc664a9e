/*
 * Base MonoBehaviour whose empty virtual callbacks for server connection, login and room joining
 * let derived scenes override only the events they handle.
 */
using UnityEngine;
using UnityEngine.UI;

namespace AssemblyCSharp
{
	public class BaseScene : UnityEngine.MonoBehaviour, IBaseScene
	{
		public BaseScene()
		{
		}

		public virtual void ServerConnected()
		{
		}
		
		public virtual void ServerDisconnected()
		{
		}
		
		public virtual void LoginSuccessfully()
		{
		}
		
		public virtual void RoomJoinSuccess()
		{
		}
		
		public virtual void RoomJoinFailure()
		{
		}
	}
}
