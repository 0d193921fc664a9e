/*
 * Folds the player whose seat is stored in Game.PackedPlayerPosition. Enter starts the PackPlayer
 * coroutine, which marks that seat as packed in both its controller and the PlayerContainer,
 * clears its card images and plays the pack animation. For the local player it also removes the
 * betting controls and shows the game limits.
 */
using System.Collections;

namespace AssemblyCSharp
{
    public class PackState : BaseGameState
    {
        public PackState() : base()
        {

        }
        public override void Enter()
        {
            base.Enter();
            VLog.d("PackState", "Enter");
            StartCoroutine(this.PackPlayer());
        }

        public override void Exit()
        {
            base.Exit();
            VLog.d("PackState", "Exit");
        }

        public IEnumerator PackPlayer()
        {
            int PackPlayerPosition = Game.PackedPlayerPosition;

            // -1 means no packed seat is recorded; the coroutine then only yields a single frame.
            if (PackPlayerPosition != -1)
            {
                PlayerController PackPlayerController = PlayerContainer.Get(PackPlayerPosition);
                PackPlayerController.PlayerType = PlayerType.PACK;
                PackPlayerController.ResetCardImages();
                PackPlayerController.GetComponent<DisabledState>().DeActiveState();

                PlayerContainer.PackPlayer(PackPlayerPosition);
                if (PackPlayerController != null)
                {
                    // Only the local player's seat is a MyPlayerController, so only that client
                    // loses its see-cards button and betting controls.
                    if (PackPlayerController is MyPlayerController)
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
            // Yields once after all the work is done, so the coroutine ends on the next frame.
            yield return null;
        }
    }
}
