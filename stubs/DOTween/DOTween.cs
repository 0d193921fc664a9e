// Stand-in for DOTween (DG.Tweening, Demigiant; not available here): Transform.DOMove only, a linear move over frame time run by a coroutine.
using System;
using System.Collections;
using UnityEngine;

namespace DG.Tweening
{
	public class Tween
	{
	}

	public class Tweener : Tween
	{
	}

	public static class ShortcutExtensions
	{
		class Runner : MonoBehaviour
		{
		}

		static Runner runner;

		public static Tweener DOMove(this Transform target, Vector3 endValue, float duration, bool snapping = false)
		{
			if (runner == null)
			{
				GameObject host = new GameObject("DOTween");
				UnityEngine.Object.DontDestroyOnLoad(host);
				runner = host.AddComponent<Runner>();
			}
			runner.StartCoroutine(Move(target, target.position, endValue, duration, snapping));
			// This Tweener has no link to the move and cannot stop it, unlike DOTween's.
			return new Tweener();
		}

		static IEnumerator Move(Transform target, Vector3 start, Vector3 end, float duration, bool snapping)
		{
			float elapsed = 0f;
			while (target != null)
			{
				yield return null;
				if (target == null)
					yield break;
				elapsed += Time.deltaTime;
				float t = duration > 0f ? Math.Min(1f, elapsed / duration) : 1f;
				// Moves linearly, while DOTween eases with OutQuad by default.
				Vector3 p = Vector3.Lerp(start, end, t);
				target.position = snapping ? new Vector3((float)Math.Round(p.x), (float)Math.Round(p.y), (float)Math.Round(p.z)) : p;
				if (t >= 1f)
					yield break;
			}
		}
	}
}
