using UnityEngine;

/// <summary>
/// Buttons of GameUtils.showConfirmAlert; the callee closes the alert view.
/// </summary>
public interface IAlertResult {
	void btnAlertOkClicked (GameObject alertView);
	void btnAlertCancelClicked (GameObject alertView);
}
