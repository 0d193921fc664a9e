/*
 * Groups the integer speed values used for the card, chaal, show-view, hammer, pot and tip
 * animations.
 */
using UnityEngine;

namespace AssemblyCSharp
{
		public class AnimSpeed : MonoBehaviour {

			public const int CARD_MOVE_SPEED = 2000;
			public const int CHAAL_MOVE_SPEED = 800;
			public const int SHOW_VIEW_SPEED = 800;
			public const int HAMMER_SPEED = 1000;
			public const int POT_SPEED = 800;
			public const int TIP_SPEED= 400;

		}
}
