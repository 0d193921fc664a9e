namespace AssemblyCSharp
{
	/// <summary>
	/// Scene callbacks that GameController forwards to the attached scene.
	/// </summary>
	public interface IBaseScene
	{
		void ServerConnected ();
		void ServerDisconnected ();
		void LoginSuccessfully ();
		void RoomJoinSuccess ();
		void RoomJoinFailure ();
	}
}
