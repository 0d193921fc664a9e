using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Winner wheel of a seat.
	/// </summary>
	public class WinnerWheal : MonoBehaviour
	{
		public void Show ()
		{
			gameObject.SetActive (true);
		}

		public void Hide ()
		{
			gameObject.SetActive (false);
		}
	}
}
