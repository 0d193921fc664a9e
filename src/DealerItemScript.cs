using AssemblyCSharp;
using JsonData;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// One dealer of the dealer list. Choosing it posts "UpdateImage" with the dealer, which the table makes its dealer.
/// </summary>
public class DealerItemScript : MonoBehaviour {

	public Text DealerName;
	public Image DealerImage;

	public void SetDealer (JsonUtils.DealerPojo dealer) {
		DealerName.text = dealer.dealername;
		StartCoroutine (CommonUtils.SetImageFromURL (this, dealer.dealeriamge, DealerImage));
		GetComponent<Button> ().onClick.AddListener (() => this.PostNotification (TableController.UpdateImage, dealer));
	}
}
