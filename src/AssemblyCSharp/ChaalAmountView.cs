using UnityEngine;
using UnityEngine.UI;

namespace AssemblyCSharp
{
	/// <summary>
	/// Label of a seat's last bet: "Blind" or "Chaal" and the amount.
	/// </summary>
	public class ChaalAmountView : MonoBehaviour
	{
		public Text textChaalMode;
		public Text textChaalAmount;

		public void Show (decimal Value, int Type)
		{
			gameObject.SetActive (true);
			textChaalMode.text = Type == PlayerController.BLIND ? "Blind" : "Chaal";
			textChaalAmount.text = Value.ToString ();
		}

		public void Hide ()
		{
			gameObject.SetActive (false);
		}
	}
}
