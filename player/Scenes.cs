// The scenes' data, which Unity keeps in scene files: each builder makes a scene's root objects with their scripts and
// the few facts the code needs that the engine stand-in's field filling does not give (managers that must be awake,
// seats, components that prefabs carry, animation events).
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
	/// <summary>
	/// Makes a child object named name under parent and adds T to it. The active flag is set before
	/// the component is added, so with active false, T is attached to an object that is already
	/// inactive. SetParent with false keeps the part's local position rather than its world one.
	/// </summary>
	static T Part<T>(Component parent, string name, bool active = true) where T : Component
	{
		GameObject part = new GameObject(name);
		part.SetActive(active);
		part.transform.SetParent(parent.transform, false);
		return part.AddComponent<T>();
	}

	/// <summary>The prefab of a list's cell: a button carrying the cell's script.</summary>
	static GameObject Cell<T>() where T : Component
	{
		// Registers a builder under T's class name, then loads it by that name. Every cell made
		// from the prefab carries a Button plus T. This is what lets Program's tap command, given
		// only a script name, find a Button on the same object. Registering the same T again
		// replaces the entry with the same builder.
		Engine.Prefabs[typeof(T).Name] = g => { g.AddComponent<Button>(); g.AddComponent<T>(); };
		return (GameObject)Resources.Load(typeof(T).Name);
	}

	static Text Label(string text)
	{
		// The label has no parent until Under gives it one. Program.Show prints any active
		// non-empty Text, so labels make buttons and popups readable in show output.
		Text label = new GameObject("Label").AddComponent<Text>();
		label.text = text;
		return label;
	}

	/// <summary>
	/// Reparents each part under parent, keeping local values. Nested controls hide with their
	/// dialog, and Show prints them under the dialog's path.
	/// </summary>
	static void Under(GameObject parent, params Component[] parts)
	{
		foreach (Component part in parts) {
			part.transform.SetParent(parent.transform, false);
		}
	}

	/// <summary>
	/// Only stores one builder for each scene name; nothing is built until SceneManager.LoadScene
	/// asks for that name, as Program does for SplashScene.
	/// </summary>
	public static void Register()
	{
		Engine.Scenes["SplashScene"] = () => {
			// The persistent managers come first, so their Awake and Start run before the splash script's.
			new GameObject("GameController").AddComponent<GameController>();
			new GameObject("PhotonManager").AddComponent<PhotonManager>();
			new GameObject("SoundManager").AddComponent<SoundManager>();
			new GameObject("OSNotificationManager").AddComponent<OSNotificationManager>();
			new GameObject("LogManager").AddComponent<LogManager>();
			new GameObject("SplashScene").AddComponent<SplashSceneScript>();
		};
		Engine.Scenes["login_scene"] = () => {
			LoginSceneScript login = new GameObject("login_scene").AddComponent<LoginSceneScript>();
			// Fill has to come first: the Under calls below read the dialog and control fields
			// that Fill sets, and those fields would be null otherwise.
			Engine.Fill(login);
			// The dialogs hold their controls and texts, as the scene has them.
			Under(login.DialogUserDeactivated, login.TextDialogUserDeactivated, login.ButtonOkDialogUserDeactivated);
			Under(login.DialogGameExit, login.ButtonNo, login.ButtonYes);
			Under(login.captchaDialog, login.btnSubmitCaptcha, login.textCaptcha, login.ifCaptcha, login.btnRefreshCaptcha, login.textErrorMsg);
			Under(login.validationDialog, login.textValidation, login.buttonCloseValidationDialog);
		};
		Engine.Scenes["choose_scene"] = () => {
			new GameObject("NetworkManager").AddComponent<NetworkManager>();
			GameObject lobby = new GameObject("choose_scene");
			ChoosePopScript popups = lobby.AddComponent<ChoosePopScript>();
			ChooseGameSceneScript chooser = lobby.AddComponent<ChooseGameSceneScript>();
			// The lobby script gets its popup script directly, since both sit on the same object.
			chooser.ChoosePopScripts = popups;
			OpenCasinoPopupHandler openCasino = Part<OpenCasinoPopupHandler>(lobby.transform, "PopupOpenCasino", false);
			// Both casino popups start inactive and list the same cell script. The second Cell
			// call re-registers the same OpenCasinoItemHandler builder.
			openCasino.CellPrefab = Cell<OpenCasinoItemHandler>();
			// These popup fields are set before Engine.Fill(chooser) runs.
			chooser.PopupOpenCasino = openCasino.gameObject;
			PrivateCasinoPopupHandler privateCasino = Part<PrivateCasinoPopupHandler>(lobby.transform, "PopupPrivateCasino", false);
			privateCasino.CellPrefab = Cell<OpenCasinoItemHandler>();
			chooser.PopupPrivateCasino = privateCasino.gameObject;
			// The popups are filled before the lobby script, and both before any Under or Part
			// below reads their fields.
			Engine.Fill(popups);
			Engine.Fill(chooser);
			// The dialogs hold their controls and texts, as the scene has them.
			Under(chooser.DialogEditUserName, chooser.InputFieldUserName, chooser.ButtonConfirmEditUserName, chooser.ButtonCloseDialogEditUserName);
			Under(chooser.ChangePasswordPopup, chooser.InputFieldPassword, chooser.InputFieldConfirmPassword, chooser.ButtonChangePassOk,
				chooser.ButtonChangePassCancel, chooser.ErrorText);
			Under(chooser.PasswordChangeResponsePopup, chooser.CloseButton);
			Under(chooser.WithdrawPopup, chooser.InputFieldAmount, chooser.InputFieldPaytmNo, chooser.Ok, chooser.Cancel);
			Under(chooser.InfoPopup, chooser.MsgText, chooser.InfoPopupExit);
			Under(chooser.DialogGameExit, chooser.ButtonYes, chooser.ButtonNo);
			Under(chooser.comingSoonDialog, chooser.buttonComingSoonOk);
			Under(chooser.PopupOpenCasino, chooser.BtnCloseOpencasinoPopup);
			Under(chooser.PopupPrivateCasino, chooser.BtnClosePrivateCasinoPopup);
			Under(chooser.TransactionPanel, chooser.DeactivateTransactionButton);
			Under(chooser.ReConnectPopup.gameObject, Label("Connection lost. Reconnecting..."));
			// The popups' lists with the cells their prefabs make, and the texts the scene gives the popups.
			Part<BuyListScript>(popups.BuyPopup, "ChipsList").CellPrefab = Cell<VipBuyItemScript>();
			Part<VipClubScript>(popups.BuyPopup, "VipClub");
			Part<VipListScript>(popups.BuyPopup, "VipList").CellPrefab = Cell<BuyItemScript>();
			Part<NotificationListScript>(popups.InboxPopup, "MessageList").CellPrefab = Cell<NotificationListItemScript>();
			Part<AvtarListScript>(popups.AvtarPopup, "AvtarList").CellPrefab = Cell<AvtarItemScript>();
			// An empty label prints nothing in show until some code gives it text, because Show
			// skips empty texts.
			Under(popups.PrivateTablePopup.MeasurementTape, Label(""));
			Under(popups.AboutUsPopup.gameObject, Label("About Us"));
			Under(popups.SupportPopup.gameObject, Label("Support"));
			popups.CommingSoonPopup.Message.text = "Coming Soon";
			popups.InboxPopup.CurrentRequestText.text = "No new messages";
			// A Unity Slider clamps its value to its range, so with the default minimum of 0 the
			// slide command on this slider ends up between 0 and 100.
			popups.BankPopup.mainSlider.maxValue = 100;
		};
		Engine.Scenes["TeenPattiGamePlay"] = () => {
			// The controller comes first: TableController.OnEnable reads its Instance.
			GameObject root = new GameObject("TeenPattiGamePlay");
			TeenPattiController controller = root.AddComponent<TeenPattiController>();
			// One component serves both as the controller's TableController and as the local table
			// filled below.
			TableController table = controller.TableController = root.AddComponent<TableController>();
			PopupHandler popups = root.AddComponent<PopupHandler>();
			root.AddComponent<TeenPattiSceneScript>().PopHandlerInstance = popups;
			controller.AvailablePlayers = new System.Collections.Generic.List<PlayerController>();
			for (int i = 0; i < 6; i++) {
				GameObject go = new GameObject("Seat" + i);
				go.transform.SetParent(root.transform, false);
				// The seats join AvailablePlayers in index order. Seat 0 is the local player's
				// MyPlayerController, which TeenPattiController.ExitLobby reads as
				// AvailablePlayers[0], and seats 1 to 5 match the local seats of the turn states.
				PlayerController seat = i == 0 ? go.AddComponent<MyPlayerController>() : go.AddComponent<PlayerController>();
				go.AddComponent<DisabledState>();
				Engine.Fill(seat);
				StarImageScript star = seat.WinnerSparkleImage.AddComponent<StarImageScript>();
				// The sparkle clip's "sparkle" event calls StarImageScript.AnimEnd, which runs
				// whatever delegate the game set on it.
				Engine.AddAnimationEvent(seat.WinnerSparkleImage.GetComponent<Animator>(), "sparkle", star.AnimEnd);
				// The card animator's see events call the seat's show animation, one method for
				// normal cards and one for joker cards.
				Engine.AddAnimationEvent(seat.CardAnimator, "See State", seat.ShowAnimation.ShowCards);
				Engine.AddAnimationEvent(seat.CardAnimator, "See State Joker", seat.ShowAnimation.ShowCardsJoker);
				Under(seat.CardsPanel, seat.Card1, seat.Card2, seat.Card3);
				Under(seat.ChaalView, seat.ChaalViewValue);
				Under(seat.SeeCardButton.gameObject, Label("See"));
				seat.DealerImage.sprite = Resources.Load<Sprite>("dealer");
				seat.DealerWallet.transform.position = new Vector3(0, 400, 0);
				// Each sprite list holds a single sprite loaded by name.
				seat.StarSprites = new System.Collections.Generic.List<Sprite> { Resources.Load<Sprite>("star") };
				seat.DropChipsSprite = new System.Collections.Generic.List<Sprite> { Resources.Load<Sprite>("chips") };
				controller.AvailablePlayers.Add(seat);
			}
			// The parts that show and hide with the footer, the limits, the pot, the side show and the invite.
			Engine.Fill(table);
			table.GameType.SetActive(true);
			table.AnimPotPanel.AddComponent<PotPanelPlaceholder>();
			Under(table.FooterView, table.PackButton, table.ChaalButton, table.ChaalAmountView.transform, table.ShowButton, table.ChatButton,
				table.GameLimitView.transform);
			Under(table.PackButton.gameObject, Label("Pack"));
			Under(table.ChaalButton.gameObject, table.ChaalButtonText);
			Under(table.ShowButton.gameObject, table.ShowButtonText);
			Under(table.ChaalAmountView, table.ChaalAmountText, table.PlusAmountButton, table.MinusAmountButton);
			Under(table.GameLimitView, table.MaxBlindText, table.MaxChaalText, table.BootAmountText, table.MaxPotText);
			Under(table.PotPanel.gameObject, table.TableChips);
			Under(table.SideShowToView, table.SideAccept, table.SideShowReject, table.SideShowToProgress, Label("Side show asked"));
			Under(table.SideAccept.gameObject, Label("Accept"));
			Under(table.SideShowReject.gameObject, Label("Reject"));
			Under(table.SideShowFromView, table.SideShowFromProgress, Label("Waiting for the side show answer"));
			Under(table.InvitePanel, table.InviteNumberText, table.InviteButton);
			// The popups and side panels with their controls, and the lists with the cells their prefabs make.
			Engine.Fill(popups);
			Engine.Fill(controller);
			Part<BuyListScript>(popups.BuyPopup, "ChipsList").CellPrefab = Cell<VipBuyItemScript>();
			Part<ChatListScript>(popups.ChatPopup, "ChatList").CellPrefab = Cell<ChatItemScript>();
			Under(popups.MenuPopup.gameObject, Label("Menu"));
			Under(popups.AboutUsPopup.gameObject, Label("About Us"));
			Under(popups.SupportPopup.gameObject, Label("Support"));
			Under(controller.ReConnectPopup.gameObject, Label("Connection lost. Reconnecting..."));
			Under(table.DealerOptionsPopup, table.OpenDealerPopupButton);
			Under(table.DealerPopup, table.TipAmountText, table.AddButton, table.MinusButton, table.PayTipButton, table.CloseDealerPopupButton);
			Under(table.AvatarPopup, table.ButtonCloseAvatarPopup);
			Part<DealerListScript>(table.AvatarPopup.transform, "DealerList").CellPrefab = Cell<DealerItemScript>();
			ChatView[] bubbles = { table.ChatView0, table.ChatView1, table.ChatView2, table.ChatView3, table.ChatView4, table.ChatView5 };
			for (int i = 0; i < 6; i++) {
				// Chat bubble i goes under seat i, so a bubble index matches an AvailablePlayers
				// index. TeenPattiController.Chat shows one's own messages at index 0.
				Under(controller.AvailablePlayers[i].gameObject, bubbles[i]);
			}
			// The dealer-change response popup gets its close button and a fixed text.
			Under(table.PopUpDealerChangeResponse, table.CloseButton, Label("Dealer changed"));
			table.DialogUserStatics.AddComponent<UserStaticsScript>();
			Under(table.ChangePasswordPopup, table.InputFieldPassword, table.InputFieldConfirmPassword, table.ButtonChangePassOk,
				table.ButtonChangePassCancel, table.ErrorText);
			Under(table.RulesPopup, table.EnglishText, table.HindiText, table.EmailText, table.ContactText, table.CloseRulesPopupButton);
			Under(table.ParentPanel, table.SimpleScrollView.transform, table.MuflisScrollView.transform, table.HukumScrollView.transform,
				table.JokerScrollView.transform, table.ButtonCloseGameRules);
			// The rules panel, already holding its scroll views and close button, moves under the
			// master panel as one piece.
			Under(table.MasterPanel, table.ParentPanel.transform);
			// The history panel starts active, with its destination placed 300 units below the
			// origin; the slide-down button carries the "Game history" label.
			table.GameHistoryPanel.SetActive(true);
			table.GameHistoryPanelDest.transform.position = new Vector3(0, -300, 0);
			Under(table.GameHistoryPanel, table.TextGameHistory, table.ButtonSlideUpGameHistory, table.ButtonSlideDownGameHistory);
			Under(table.ButtonSlideDownGameHistory.gameObject, Label("Game history"));
		};
	}
}
