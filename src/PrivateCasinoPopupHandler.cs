using AssemblyCSharp;

/// <summary>
/// Private casino popup: the open casino popup over the private casino list.
/// </summary>
public class PrivateCasinoPopupHandler : OpenCasinoPopupHandler {

	public const string PrivateCasino = "PrivateCasinoPopupHandler.PrivateCasino";

	protected override string ListReceived { get { return PrivateCasino; } }

	protected override void RequestList () {
		GameController.Instance.GetPrivateCasinoList ();
	}
}
