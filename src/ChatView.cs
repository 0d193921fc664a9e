/*
 * Shows a chat message on this object and hides it ten seconds later; each new Show stops the
 * previous timer so the full ten seconds start again.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System;

public class ChatView : MonoBehaviour
{

	public Text ChatMessage;

	public Coroutine ShowMessageCoroutine;


	// Use this for initialization
	private void Start ()
	{
		
	}

	public void Show (String Message)
	{
		gameObject.SetActive (true);
		ChatMessage.text = Message;

		if (ShowMessageCoroutine != null) {
			StopCoroutine (ShowMessageCoroutine);
		}

		ShowMessageCoroutine = StartCoroutine (ShowMessage ());
	}

	public void Hide ()
	{
		gameObject.SetActive (false);
	}

	IEnumerator ShowMessage ()
	{
		yield return new WaitForSeconds (10);
		Hide ();

	}
}
