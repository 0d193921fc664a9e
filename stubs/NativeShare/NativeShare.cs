// Stand-in for the native-share plugin's MonoBehaviour (the device's share sheet is not available here): logs the text it would share.
using UnityEngine;

public class NativeShare : MonoBehaviour
{
	public void ShareScreenshotWithText(string text)
	{
		Debug.Log("NativeShare: " + text);
	}
}
