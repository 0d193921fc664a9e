/*
 * Declares the table kinds, a chaal enum and the calls a game controller offers for attaching a
 * scene, connecting, joining a table, fetching scores, logging in and logging out.
 */
using System;

namespace AssemblyCSharp
{
    public enum GameType
    {
        NONE,
        NORMAL_TABLE,
        OPEN_TABLE,
        PRIVATE_TABLE,
        JOKER_TABLE,
        MUFLIS_TABLE,
        AK47_TABLE,
        HUKUM,
        OPEN_CASINO
    }
    public enum ChaalTypeTemp
    {
        BLIND,
        SEEN,
        /// <summary>
        /// NORMAL is set to 1, the same value as SEEN, so the two compare equal.
        /// </summary>
        NORMAL = 1
    }
    public interface IGameController
    {
        void AttachScene(IBaseScene BaseScene);
        void DetachScene();
        void ConnectToServer();
        void JoinGame(GameType Type);
        void GetScore();
        void GuestLogin(string remember);
        void FacebookLogin(string FacebookId, string UserName, string Email, string ProfilePic);
        void UserLogout(string UserId);

    }
}
