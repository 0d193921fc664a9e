using UnityEngine;
using JsonData;

/// <summary>
/// Opens and closes the lobby's popups.
/// </summary>
public class ChoosePopScript : MonoBehaviour {

	public static ChoosePopScript Instance;

	void Awake () {
		Instance = this;
	}

	public void ShowMessagePopup (string message) {
	}

	public void ShowBlockPopup (string message) {
	}

	public void ShowBankPopup () {
	}

	public void ShowUpdatePopup () {
	}

	public void ShowBotNotAvailablePopup () {
	}

	public void ShowAvtarPopup () {
	}

	public void hideAvtarPopup () {
	}

	public void ShowSettingPopup () {
	}

	public void ShowBuyPopup () {
	}

	public void hideBuyPopup () {
	}

	public void hideInvalidPopupPopup () {
	}

	public void ShowPrivateTablePopup () {
	}

	public void hidePrivateTablepopup () {
	}

	public void ShowInvitePopup () {
	}

	public void ShowInboxPopup () {
	}

	public void hideInboxPopup () {
	}

	public void ShowCommingSoonPopup () {
	}

	public void ShowBonusPopups (JsonUtils.CommonBonusPojo bonus) {
	}

	public void ShowGiftPopup (JsonUtils.GiftPojo gift) {
	}

	public void ShowCoinLimitPopup () {
	}
}
