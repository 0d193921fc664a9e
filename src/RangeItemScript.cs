using UnityEngine;
using UnityEngine.UI;

using DG.Tweening;

/// <summary>
/// Holds the Text fields for one range row; nothing here fills them.
/// </summary>
public class RangeItemScript : MonoBehaviour {

	public Text RangeStage;
	public Text RangeName;


	public Text CoinRange;
	public Text Extra;
	public Text DailyBonus;
	public Text CoinTransfer;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
