using System;
using UnityEngine;

namespace AssemblyCSharp
{
	/// <summary>
	/// Winner sparkle. Its animation clip calls AnimEnd at its last frame.
	/// </summary>
	public class StarImageScript : MonoBehaviour
	{
		private Action AnimEndDelegate;

		public void SetAnimEndDelegate (Action AnimEnd)
		{
			AnimEndDelegate = AnimEnd;
		}

		public void AnimEnd ()
		{
			if (AnimEndDelegate != null) {
				AnimEndDelegate ();
			}
		}
	}
}
