/*
 * Deals a round. Enter shows the pot, footer and game limits; Set receives each seat's cards,
 * marks the dealer and starts the deal animation. That animation takes the boot amount from each
 * active player's score, moves it into the pot, deals three cards to each player one at a time,
 * records the total on the table and then turns on the betting controls. Exit hides the limits
 * view.
 */
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace AssemblyCSharp
{
    public class SetDealerCardsState : BaseGameState
    {
        public const string INITIAL_AMOUNT = "SetDealerCardsState.InitialAmount";

        public SetDealerCardsState() : base()
        {
        }

        public override void Enter()
        {
            base.Enter();
            VLog.d("SetDealerCardsState", "Enter");
            TableController.PotPanel.ShowPot();
            TableController.PotPanel.startShowPotAnimation();
            TableController.ShowFooterview();
            TableController.ShowGameLimitView((decimal)Game.MaxBlind, Game.MaxChaal, Game.BootAmount , Game.MaxPot);
        }

        public override void Exit()
        {
            base.Exit();
            VLog.d("SetDealerCardsState", "Exit");
            TableController.HideGameLimitView();
        }

        /// <summary>
        /// Stores cards on seats before any animation runs. Each entry's Possition is used as the
        /// seat index, and on HUKUM tables the first entry supplies the hukum card, so the list
        /// must not be empty there.
        /// </summary>
        public void Set(List<GameCards> gameCards)
        {
            PlayerController DealerPlayerController = PlayerContainer.Get(Game.DealerPos);
            if (DealerPlayerController != null)
            {
                DealerPlayerController.SetDealer(true);
            }
            foreach (GameCards seatCards in gameCards)
            {
                PlayerContainer.Get(seatCards.Possition).SetCards(seatCards.Cards);
                PlayerContainer.Get(seatCards.Possition).SetFinalCards(seatCards.FinalCards);
            }
            if (GameType == GameType.HUKUM)
            {
                TableController.ShowHukumCard();
                TableController.SetHukumCardImage(gameCards[0].HukumCard);
            }

            StartCoroutine(PlayDistributeCardAnimation());
        }

        IEnumerator PlayDistributeCardAnimation()
        {
            List<PlayerController> Players = PlayerContainer.GetActivePlayers();
            for (int i = 0; i < Players.Count; i++)
            {
                // Each active player's score goes down by the boot: score 500 with boot 10 becomes
                // 490.
                decimal Score = Players[i].GetScore();
                decimal ModifiedScore = Score - Game.BootAmount;
                Players[i].SetScore(ModifiedScore);
                // Only the last player's chip move is awaited; the earlier moves run in parallel
                // and are not waited for.
                if (i == Players.Count - 1)
                {
                    yield return StartCoroutine(Players[i].MoveChaalView(Game.BootAmount));
                }
                else
                {
                    StartCoroutine(Players[i].MoveChaalView(Game.BootAmount));
                }
            }
            // The pot text is animated to boot × player count: boot 10 with 4 players gives 40.
            yield return StartCoroutine(TableController.AnimateTextSet(Game.BootAmount * Players.Count, true));
            foreach (PlayerController Player in Players)
            {
				
                Player.ShowCardsPanel();
                Player.HideCards();
            }
            // Deals card 0 to every player, then card 1, then card 2, awaiting each move, so 4
            // players means 12 moves in sequence.
            for (int CardIndex = 0; CardIndex < 3; CardIndex++)
            {
                for (int PlayerIndex = 0; PlayerIndex < Players.Count; PlayerIndex++)
                {
                    PlayerController Player = Players[PlayerIndex];
                    yield return StartCoroutine(Players[PlayerIndex].MoveCard(CardIndex));
                }
            }
            // Records the same boot total as the chips now on the table.
            Game.SetChipsOnTable(Game.BootAmount * Players.Count);

            TableController.ShowFooterview();
            TableController.ShowChatButton();
            TableController.ShowPackButton();
            TableController.ShowChaalButton();
            TableController.ShowChaalAmountView();
            foreach (PlayerController Player in Players)
            {
                // Only the local player's seat gets the see-cards button; every seat shows its
                // state.
                if (Player is MyPlayerController)
                {
                    Player.ShowSeeCardsButton();
                }
                Player.ShowState();
            }
			yield break;
        }
    }
}
