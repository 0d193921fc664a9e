/*
 * Runs a side show, a card comparison between a requesting seat and a target seat. Enter reads
 * both positions from Game and, depending on whether the local player is the requester, the target
 * or neither, shows the request or answer panel with its progress coroutine; it also animates
 * rings between the two seats. Button and timer notifications from TableController go to the
 * network Controller, and the outcome comes back through SideShowAccepted or SideShowRejected.
 * Stop cancels the coroutines and panels and is reached from Exit, from either outcome and when
 * one of the two players leaves.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;


namespace AssemblyCSharp
{
    public class SideShowState : BaseGameState
    {
        /// <summary>
        /// Both coroutine handles are kept so Stop can cancel them.
        /// </summary>
        private Coroutine ProgressCoroutine;
        private Coroutine RingsCoroutine;
        /// <summary>
        /// The positions are -1 until Enter and keep their values after Stop, so the accept and
        /// reject callbacks can still read them.
        /// </summary>
        public int FromPlayerPos = -1;
        public int ToPlayerPos = -1;
        public int MyPos = -1;

        public SideShowState() : base()
        {
        }

        public override void Enter()
        {
            base.Enter();
            FromPlayerPos = Game.SideShowFrom;
            ToPlayerPos = Game.SideShowTo;
            MyPos = PlayerContainer.GetMyPosition();
            PlayerController FromPlayer = PlayerContainer.Get(FromPlayerPos);
            PlayerController ToPlayer = PlayerContainer.Get(ToPlayerPos);

            // The target's chaal and pack controls are hidden so it can only answer; Stop shows
            // them again.
            if (MyPos == FromPlayerPos)
            {
                TableController.ShowSideshowFrom();
                ProgressCoroutine = StartCoroutine(TableController.SideShowProgressFrom());
            }
            else if (MyPos == ToPlayerPos)
            {
                TableController.HideChaalAmountView();
                TableController.HidePackButton();
                TableController.HideChaalButton();
                TableController.ShowSideShowTo();
                ProgressCoroutine = StartCoroutine(TableController.SideShowProgressTo());
            }
            else
            {

            }

            // The rings are drawn only when both seats resolve to controllers.
            if (FromPlayer != null && ToPlayer != null)
            {
                TableController.ShowRings();
                RingsCoroutine = StartCoroutine(TableController.DiagonalYelloTranslate(FromPlayer.RingSource, ToPlayer.RingSource, true, 0));
            }
        }

        public override void Exit()
        {
            base.Exit();
            Stop();
        }

        /// <summary>
        /// Waits three seconds, then rejects through the same handler as the reject button.
        /// </summary>
        private IEnumerator RejectSideShowByBot()
        {
            yield return new WaitForSeconds(3.0f);
            RejectSideShowEvent(null, null);
        }

        public override void PlayerLeft(int GlobalPosition)
        {
            // Stop runs only when the leaving player is one of the two in the side show; the base
            // handling runs in every case.
            if (GlobalPosition == FromPlayerPos || GlobalPosition == ToPlayerPos)
            {
                Stop();
            }
            base.PlayerLeft(GlobalPosition);
        }

        /// <summary>
        /// The coroutine fields are not cleared, so a second call, such as Exit after
        /// SideShowAccepted, repeats the same stops and hides. Panel handling uses the MyPos
        /// captured in Enter.
        /// </summary>
        public void Stop()
        {
            if (ProgressCoroutine != null)
            {
                StopCoroutine(ProgressCoroutine);
            }
            if (RingsCoroutine != null)
            {
                TableController.HideRings();
                StopCoroutine(RingsCoroutine);
            }
            if (MyPos == FromPlayerPos)
            {
                TableController.HideSideShowFrom();
            }
            else if (MyPos == ToPlayerPos)
            {
                TableController.HideSideShowTo();
                TableController.ShowChaalAmountView();
                TableController.ShowChaalButton();
                TableController.ShowPackButton();
            }
            else
            {

            }
        }

        /// <summary>
        /// Reject and time-up both lead to Controller.RejectSideShow, so a timeout counts as a
        /// rejection.
        /// </summary>
        protected override void AddListeners()
        {
            base.AddListeners();
            this.AddObserver(AcceptSideShowEvent, "TableController.SideShowAccept");
            this.AddObserver(RejectSideShowEvent, "TableController.SideshowReject");
            this.AddObserver(SideShowTimesUpEvent, "TableController.SideShowTimeUp");
        }

        protected override void RemoveListeners()
        {
            base.RemoveListeners();
            this.RemoveObserver(AcceptSideShowEvent, "TableController.SideShowAccept");
            this.RemoveObserver(RejectSideShowEvent, "TableController.SideshowReject");
            this.RemoveObserver(SideShowTimesUpEvent, "TableController.SideShowTimeUp");
        }

        private void AcceptSideShowEvent(object sender, object args)
        {
            Controller.AcceptSideShow();
        }
        private void RejectSideShowEvent(object sender, object args)
        {
            Controller.RejectSideShow();
        }
        private void SideShowTimesUpEvent(object sender, object args)
        {
            Controller.RejectSideShow();
        }

        /// <summary>
        /// Every client tears down its side-show views, but only the client whose user is the
        /// target sends the cancel event.
        /// </summary>
        public void SideShowRejected()
        {
            Stop();
            PlayerController FromPlayer = PlayerContainer.Get(FromPlayerPos);
            PlayerController ToPlayer = PlayerContainer.Get(ToPlayerPos);
            string FromPlayerID = FromPlayer.PlayerData.UserID;
            string ToPlayerID = ToPlayer.PlayerData.UserID;
            if (ToPlayerID == PlayerContainer.GetMePlayer().userId)
            {
                Controller.SendSideShowCancelEvent();
            }
        }

        /// <summary>
        /// Only the target's client sends the accept event with both positions. That send happens
        /// before Stop, whereas rejection stops first; every client then plays the compare
        /// animation.
        /// </summary>
        public void SideShowAccepted()
        {
            PlayerController FromPlayer = PlayerContainer.Get(FromPlayerPos);
            PlayerController ToPlayer = PlayerContainer.Get(ToPlayerPos);
            string FromPlayerID = FromPlayer.PlayerData.UserID;
            string ToPlayerID = ToPlayer.PlayerData.UserID;
            if (ToPlayerID == PlayerContainer.GetMePlayer().userId)
            {
                Controller.SendSideShowAcceptEvent(FromPlayerPos, ToPlayerPos);
            }
            Stop();
            StartCoroutine(CompareCards());
        }

        /// <summary>
        /// Does the same packing as PackState, but decides the local-player branch by comparing the
        /// position with MyPos rather than by controller type.
        /// </summary>
        private void PackPlayer(int PlayerPosition)
        {
            PlayerContainer.PackPlayer(PlayerPosition);
            PlayerController PackPlayerController = PlayerContainer.Get(PlayerPosition);
            PackPlayerController.GetComponent<DisabledState>().DeActiveState();
            PackPlayerController.PlayerType = PlayerType.PACK;
            PackPlayerController.ResetCardImages();
            if (PackPlayerController != null)
            {
                if (PlayerPosition == MyPos)
                {
                    PackPlayerController.HideSeeCardsButton();
                    PackPlayerController.HideSeeCardsobject();
                    PackPlayerController.ShowPackObject();
                    PackPlayerController.StartPackCardAnimation();

                    TableController.HidePackButton();
                    TableController.HideChaalAmountView();
                    TableController.HideChaalButton();
                    TableController.ShowGameLimitView((decimal)Game.MaxBlind, Game.MaxChaal, Game.BootAmount, Game.MaxPot);
                }
                else
                {
                    PackPlayerController.HideSeeCardsobject();
                    PackPlayerController.ShowPackObject();
                    PackPlayerController.StartPackCardAnimation();
                }
            }
        }

        /// <summary>
        /// Waits a frame and plays the reveal animation on both seats for the two clients involved.
        /// Then, on the master client alone, it builds a two-entry card set from the two seats,
        /// picks the winner with CardGenerator.GetWinnerFinal and passes the winner's position to
        /// the callback; other clients never call it.
        /// </summary>
        public IEnumerator CompareCards(ActionFinish ActionFinishInstance)
        {
            yield return null;
            PlayerController FromPlayer = PlayerContainer.Get(FromPlayerPos);
            PlayerController ToPlayer = PlayerContainer.Get(ToPlayerPos);
            if (FromPlayerPos == MyPos || MyPos == ToPlayerPos)
            {
                FromPlayer.StartSeeCardAnimation();
                ToPlayer.StartSeeCardAnimation();
            }

            if (PhotonNetwork.isMasterClient)
            {
                CardContainer[] PlayerCards = new CardContainer[2];
                PlayerCards[0] = new CardContainer();
                PlayerCards[1] = new CardContainer();
                PlayerCards[0].Cards = FromPlayer.Cards;
                PlayerCards[0].Position = PlayerContainer.GetPosUsingPlayer(FromPlayer);
                PlayerCards[1].Cards = ToPlayer.Cards;
                PlayerCards[1].Position = PlayerContainer.GetPosUsingPlayer(ToPlayer);
                CardWinner Winner = CardGenerator.GetWinnerFinal(PlayerCards);
                yield return null;
                ActionFinishInstance(Winner.Position);
            }
        }

        /// <summary>
        /// Plays the reveal animation only, then holds two seconds; SideShowAccepted starts this
        /// version.
        /// </summary>
        public IEnumerator CompareCards()
        {
            yield return null;
            PlayerController FromPlayer = PlayerContainer.Get(FromPlayerPos);
            PlayerController ToPlayer = PlayerContainer.Get(ToPlayerPos);
            if (FromPlayerPos == MyPos || MyPos == ToPlayerPos)
            {
                FromPlayer.StartSeeCardAnimation();
                ToPlayer.StartSeeCardAnimation();
            }
            yield return new WaitForSeconds(2.0f);
        }

        public delegate void AnimFinishDelegate();
        /// <summary>
        /// Receives the seat position of the side-show winner.
        /// </summary>
        public delegate void ActionFinish(int WinnerPosition);
    }
}
