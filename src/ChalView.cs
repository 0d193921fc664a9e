using UnityEngine;
using UnityEngine.UI;
using AssemblyCSharp;

/// <summary>
/// Moves a chip panel from startPosition to targetPosition, then plays a hide animation and resets.
/// A seat's ChalView also labels its last bet: "Blind" or "Chaal" and the amount.
/// </summary>
public class ChalView : MonoBehaviour {

	public Text textChalMode;
	public Text textChalAmount;
	public GameObject chalBottomPanel;
	public Image chalChipIconImage;
	public bool isDynamicPosition;
	public bool isChipCollect;


	public Vector3 startPosition;
	public Vector3 targetPosition;
	private float distance_delta;


	// Use this for initialization
	void Start () {
		
		// The Animator starts off so the hide animation cannot run before a collect.
		Animator	animator = GetComponent<Animator> ();
		animator.enabled = false;
	}

	public void initChalView()
	{
		this.transform.position = startPosition;
		// Splits the distance into one frame's step at the current frame rate; at 60 fps a 6-unit
		// move takes 0.1 per frame, about one second.
		distance_delta = Vector3.Distance (startPosition, targetPosition);
		distance_delta = distance_delta / (1 / Time.deltaTime);
	}

	// Update is called once per frame
	void Update () {
		if (isChipCollect) {
			transform.position = Vector3.MoveTowards (transform.position, targetPosition, distance_delta);
			// Invoke fires each frame once within 0.1 units; only the first stopChipCollectAnimation
			// acts, as it clears isChipCollect.
			if (Vector3.Distance (this.gameObject.transform.position, targetPosition) < 0.1f) {
				Invoke("stopChipCollectAnimation",0.1f);
			}
		}
	}

	public void Show (decimal Value, int Type)
	{
		gameObject.SetActive (true);
		textChalMode.text = Type == PlayerController.BLIND ? "Blind" : "Chaal";
		textChalAmount.text = Value.ToString ();
	}

	public void Hide ()
	{
		gameObject.SetActive (false);
	}

	public void startChipCollectAnimation()
	{
		this.gameObject.SetActive (true);
		isChipCollect = true;
	}

	public void stopChipCollectAnimation()
	{
		if (isChipCollect) {
			isChipCollect = false;

			// Notifies listeners that the chips have arrived before the panel fades.
			EventManager.TriggerEvent ("chipCollectFinish");

			startChalViewHideAnimation ();
		}
	}

	public void startChalViewHideAnimation()
	{
		Animator	animator = GetComponent<Animator> ();
		animator.enabled = true;
		animator.Play ("ChalViewHide State");
	}

	/// <summary>
	/// Called when the hide animation ends: it restores full alpha for the next show, then
	/// deactivates and returns to the start position.
	/// </summary>
	public void chalViewHideAnimFinished()
	{
		Image bgImageComponent = chalBottomPanel.GetComponent<Image> ();
		Color textChalModecolor = textChalMode.color;
		Color textChalAmountcolor = textChalAmount.color;
		Color bgImagecolor = chalBottomPanel.GetComponent<Image> ().color;
		Color chalChipIconImagecolor = chalChipIconImage.color;

		// Unity Color alpha ranges from 0 to 1, so 255 is treated as full opacity.
		textChalMode.color = new Color(textChalModecolor.r, textChalModecolor.g, textChalModecolor.b, 255f);
		textChalAmount.color = new Color(textChalAmountcolor.r, textChalAmountcolor.g, textChalAmountcolor.b, 255f);
		bgImageComponent.color = new Color(bgImagecolor.r, bgImagecolor.g, bgImagecolor.b, 255f);
		chalChipIconImage.color = new Color(chalChipIconImagecolor.r, chalChipIconImagecolor.g, chalChipIconImagecolor.b, 255f);

		this.gameObject.SetActive (false);
		isChipCollect = false;
		this.gameObject.transform.position = startPosition;
	}
}
