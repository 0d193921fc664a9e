/*
 * Raises its parent's UI element to a fixed sibling slot, and puts it back at the index recorded
 * in Start.
 */
using UnityEngine;

public class HammerIndex : MonoBehaviour {

	int SiblingIndex;

    // Use this for initialization
    void Start () {

		SiblingIndex = gameObject.transform.parent.gameObject.GetComponent<RectTransform> ().GetSiblingIndex();
	}

	public void SetPositionOnTop()
	{
		// Later siblings draw on top, so a high index draws the parent above earlier siblings.
		gameObject.transform.parent.gameObject.GetComponent<RectTransform> ().SetSiblingIndex (26);
	}


	public void Reset()
	{
		gameObject.transform.parent.gameObject.GetComponent<RectTransform> ().SetSiblingIndex (SiblingIndex);
	}
}
