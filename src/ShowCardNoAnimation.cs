/*
 * Holds two optional callbacks and runs them on request: ShowCards runs the card callback and
 * ShowCardsJoker the joker one. Calling either before a callback is set does nothing.
 */
using UnityEngine;

public class ShowCardNoAnimation : MonoBehaviour {

	public const string SHOW_CARD_NUMBERE = "ShowCardNumber";

	public delegate void ShowCardsDelegate();
	public ShowCardsDelegate CardsDelegate;

	public delegate void ShowCardsJokerDelegate();
	public ShowCardsJokerDelegate JokerDelegate;

	public void SetShowCardsDelegate( ShowCardsDelegate Delegate )
	{
		// Replaces any earlier callback instead of adding to it.
		this.CardsDelegate = Delegate;
	}

	public void SetShowCardsJokerDelegate( ShowCardsJokerDelegate JokerDelegate )
	{
		this.JokerDelegate = JokerDelegate;
	}

    public void ShowCards ()
	{
		if(this.CardsDelegate != null)
		{
			this.CardsDelegate();
		}
	}

    public void ShowCardsJoker ()
	{
		if(this.JokerDelegate != null)
		{
			this.JokerDelegate();
		}
	}


	public void AnimEnd()
	{
	}
}
