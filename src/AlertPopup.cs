using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

/// <summary>
/// Only holds the message and buttons; nothing is wired here.
/// </summary>
public class AlertPopup : MonoBehaviour {

	public Text messageText;
	public Button btnOk;
	public Button btnCancel;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
