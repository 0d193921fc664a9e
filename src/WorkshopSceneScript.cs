/*
 * Plays workshop scene animations. Hammer routines slide a source hammer object through a first
 * stop to a target, then hide it and show the target. A card routine calls
 * `Player.ResetCardImages()` before and after playing an animator state. A static helper loads a
 * picture from a URL into a UI image's sprite. `MoveHammer2` chains two `MoveHammer` runs, which
 * works because `MoveHammer` puts the hammer back at its start.
 */
using UnityEngine;
using System.Collections;
using System;

public class WorkshopSceneScript : MonoBehaviour
{
	public GameObject SourceHammer;
	public GameObject FirstStop;
	public GameObject TargetHammer;
	public Animator CardAnimator;
	public AssemblyCSharp.PlayerController Player;

	void Awake()
	{
		AssemblyCSharp.VLog.d ("Awake");
	}

	
	// Use this for initialization
	void Start ()
	{
		System.String foo = null;
		AssemblyCSharp.VLog.d ("Starthello" + foo);
	
	}

	/// <summary>
	/// Calls `Player.ResetCardImages()`, waits 2 s, plays "Pack State", waits 5 s while it runs,
	/// then calls it again.
	/// </summary>
	public IEnumerator ShowCardAnim()
	{
		Player.ResetCardImages ();
		yield return new WaitForSeconds (2);
		CardAnimator.Play ("Pack State");
		yield return new WaitForSeconds (5);
		Player.ResetCardImages ();
	}

	/// <summary>
	/// An empty URL does nothing. Otherwise the download is awaited and the new sprite reuses the
	/// existing sprite's rect and pivot, so `imageView` must already have a sprite.
	/// </summary>
	public static IEnumerator SetImageFromURL(string pictureURL, UnityEngine.UI.Image imageView)
	{
		if (pictureURL.Length > 0) 
		{
			WWW www = new WWW(pictureURL);
			yield return www;
			Texture2D ui_texture = www.texture;
			if (ui_texture != null)
			{
				Sprite sprite = Sprite.Create(ui_texture,  imageView.sprite.textureRect, imageView.sprite.pivot);
				if(sprite != null)
					imageView.sprite = sprite;
			}				
			www.Dispose();
		}
	}
	
	/// <summary>
	/// Each leg moves the hammer from its current position toward the stop by a growing fraction
	/// t*0.1, so it eases in. A leg ends on exact arrival or once the fraction rounds to 1 (t ≥ 9.5
	/// s), then snaps to the stop.
	/// </summary>
	public IEnumerator HammerAnim(GameObject SourceHammer, GameObject FirstStop, GameObject TargetHammer)
	{
		SourceHammer.SetActive(true);
		
		Vector3 InitialPosition = SourceHammer.transform.position;
		Vector3 target = FirstStop.transform.position;
		
		float StartTime = Time.time;
		float t = Time.time - StartTime;
		
		while (true)
		{
			t = Time.time - StartTime;
			float fraction = t*0.1f;
			SourceHammer.transform.position = Vector3.Lerp(SourceHammer.transform.position, target, fraction);
			fraction = (float)Math.Round(fraction, 1);

			if (SourceHammer.transform.position == target || fraction == 1)
			{
				SourceHammer.transform.position = target;
				break;
			}
			
			AssemblyCSharp.VLog.d("First CouRoutine running");
			yield return null;
		}
		
		target = TargetHammer.transform.position;
		
		StartTime = Time.time;
		t = Time.time - StartTime;
		
		while (true)
		{
			t = Time.time - StartTime;
			float fraction = t*0.1f;
			SourceHammer.transform.position = Vector3.Lerp(SourceHammer.transform.position, target, fraction);
			fraction = (float)Math.Round(fraction, 1);

			if (SourceHammer.transform.position == target || fraction == 1)
			{
				SourceHammer.transform.position = target;
				break;
			}

			AssemblyCSharp.VLog.d("First CouRoutine running");
			yield return null;
		}
		
		SourceHammer.SetActive(false);
		TargetHammer.SetActive(true);
	}

	public IEnumerator MoveHammer2()
	{

		// `yield return StartCoroutine` waits for the first run to finish before the 5 s pause and
		// the second run.
		yield return StartCoroutine(MoveHammer(SourceHammer, FirstStop, TargetHammer));
		yield return new WaitForSeconds(5);
		yield return StartCoroutine(MoveHammer(SourceHammer, FirstStop, TargetHammer));

	}


	/// <summary>
	/// Linear two-leg flight: 1.5 s to the first position, then 1 s to the target, each lerped from
	/// the position captured at the leg's start.
	/// </summary>
	public IEnumerator MoveHammer(GameObject SourceHammer, GameObject FirstPosition, GameObject TargetHammer)
	{
		SourceHammer.SetActive(true);

		Vector3 InitialPosition = SourceHammer.transform.position;
				
		float i = 0;
		float time = 1.5f;
		float rate = 1/time;
		

		Vector3 target = FirstPosition.transform.position;
		Vector3 Source = SourceHammer.transform.position;
		
		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			AssemblyCSharp.VLog.d(i.ToString());
			SourceHammer.transform.position = Vector3.Lerp(Source,target, i);
			yield return null;
		}

		target = TargetHammer.transform.position;
		Source = SourceHammer.transform.position;
		
		i = 0;
		time = 1f;
		rate = 1/time;

		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			SourceHammer.transform.position = Vector3.Lerp(Source,target, i);
			yield return null;
		}

		// Restoring the start position lets the routine be run again, as `MoveHammer2` does.
		SourceHammer.transform.position = InitialPosition;
		SourceHammer.SetActive (false);
		TargetHammer.SetActive (true);

	}

}
