/*
 * Plays the win sequence for the seat in Game.WinnerPosition, then switches the state machine to
 * NextGameWaitState. Enter starts the winner sound and the ShowAnim coroutine, which runs the
 * star, wheel and text animations, moves the pot to the winner, drops chips and sets the winner's
 * score to Game.WinAmount; after two seconds it changes state. Exit stops that coroutine and hides
 * the winner's wheel.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;



namespace AssemblyCSharp
{
    public class WinnerState : BaseGameState
    {
        private Coroutine ShowAnimCoroutine;

        public WinnerState() : base()
        {
        }

        public override void Enter()
        {
            base.Enter();
            SoundManager.instance.StartAudioOtherWinnerSound();
            ShowAnimCoroutine = StartCoroutine(ShowAnim());
        }

        public override void Exit()
        {
            base.Exit();
            StopCoroutine(ShowAnimCoroutine);
            int WinnerPosition = Game.WinnerPosition;

            if (WinnerPosition != -1)
            {
                PlayerController Player = PlayerContainer.Get(WinnerPosition);
                Player.HideWinnerWheal();
            }
        }

        public override void PlayerJoin(int PlayerPos, int PhotonID)
        {
            base.PlayerJoin(PlayerPos, PhotonID);
        }

        public override void PlayerLeft(int GlobalPosition)
        {
            // If the winner leaves, only the star animation is hidden; the rest of the sequence
            // keeps running.
            int WinnerPosition = Game.WinnerPosition;
            if (WinnerPosition == GlobalPosition)
            {
                PlayerController Player = PlayerContainer.Get(WinnerPosition);
                Player.HideStarAnim();
            }
            base.PlayerLeft(GlobalPosition);
        }

        private IEnumerator ShowAnim()
        {
            JsonData.JsonUtils.UserInfo data = PlayerConfig.GetFullEntertainmentCommonData();
            JsonData.JsonUtils.TableModel[] TableRulesData = data.TableInfo;

            // Reads the first table-rules entry, so TableInfo must have at least one element.
            string AdminShare = TableRulesData[0].AdminShare;
            int WinnerPosition = Game.WinnerPosition;
            if (WinnerPosition != -1)
            {
                PlayerController Player = PlayerContainer.Get(WinnerPosition);
                Player.PlayStarAnim();
                Player.ShowWinnerWheal();
                Player.PlayWinnerTextAnim();
                StartCoroutine(Player.PlayWhiteWinnerAnim());
                // The pot animation and then the chip drop are awaited in turn, while the white
                // winner animation runs alongside them.
                yield return StartCoroutine(TableController.AnimatePot(Player.AnimPotDest.transform.position));
                yield return StartCoroutine(Player.PlayDropChips());
                decimal PlayerScore = Player.GetScore();
                decimal GameScore = Game.GetChipsOnTable();

                // The score is set to Game.WinAmount outright, not added to the current score.
                Player.SetScore(Game.WinAmount);
                Debug.Log(string.Format(":::::::Winner State:::::::::PlayerScore::{0}".Colored(Colors.red), Player.GetScore()));
                string GameId = (string)PhotonNetwork.room.customProperties["game_id"];
            }
            // The pause and the state change happen even when no winner position was recorded.
            yield return new WaitForSeconds(2f);
            Controller.ChangeState<NextGameWaitState>();
        }

        public void StartNextGame()
        {
            // Same guard as NextGameWaitState.StartNextGame: only a valid user sends the
            // game-complete event.
            if (PlayerContainer.isValidUser())
            {
                Controller.SendGameCompleteEvent();
            }
        }

    }
}
