using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the wheel image reference; all of its callbacks are empty.
/// </summary>
public class AppLogo : MonoBehaviour {

	public Image bgWheelImage;

	// Use this for initialization
	void Start () {
		
	}

	// Update is called once per frame
	void Update () {
		
	}

	void FixedUpdate()
	{
		
	}
}
