/*
 * Drives the local player's turn in the card game. Enter reads the turn seat from Game and gets
 * the allowed bet range from SetChaalAmount. It then sets up the chaal, show and hammer controls
 * and starts the wave timer, plus any auto-chaal or auto-pack. Button and timer notifications
 * reach the handlers registered in AddListeners, and the AllowButtonClick flag lets only the first
 * of chaal, pack, show, hammer or timer-end reach Controller in a turn. The Play* coroutines apply
 * a confirmed action to the pot, to Game's previous stack and type, and to the player's score.
 * Each of them calls Stop first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using JsonData;
using Pathfinding.Serialization.JsonFx;
using UnityEngine;

namespace AssemblyCSharp
{
 public class MyTurn : BaseGameState
 {
  public const string MY_TURN_TIME_COMPLETE = "MyTurn.TimeComplete";
  public const string MY_TURN_CHALL_LIMIT_CROSS = "MyTurn.ChallLimitCross";

  /// <summary>
  /// Handle of the wave timer animation started in Enter, kept so Stop can end it.
  /// </summary>
  private Coroutine WaveCoroutine;
  /// <summary>
  /// Stop ends this coroutine and the rotate one below whenever their handles are not null.
  /// </summary>
  private Coroutine NamePlateMoveCoroutine;
  private Coroutine RotateCoroutine;
  /// <summary>
  /// Set true on Enter and false by the first handler that sends an action. After that, later
  /// clicks, the auto coroutines and the timer end do nothing for the rest of the turn.
  /// </summary>
  private bool AllowButtonClick;
  /// <summary>
  /// When true, the show button sends a side show instead of a plain show. It is set whenever a
  /// side show is possible and cleared in the two-player cases.
  /// </summary>
  private bool ForcedSideShow;
  /// <summary>
  /// Seat of the turn player and seat of the player before it, both -1 until Enter. The hammer
  /// targets the second.
  /// </summary>
  int PlayerPosition = -1;
  int PreviousPlayerPosition = -1;

  public MyTurn () : base ()
  {
  }

  /// <summary>
  /// Turns off the chaal, hammer and show buttons but leaves pack usable.
  /// </summary>
  public void ChallLimtCross(object sender,object args)
  {
   TableController.DisableChaalButton ();
   TableController.DisableHammer ();
   TableController.DisableShowButton ();
  }

  public override void Enter ()
  {
   base.Enter ();
   StartCoroutine (MyTurnSound ());
   StopCoroutine (MyTurnSound ());
   AllowButtonClick = true;
   ForcedSideShow = false;
   TableController.DisablePackChaalCheckbox ();
   TableController.DisableShowCheckbox ();
   // Both seats are stored in fields because the click handlers and the Play* coroutines read them
   // after Enter returns.
   int tempTurnPosition = Game.GetPlayerTurnPosition ();
   PlayerPosition = tempTurnPosition;
   PlayerController player = PlayerContainer.Get (tempTurnPosition);
   int tempPrevTurnPosition = PlayerContainer.FindPreviousPlayer (tempTurnPosition);
   PreviousPlayerPosition = tempPrevTurnPosition;
   PlayerController prevplayer = PlayerContainer.Get (tempPrevTurnPosition);
   player.ResetBackgroundImage ();
   List<PlayerController> activePlayers = PlayerContainer.GetActivePlayers ();
   // Counts only active players with a score above zero, so a player with no chips left does not
   // count toward the two-player rule below.
   int activePlayersWithCash = PlayerContainer.GetActivePlayers ().Where (x => x.GetScore () > 0).ToList ().Count;

   // When a side show is possible, the show button acts as side show and the hammer view shows the
   // turn player's hammer count.
   if (PlayerContainer.IsCanSideShow ()) {
    Debug.Log ($"PlayerContainer.IsCanSideShow():::TRUE:::On ENTER".Colored(Colors.red));
    ForcedSideShow = true;
    TableController.ShowShowButton (true);
    TableController.ShowHammerView ();
    TableController.SetHammersValue (player.Hammers); 
   }
   else 
   {
    TableController.HideHammerView ();
   }
   // With exactly two players who still have chips, this overrides the side-show case above and
   // the plain show is used.
   if (activePlayersWithCash == 2) {
    ForcedSideShow = false;
    TableController.ShowShowButton (false);
   }

   // The button label follows the turn player's ChaalType. A type that is neither CHAAL nor BLIND
   // gets the third label.
   if (tempTurnPosition != GameConstants.INVALID_TURN) {
    // No wave timer is started under auto-pack, because AutoPackCoroutine packs half a second
    // later.
    if (!TableController.IsAutoPack ()) {
     player.ShowWaveView ();
     WaveCoroutine = StartCoroutine (player.RunWaveAnim (Game.PlayerTurnData.Time));
    }
    if (player.ChaalType == PlayerController.CHAAL) {
     TableController.SetChaalButtonText ("Chaal");
    } else if (player.ChaalType == PlayerController.BLIND) {
     TableController.SetChaalButtonText ("Blind");
    } else {
     TableController.SetChaalButtonText ("Stupid");
    }
   }

   // The bet range uses the local seat's ChaalType, while the score checked below comes from the
   // turn seat.
   long MyChaalType = PlayerContainer.GetPlayerUsingLocal (PlayerController.ME).ChaalType;
   decimal MinChaalValue = 0;
   decimal MaxChaalValue = 0;
   bool ChaalButtonStatus = true;

   SetChaalAmount (MyChaalType, tempTurnPosition, out MinChaalValue, out MaxChaalValue);

   decimal PlayerScore = player.GetScore ();
   // Example with a minimum chaal of 100: a score of 0 leaves the chaal button disabled. A score
   // of 60 fails the first check, is re-enabled by the second, and show is disabled. A short
   // player can still bet but cannot show.
   if (PlayerScore < MinChaalValue) {
    ChaalButtonStatus = false;
   }

   if (PlayerScore < MinChaalValue && PlayerScore > 0) {
    ChaalButtonStatus = true;
    TableController.DisableShowButton ();
   }

   // A blind player past the game's blind limit gets CARD_SEE. CardSeeEvent then recomputes the
   // range as a seen chaal.
   if (player.ChaalType == PlayerController.BLIND && Game.MaxBlindLimitCrossed ()) {
    NotificationExtensions.PostNotification (this, PlayerController.CARD_SEE);
   }

   // Enable Auto Chaal/Pack Check Box According to Previous State
   if (TableController.IsAutoChaal () && ChaalButtonStatus) {
    // Auto-chaal runs only when the chaal button stays usable.
    StartCoroutine (WaitForAutoChaal ());
   }  

   if (TableController.IsAutoPack ()) {
    StartCoroutine (AutoPackCoroutine ());
   }

   // Disabling all three leaves pack and the timer as the only ways out of the turn.
   if (!ChaalButtonStatus) {
    TableController.DisableChaalButton ();
    TableController.DisableHammer ();
    TableController.DisableShowButton ();
   }
   // disabling show button incase Player dont have sufficient cash
   if (PlayerScore < MinChaalValue && PlayerScore > 0) {
    TableController.DisableShowButton ();
   }
  }

  /// <summary>
  /// After one second, builds the chaal data a button press would carry, using the table's current
  /// values. It goes through ChaalButtonClick, so the AllowButtonClick guard still applies.
  /// </summary>
  public IEnumerator WaitForAutoChaal ()
  {
   yield return new WaitForSeconds (1.0f);

   JsonData.JsonUtils.PlayerChaalData chaalData = new JsonData.JsonUtils.PlayerChaalData () {
    ChaalValue = TableController.GetCurrentChaal (),
    ActualPreviousChaal = TableController.GetActualCurrentChaal (),
    IsPlayerAllIn = TableController.GetIsAllInPlayer()

   };
   Debug.Log (
    $"{this.GetType ().Name}:::AutoChaal::ChaalValue::{chaalData.ChaalValue}:::ActualPreviousChaal::{chaalData.ActualPreviousChaal}:::IsPlayerAllIn::{chaalData.IsPlayerAllIn}".Colored (Colors.red));
   ChaalButtonClick (null, chaalData);
   yield break;
  }

  /// <summary>
  /// Restores the checkboxes and re-enables the three action buttons so the next state does not
  /// start with them disabled. Stop ends this turn's animations.
  /// </summary>
  public override void Exit ()
  {
   base.Exit ();
   VLog.d (new[]{ "MyTurn", "Exit" });
   TableController.EnablePackChaalCheckbox ();
   TableController.EnableShowCheckbox ();
   TableController.ShowChaalAmountView ();
   TableController.HideShowButton ();
   TableController.HideHammerView ();
   Stop ();
   TableController.EnableChaalButton ();
   TableController.EnableHammer ();
   TableController.EnableShowButton ();
  }

  /// <summary>
  /// Each observer added here is removed by the matching call in RemoveListeners, so the two lists
  /// must change together.
  /// </summary>
  protected override void AddListeners ()
  {
   base.AddListeners ();
   NotificationExtensions.AddObserver (this, ChaalButtonClick, TableController.CHAAL_BUTTON_CLICK);
   NotificationExtensions.AddObserver (this, WaveAnimEnd, PlayerController.WAVE_ANIM_END);
   NotificationExtensions.AddObserver (this, CardSeeEvent, PlayerController.CARD_SEE);
   NotificationExtensions.AddObserver (this, PackButtonClick, TableController.PACK_BUTTON_CLICK);
   NotificationExtensions.AddObserver (this, ShowEvent, TableController.SHOW_BUTTON_CLICK);
   NotificationExtensions.AddObserver (this, HammerButtonClick, TableController.HAMMER_CLICK);
   NotificationExtensions.AddObserver (this, ChallLimtCross, MY_TURN_CHALL_LIMIT_CROSS);
  }

  protected override void RemoveListeners ()
  {
   base.RemoveListeners ();
   NotificationExtensions.RemoveObserver (this, ChaalButtonClick, TableController.CHAAL_BUTTON_CLICK);
   NotificationExtensions.RemoveObserver (this, WaveAnimEnd, PlayerController.WAVE_ANIM_END);
   NotificationExtensions.RemoveObserver (this, CardSeeEvent, PlayerController.CARD_SEE);
   NotificationExtensions.RemoveObserver (this, PackButtonClick, TableController.PACK_BUTTON_CLICK);
   NotificationExtensions.RemoveObserver (this, ShowEvent, TableController.SHOW_BUTTON_CLICK);
   NotificationExtensions.RemoveObserver (this, HammerButtonClick, TableController.HAMMER_CLICK);
   NotificationExtensions.RemoveObserver (this, ChallLimtCross, MY_TURN_CHALL_LIMIT_CROSS);
  }

  /// <summary>
  /// Repeats Enter's side-show setup after the cards are seen and refreshes the stored previous
  /// seat. Here the two-player rule counts all active players, not only those with chips.
  /// </summary>
  public void SeeCard ()
  {
   PlayerController player = PlayerContainer.Get (PlayerPosition);
   int tempPrevTurnPosition = PlayerContainer.FindPreviousPlayer (PlayerPosition);
   PreviousPlayerPosition = tempPrevTurnPosition;
   PlayerController prevplayer = PlayerContainer.Get (tempPrevTurnPosition);
   List<PlayerController> activePlayers = PlayerContainer.GetActivePlayers ();
   if (PlayerContainer.IsCanSideShow ()) {

    Debug.Log ($"PlayerContainer.IsCanSideShow()::::TRUE::On SEE CARD".Colored(Colors.red));
    
    ForcedSideShow = true;
    TableController.ShowShowButton (true);
    TableController.ShowHammerView ();
    TableController.SetHammersValue (player.Hammers); 
   }
   else 
   {
    TableController.HideHammerView ();
   }
   if (PlayerContainer.GetActivePlayers ().Count == 2) {
    ForcedSideShow = false;
    TableController.ShowShowButton (false);
   }
  }

  /// <summary>
  /// A leaving player can change who sits before this seat, so the previous seat and the side-show
  /// controls are recomputed. With one active player left, the turn animations are stopped.
  /// </summary>
  public override void PlayerLeft (int GlobalPosition)
  {
   base.PlayerLeft (GlobalPosition);
   PlayerController player = PlayerContainer.Get (PlayerPosition);
   int tempPrevTurnPosition = PlayerContainer.FindPreviousPlayer (PlayerPosition);
   PreviousPlayerPosition = tempPrevTurnPosition;
   PlayerController prevplayer = PlayerContainer.Get (tempPrevTurnPosition);
   List<PlayerController> activePlayers = PlayerContainer.GetActivePlayers ();
   if (PlayerContainer.IsCanSideShow ()) {
    Debug.Log ($"PlayerContainer.IsCanSideShow()::::TRUE::On PLAYER LEFT".Colored(Colors.red));
    ForcedSideShow = true;
    TableController.ShowShowButton (true);
    TableController.ShowHammerView ();
    TableController.SetHammersValue (player.Hammers); 
   }
   else
   {
    TableController.HideHammerView ();
   }
   if (PlayerContainer.GetActivePlayers ().Count == 2) {
    ForcedSideShow = false;
    TableController.ShowShowButton (false);
   }
   if (PlayerContainer.GetActivePlayers ().Count == 1) {
    Stop ();
   }
  }

  /// <summary>
  /// Works out the bet range and shows it in the table's chaal amount view. The inputs are the
  /// previous bet's type and amount, MyChaalType, the boot amount, Game.MaxChaal and the turn
  /// player's score. A seen bet is worth twice a blind one throughout. MinChaalValue gets the base
  /// chaal and MaxChaalValue the top of the range.
  /// </summary>
  private void SetChaalAmount (long MyChaalType, int PlayerPosition, out decimal MinChaalValue, out decimal MaxChaalValue)
  {
   PlayerController player = PlayerContainer.Get (PlayerPosition);
   bool EnableMaxChaal = false;
   int PreviousChaalType = Game.PreviousChaalType;
   decimal ActualPreviousStack = Game.PreviousStack;

   // The amount starts as the turn data's ChalValue text. When actualChaalValue parses, it
   // replaces both the stored stack and the text. A parse failure is only logged, and the earlier
   // values are kept.
   string PreviousStack = string.Empty;
   if (Game.PlayerTurnData.ChalValue != null) {
    PreviousStack = Game.PlayerTurnData.ChalValue;
   }

   try {
    if (ActualPreviousStack == -1) {
     if (Game.PlayerTurnData.actualChaalValue != null) {
      ActualPreviousStack = decimal.Parse (Game.PlayerTurnData.actualChaalValue);
      PreviousStack = Game.PlayerTurnData.actualChaalValue;
     }
    }
    ActualPreviousStack = decimal.Parse (Game.PlayerTurnData.actualChaalValue);
    PreviousStack = Game.PlayerTurnData.actualChaalValue;
   } catch (Exception ex) {
    Debug.Log (ex.Message);
   }
   // With a previous amount present, LastChalStatus sets the previous type. "blind" stays blind,
   // while "seen", "show" and "side_show" all count as a seen chaal. Any other status keeps
   // Game.PreviousChaalType.
   if (!string.IsNullOrEmpty (PreviousStack)) {
    ActualPreviousStack = Convert.ToDecimal (PreviousStack);

    switch (Game.PlayerTurnData.LastChalStatus) {
     case "blind":
      PreviousChaalType = PlayerController.BLIND;
      break;
     case "seen":
      PreviousChaalType = PlayerController.CHAAL;
      break;
     case "show":
      PreviousChaalType = PlayerController.CHAAL;
      break;
     case "side_show":
      PreviousChaalType = PlayerController.CHAAL;
      break;
    }
   }

   decimal ActualScore = player.GetScore ();
   decimal ChaalValue = 0;
   decimal MaxChaalLimit = 0;
   decimal MinChaal = 0;

   // A MaxChaal of -1 means no table limit. The caps below are skipped, and the top of the range
   // grows to the player's whole score.
   if (Game.MaxChaal == -1) {
    EnableMaxChaal = true;
   }

   // A previous type of -1 means no bet yet this game, so the boot amount is the base. A blind
   // player's top is capped at half of MaxChaal, and a seen player's at the full MaxChaal.
   if (PreviousChaalType == -1) {
    //Game Started
    if (MyChaalType == PlayerController.BLIND) {
     // Example: boot 10, MaxChaal 100 gives a base of 10 and a top of 20. A score of 15 is below
     // 20 but at least 10, so the top shrinks to 10.
     ChaalValue = Game.BootAmount;
     if (ChaalValue > Game.MaxChaal && !EnableMaxChaal) {
      ChaalValue = Game.MaxChaal;
     }
     MaxChaalLimit = 2 * ChaalValue;
     if (MaxChaalLimit > Game.MaxChaal / 2 && !EnableMaxChaal) {
      MaxChaalLimit = Game.MaxChaal / 2;
     }
     if (ActualScore > MaxChaalLimit && EnableMaxChaal) {
      MaxChaalLimit = ActualScore;
     }
     if (ActualScore < MaxChaalLimit && ActualScore >= ChaalValue) {
      MaxChaalLimit = ChaalValue;
     }
     MinChaal = ChaalValue;

    } else if (MyChaalType == PlayerController.CHAAL) {
     // A seen player at game start pays double the boot.
     ChaalValue = Game.BootAmount * 2;
     if (ChaalValue > Game.MaxChaal && !EnableMaxChaal) {
      ChaalValue = Game.MaxChaal;
     }
     MaxChaalLimit = ChaalValue * 2;
     if (MaxChaalLimit > Game.MaxChaal && !EnableMaxChaal) {
      MaxChaalLimit = Game.MaxChaal;
     }
     if (ActualScore > MaxChaalLimit && EnableMaxChaal) {
      MaxChaalLimit = ActualScore;
     }
     if (ActualScore < MaxChaalLimit && ActualScore >= ChaalValue) {
      MaxChaalLimit = ChaalValue;
     }
     MinChaal = ChaalValue;
    }
   }
   else if (PreviousChaalType == PlayerController.BLIND) {
    //Blind Applied
    if (MyChaalType == PlayerController.BLIND) {
     // After a blind bet, a blind player matches the previous amount.
     ChaalValue = ActualPreviousStack;
     if (ChaalValue > Game.MaxChaal && !EnableMaxChaal) {
      ChaalValue = Game.MaxChaal;
     }
     MaxChaalLimit = ChaalValue * 2;
     if (MaxChaalLimit > Game.MaxChaal / 2 && !EnableMaxChaal) {
      MaxChaalLimit = Game.MaxChaal / 2;
     }
     if (ActualScore > MaxChaalLimit && EnableMaxChaal) {
      MaxChaalLimit = ActualScore;
     }
     if (ActualScore < MaxChaalLimit && ActualScore >= ChaalValue) {
      MaxChaalLimit = ChaalValue;
     }
     MinChaal = ChaalValue;
    } else if (MyChaalType == PlayerController.CHAAL) {
     // After a blind bet, a seen player doubles the previous amount.
     ChaalValue = ActualPreviousStack * 2;
     if (ChaalValue > Game.MaxChaal && !EnableMaxChaal) {
      ChaalValue = Game.MaxChaal;
     }
     MaxChaalLimit = ChaalValue * 2;
     if (MaxChaalLimit > Game.MaxChaal && !EnableMaxChaal) {
      MaxChaalLimit = Game.MaxChaal;
     }
     if (ActualScore > MaxChaalLimit && EnableMaxChaal) {
      MaxChaalLimit = ActualScore;
     }
     if (ActualScore < MaxChaalLimit && ActualScore >= ChaalValue) {
      MaxChaalLimit = ChaalValue;
     }
     MinChaal = ChaalValue;
    }
   }
   else if (PreviousChaalType == PlayerController.CHAAL) {
    //Chaal Applied
    if (MyChaalType == PlayerController.BLIND) {
     // Example: previous seen chaal 40 gives a blind base of 20. If this player's own last chaal
     // was 30, the base rises to 30. The top is then 60, capped to 50 when MaxChaal is 100.
     ChaalValue = ActualPreviousStack / 2;
     var ownLastChaal = player.PreviousChaal;
     if (ownLastChaal != -1 && ChaalValue < ownLastChaal) {
      ChaalValue = ownLastChaal;
     }
     if (ChaalValue > Game.MaxChaal && !EnableMaxChaal) {
      ChaalValue = Game.MaxChaal;
     }
     MaxChaalLimit = 2 * ChaalValue;
     if (MaxChaalLimit > Game.MaxChaal / 2 && !EnableMaxChaal) {
      MaxChaalLimit = Game.MaxChaal / 2;
     }
     if (ActualScore > MaxChaalLimit && EnableMaxChaal) {
      MaxChaalLimit = ActualScore;
     }
     if (ActualScore < MaxChaalLimit && ActualScore >= ChaalValue) {
      MaxChaalLimit = ChaalValue;
     }
     MinChaal = ChaalValue;
    }
    else if (MyChaalType == PlayerController.CHAAL) {
     // After a seen chaal, a seen player matches it.
     ChaalValue = ActualPreviousStack;
     if (ChaalValue > Game.MaxChaal && !EnableMaxChaal) {
      ChaalValue = Game.MaxChaal;
     }
     MaxChaalLimit = ChaalValue * 2;
     if (MaxChaalLimit > Game.MaxChaal && !EnableMaxChaal) {
      MaxChaalLimit = Game.MaxChaal;
     }
     if (ActualScore > MaxChaalLimit && EnableMaxChaal) {
      MaxChaalLimit = ActualScore;
     }
     if (ActualScore < MaxChaalLimit && ActualScore >= ChaalValue) {
      MaxChaalLimit = ChaalValue;
     }
     MinChaal = ChaalValue;
    }
   }
   else {
    //InBetweenChaalApplied
   }
   // If no branch matched, for instance with an unlisted previous type, both outputs stay 0.
   MinChaalValue = ChaalValue;
   MaxChaalValue = MaxChaalLimit;
   Debug.Log ($"{this.GetType ().Name}:::SetChaalAmount::MinChaalValue::{MinChaalValue}:::MaxChaalValue::{MaxChaalValue}".Colored (Colors.red));
   // When the score is under the top, the view gets a single fixed amount. If the score is also
   // under the base, the score itself is passed as the fourth argument. Otherwise the range from
   // base to top is shown.
   if (ActualScore < MaxChaalLimit) {
    if (ActualScore < ChaalValue) {
     TableController.ShowChaalAmountView (ChaalValue, ChaalValue, MinChaal, ActualScore);
    } else {
     TableController.ShowChaalAmountView (ChaalValue, ChaalValue, MinChaal, 0);
    }                
   } else {
    TableController.ShowChaalAmountView (MaxChaalLimit, ChaalValue, MinChaal, 0);
   }
  }

  /// <summary>
  /// Packs through the normal handler after half a second, so the click guard and pack sound still
  /// apply.
  /// </summary>
  private IEnumerator AutoPackCoroutine ()
  {
   yield return new WaitForSeconds (0.5f);
   PackButtonClick (null, null);
  }

  /// <summary>
  /// args must be a PlayerChaalData. The chaal type sent is the turn seat's current type, not one
  /// carried in args.
  /// </summary>
  private void ChaalButtonClick (object sender, object args)
  {
   if (AllowButtonClick == false) {
    return;
   }

   SoundManager.instance.StartAudioClickSound ();
   AllowButtonClick = false;
   JsonData.JsonUtils.PlayerChaalData playerChaalData = (JsonData.JsonUtils.PlayerChaalData)args;
   int MyChaalType = PlayerContainer.Get (PlayerPosition).ChaalType;
   Debug.Log (
    $"{this.GetType ().Name}:::AutoChaal::ChaalValue::{playerChaalData.ChaalValue}:::ActualPreviousChaal::{playerChaalData.ActualPreviousChaal}:::IsPlayerAllIn::{playerChaalData.IsPlayerAllIn}".Colored (Colors.red));
   Controller.PlayChaalOnPlayers (playerChaalData.ChaalValue, MyChaalType, playerChaalData.ActualPreviousChaal);
  }

  private void PackButtonClick (object sender, object args)
  {
   if (AllowButtonClick == false) {
    return;
   }

   SoundManager.instance.StartAudioMyPackSound ();

   AllowButtonClick = false;
   Controller.SendPackEvent ();
  }

  /// <summary>
  /// Recomputes the range as a seen chaal after the cards are seen, then resets the label and
  /// buttons. Unlike Enter, the chaal button is first disabled when the score is below the top of
  /// the range rather than the base.
  /// </summary>
  private void CardSeeEvent (object sender, object args)
  {
   decimal MinChaalValue = 0;
   decimal MaxChaalValue = 0;
   bool ChaalButtonStatus = true;

   SetChaalAmount (PlayerController.CHAAL, PlayerPosition, out MinChaalValue, out MaxChaalValue);

   PlayerController player = PlayerContainer.Get (PlayerPosition);
   decimal PlayerScore = player.GetScore ();
   // Example with a range of 40 to 80 and a score of 60: the first check disables chaal, and the
   // second does not re-enable it because 60 is not below 40.
   if (PlayerScore < MaxChaalValue) {
    ChaalButtonStatus = false;
   }

   if (PlayerScore < MinChaalValue && PlayerScore > 0) {
    ChaalButtonStatus = true;
    TableController.DisableShowButton ();
   }

   if (PlayerPosition != GameConstants.INVALID_TURN) {
    if (player.ChaalType == PlayerController.CHAAL) {
     TableController.SetChaalButtonText ("Chaal");
    } else if (player.ChaalType == PlayerController.BLIND) {
     TableController.SetChaalButtonText ("Blind");
    } else {
     TableController.SetChaalButtonText ("Stupid");
    }
   }

   if (!ChaalButtonStatus) {
    TableController.DisableChaalButton ();
    TableController.DisableHammer ();
    TableController.DisableShowButton ();
   }

  }

  /// <summary>
  /// Serialises the local user id into a one-entry JSON object and raises it as a reliable Photon
  /// event sent to all receivers.
  /// </summary>
  private void TimeUp (object sender, object args)
  {
   PlayerDataModel myData = PlayerConfig.GetPlayerData ();
   string UserId = myData.UserID;
   string timeUpJson = Pathfinding.Serialization.JsonFx.JsonWriter.Serialize (new Dictionary<string, string>{ { "UserId", UserId } });
   Debug.Log ("APPLE    " + timeUpJson);

   RaiseEventOptions raiseEventOptions = new RaiseEventOptions ();
   raiseEventOptions.Receivers = ReceiverGroup.All;
   PhotonNetwork.RaiseEvent (PhotonEventCodes.TIME_UP_EVENT, timeUpJson, true, raiseEventOptions);
  }

  /// <summary>
  /// The end of the wave animation is the turn timer running out, and it packs the player unless an
  /// action was already sent this turn.
  /// </summary>
  private void WaveAnimEnd (object sender, object args)
  {
   if (AllowButtonClick == false) {
    return;
   }
   AllowButtonClick = false;
   Controller.SendPackEvent ();
  }

  /// <summary>
  /// The target is the seat given by GetPreviousPlayer, not the stored PreviousPlayerPosition. It
  /// is read and logged before the click guard. ForcedSideShow chooses between side show and plain
  /// show, using the table's current chaal as the amount.
  /// </summary>
  private void ShowEvent (object sender, object args)
  {
   PlayerController previousPlayer = PlayerContainer.GetPreviousPlayer ();
   Debug.Log ($"{"Previous Player Is::::::::" + previousPlayer.name}".Colored (Colors.red));
   if (AllowButtonClick == false) {
    return;
   }
   SoundManager.instance.StartAudioSimpleShowSound ();
   AllowButtonClick = false;
   decimal ChaalValue = TableController.GetCurrentChaal ();
   int MyChaalType = PlayerContainer.Get (PlayerPosition).ChaalType;
   int FromPosition = PlayerPosition;
   int ToPosition = previousPlayer.GlobalPosition;
   if (ToPosition == GameConstants.INVALID_TURN) {
    VLog.d (new string[]{ "You failed programmer, Check the condition" });
   }
   if (ForcedSideShow) {
    Controller.SideShowPlayer (ChaalValue, MyChaalType, FromPosition, ToPosition);
   } else {
    Controller.ShowPlayer (ChaalValue, MyChaalType, FromPosition, ToPosition);
   }
  }

  /// <summary>
  /// A hammer needs at least 15 hammers, and 15 are deducted locally before the request, so a count
  /// of 20 leaves 5. A short count returns before AllowButtonClick is cleared, so the player can
  /// still act. The target is the stored previous seat.
  /// </summary>
  private void HammerButtonClick (object sender, object args)
  {
   if (AllowButtonClick == false) {        
    return;
   }
   SoundManager.instance.StartAudioHammerSound ();
   PlayerController player = PlayerContainer.Get (PlayerPosition);
   if (player != null) {
    long hammers = player.Hammers;
    if (hammers < 15) {
     return;
    }
   }
   AllowButtonClick = false;
   long phammers = player.Hammers;
   long result = phammers - 15;
   player.SetHammers (result);
   decimal ChaalValue = TableController.GetCurrentChaal ();
   int MyChaalType = PlayerContainer.Get (PlayerPosition).ChaalType;
   int FromPosition = PlayerPosition;
   int ToPosition = PreviousPlayerPosition;
   if (ToPosition == GameConstants.INVALID_TURN) {
    VLog.d (new string[]{ "You failed programmer, Check the condition" });
   }
   Controller.HammerPlayer (ChaalValue, MyChaalType, FromPosition, ToPosition);
  }

  /// <summary>
  /// Called from Exit, PlayerLeft and each Play* coroutine. It tolerates an invalid turn seat and
  /// null coroutine handles.
  /// </summary>
  private void Stop ()
  {
   PlayerController player = null;
   if (PlayerPosition != GameConstants.INVALID_TURN) {
    player = PlayerContainer.Get (PlayerPosition);
    player.HideWaveView ();
   }
   if (WaveCoroutine != null) {
    StopCoroutine (WaveCoroutine);
   }
   if (NamePlateMoveCoroutine != null) {
    StopCoroutine (NamePlateMoveCoroutine);
   }
   if (RotateCoroutine != null) {
    StopCoroutine (RotateCoroutine);
   }
   if (player != null) {
    player.ResetBackgroundImage ();
   }
  }

  /// <summary>
  /// Adds the chaal to the chips on the table and records ActualPreviousChaal and the type as
  /// Game's previous bet, which the next SetChaalAmount reads. It then takes the amount from the
  /// turn player's score and waits for the chip and table text animations before calling
  /// ActionFinish.
  /// </summary>
  public IEnumerator PlayChaal (decimal ChaalValue, int ChaalType, decimal ActualPreviousChaal, Delegates.ActionFinish ActionFinish = null)
  {
   Stop ();
   decimal ChipsOnTable = Game.GetChipsOnTable ();
   ChipsOnTable += ChaalValue;
   Game.SetChipsOnTable (ChipsOnTable);
   Game.PreviousStack = ActualPreviousChaal;
   Game.PreviousChaalType = ChaalType;
   PlayerController Player = PlayerContainer.Get (PlayerPosition);
   Player.ShowChaalAmountView (ChaalValue, ChaalType);
   if (Player != null) {
    Player.PreviousChaal = ChaalValue;
    decimal PlayerScore = Player.GetScore ();
    Player.SetScore (PlayerScore - ChaalValue);
    yield return StartCoroutine (Player.MoveChaalView (ChaalValue));
    yield return StartCoroutine (TableController.AnimateTextSet (ChaalValue, true));
   }
   if (ActionFinish != null) {
    ActionFinish ();
   }
  }

  /// <summary>
  /// Same bookkeeping as PlayChaal, except the previous stack is the paid amount itself. After the
  /// chip animations, the From seat plays its show animation toward the To seat's view.
  /// </summary>
  public IEnumerator PlayShow (decimal ChaalValue, int ChaalType, int From, int To, Delegates.ActionFinish ActionFinish = null)
  {
   Stop ();
   decimal ChipsOnTable = Game.GetChipsOnTable ();
   ChipsOnTable += ChaalValue;
   Game.SetChipsOnTable (ChipsOnTable);
   Game.PreviousStack = ChaalValue;
   Game.PreviousChaalType = ChaalType;
   PlayerController FromPlayer = PlayerContainer.Get (From);
   PlayerController ToPlayer = PlayerContainer.Get (To);
   FromPlayer.ShowChaalAmountView (ChaalValue, ChaalType);
   PlayerController Player = PlayerContainer.Get (PlayerPosition);
   if (Player != null) {
    Player.PreviousChaal = ChaalValue;
    decimal PlayerScore = Player.GetScore ();
    String UserId = PlayerConfig.GetPlayerData ().UserID;
    Player.SetScore (PlayerScore - ChaalValue);
    yield return StartCoroutine (Player.MoveChaalView (ChaalValue));
    yield return StartCoroutine (TableController.AnimateTextSet (ChaalValue, true));
    yield return StartCoroutine (FromPlayer.ShowViewAnim (ToPlayer.ShowView));
   }

   if (ActionFinish != null) {
    ActionFinish ();
   }
  }

  /// <summary>
  /// Same as PlayShow without the show animation. The To seat is not used.
  /// </summary>
  public IEnumerator PlaySideShow (decimal ChaalValue, int ChaalType, int From, int To, Delegates.ActionFinish ActionFinish = null)
  {
   Stop ();
   decimal ChipsOnTable = Game.GetChipsOnTable ();
   ChipsOnTable += ChaalValue;
   Game.SetChipsOnTable (ChipsOnTable);
   Game.PreviousStack = ChaalValue;
   Game.PreviousChaalType = ChaalType;
   PlayerController FromPlayer = PlayerContainer.Get (From);
   FromPlayer.ShowChaalAmountView (ChaalValue, ChaalType);
   PlayerController Player = PlayerContainer.Get (PlayerPosition);
   if (Player != null) {
    Player.PreviousChaal = ChaalValue;
    decimal PlayerScore = Player.GetScore ();
    String UserId = PlayerConfig.GetPlayerData ().UserID;
    Player.SetScore (PlayerScore - ChaalValue);
    yield return StartCoroutine (Player.MoveChaalView (ChaalValue));
    yield return StartCoroutine (TableController.AnimateTextSet (ChaalValue, true));
   }
   if (ActionFinish != null) {
    ActionFinish ();
   }
  }

  /// <summary>
  /// Same bookkeeping and animations as PlaySideShow, for a hammer.
  /// </summary>
  public IEnumerator PlayHammer (decimal ChaalValue, int ChaalType, int From, int To, Delegates.ActionFinish ActionFinish = null)
  {
   Stop ();
   decimal ChipsOnTable = Game.GetChipsOnTable ();
   ChipsOnTable += ChaalValue;
   Game.SetChipsOnTable (ChipsOnTable);
   Game.PreviousStack = ChaalValue;
   Game.PreviousChaalType = ChaalType;
   PlayerController FromPlayer = PlayerContainer.Get (From);
   FromPlayer.ShowChaalAmountView (ChaalValue, ChaalType);
   PlayerController Player = PlayerContainer.Get (PlayerPosition);
   if (Player != null) {
    Player.PreviousChaal = ChaalValue;
    decimal PlayerScore = Player.GetScore ();
    Player.SetScore (PlayerScore - ChaalValue);
    yield return StartCoroutine (Player.MoveChaalView (ChaalValue));
    yield return StartCoroutine (TableController.AnimateTextSet (ChaalValue, true));
   }
   if (ActionFinish != null) {
    ActionFinish ();
   }
  }

  /// <summary>
  /// Posts MY_TURN_TIME_COMPLETE ten seconds after it starts.
  /// </summary>
  IEnumerator WaitForSomething ()
  {
   yield return new WaitForSeconds (10.0f);
   NotificationExtensions.PostNotification (this, MY_TURN_TIME_COMPLETE);
  }

  /// <summary>
  /// Plays the turn sound and vibrates one second after it starts.
  /// </summary>
  IEnumerator MyTurnSound ()
  {
   yield return new WaitForSeconds (1f);
   SoundManager.instance.StartMyTurnSound ();
   SoundManager.instance.vibrate ();
  }
 }
}
