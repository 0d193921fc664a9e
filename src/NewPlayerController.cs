/*
 * Drives a table's UI animations with coroutines: a spinning wheel, fill-bar timers, a swinging
 * profile background, a jiggling name plate, diagonal trails, dealt cards and staggered growing
 * text. Coroutines with a time limit start a `timer` coroutine that clears a shared
 * `ValueWrapper<bool>` after the given seconds, and their loops poll that flag each pass. Several
 * spawn clones of a prefab under `ParentCanvas` and destroy them when done. `Start` runs the
 * ten-second chip sheet animation and the text animation.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using System;
using DG.Tweening;
public class NewPlayerController : MonoBehaviour
{
	public GameObject ParentCanvas;
	public GameObject Wheel;
	public GameObject NamePlate;
	public GameObject preFabs;
	public UnityEngine.UI.Image imgUIParent;
	public UnityEngine.UI.Image ProgressTimer;
	public GameObject StartSource;
	public GameObject EndTarget;
	public GameObject ChipAnimation1;
	public UnityEngine.UI.Image CardSource;
	public UnityEngine.UI.Image Card11;
	public UnityEngine.UI.Image Card12;
	public UnityEngine.UI.Image Card13;
	public UnityEngine.UI.Image Card21;
	public UnityEngine.UI.Image Card22;
	public UnityEngine.UI.Image Card23;
	public UnityEngine.UI.Image Card31;
	public UnityEngine.UI.Image Card32;
	public UnityEngine.UI.Image Card33;
	public UnityEngine.UI.Image Card41;
	public UnityEngine.UI.Image Card42;
	public UnityEngine.UI.Image Card43;
	public UnityEngine.UI.Image Card51;
	public UnityEngine.UI.Image Card52;
	public UnityEngine.UI.Image Card53;
	public float MaxSize;
	public float GrowEffect;
	public GameObject TextW;
	public GameObject TextI;
	public GameObject TextN1;
	public GameObject TextN2;
	public GameObject TextE;
	public GameObject TextR;
	public GameObject ProgressImage;
	public GameObject ProfileBackground;
	public void HideWheel()
	{
		Wheel.SetActive(false);
	}

	public void ShowWheel()
	{
		Wheel.SetActive(true);
	}

	/// <summary>
	/// Turns the wheel by -6 degrees (integer -360/60) every 0.1 s, so a full turn takes 60 steps,
	/// about 6 s. It never ends on its own and runs until the coroutine is stopped.
	/// </summary>
	public IEnumerator WheelAnim()
	{
		Vector3 RotateVector = new Vector3(0, 0, -360/60);
		while (true)
		{
			Wheel.transform.Rotate (RotateVector);
			yield return new WaitForSeconds(0.1f);
		}
	}
	//QuickProgresss Timer
	public void HideProgressImage()
	{
		this.ProgressImage.SetActive(false);
	}

	public void ShowProgressImage()
	{
		this.ProgressImage.SetActive(true);
	}

/// <summary>
/// Drains the fill from 1 toward 0 over 10 s at 0.1 per second of frame time; at 2.5 s, for
/// example, fill is 0.75.
/// </summary>
public IEnumerator ProgressAnim()
	{
		UnityEngine.UI.Image ProgressImageCmp = this.ProgressImage.GetComponent<UnityEngine.UI.Image>();

		float ProgressTime = 0;
		float Rate = 0.1f;
		while (ProgressTime < 10)
		{
			ProgressImageCmp.fillAmount = 1 - (ProgressTime * Rate);
			yield return null;
			ProgressTime += Time.deltaTime;
		}
	}


	/// <summary>
	/// Swings the background 15 degrees per frame and keeps a running total. It turns positive
	/// until the total passes 60 (at 75), then negative until it drops below 0 (at -15). The total
	/// therefore cycles 75 to -15, and each time it lands on 0 the loop pauses an extra second.
	/// </summary>
	public IEnumerator ScaleRotate()
	{
		bool Clockwise = true;
		int ProgressAngle = 0;

		while (true)
		{
			if (Clockwise)
			{
				this.ProfileBackground.transform.Rotate (new Vector3 (0, 0, 15));
				ProgressAngle += 15;
			} else
			{
				this.ProfileBackground.transform.Rotate (new Vector3 (0, 0, -15));
				ProgressAngle -= 15;
			}
			if(ProgressAngle > 60 && Clockwise)
			{
				Clockwise = false;
			}
			else if(ProgressAngle<0 && !Clockwise)
			{
				Clockwise = true;
			}
			Debug.Log ("ProgressAngle" + ProgressAngle.ToString ());

			if (ProgressAngle == 0) {
				yield return new WaitForSeconds (1);
			}
			yield return null;
		}
	}

	/// <summary>
	/// Shakes the plate sideways 1 unit every 0.01 s, from -8 to 9 units off its start, until the
	/// timer clears the flag.
	/// </summary>
	IEnumerator NamePlateMove(GameObject imgNamePlate, int seconds)
	{
		float xChangeValues = 1f; 
		int transPixel = 8;
		float incCount = 0;
		bool right = true;
		ValueWrapper<bool> wrappedBool = new ValueWrapper<bool>(true);
		StartCoroutine(timer(seconds, wrappedBool));

		while (wrappedBool)
		{
			if (right)
			{
				imgNamePlate.transform.Translate (xChangeValues, 0, 0);
				incCount = incCount + xChangeValues;

				if (incCount > transPixel) {
					right = false;
				}
			} 
			else
			{
				imgNamePlate.transform.Translate (-xChangeValues, 0, 0);
				incCount = incCount - xChangeValues;

				if (incCount <= -transPixel) {
					right = true;
				}
			}
			yield return new WaitForSeconds(0.01f);
		}

		// `incCount` holds the net offset, so translating by its negative returns the plate to
		// where it started.
		imgNamePlate.transform.Translate (-incCount, 0, 0);
	}

	/// <summary>
	/// Clears the flag after `seconds` one-second waits. With 0 the flag is cleared before
	/// `StartCoroutine` returns, so the caller's loop never runs.
	/// </summary>
	IEnumerator timer(int seconds, ValueWrapper<bool> enable) {
		for (int i = 0; i < seconds; i++) {
			yield return new WaitForSeconds(1);
		}
		enable.Value = false;
	}

	/// <summary>
	/// Each cycle fires three clones 0.0531 s apart, with alpha 1, 0.9 and 0.5 and spin 0, 10 and
	/// 20 degrees per frame, then waits 0.4 s, which makes a trail. After the timer stops new
	/// spawns, clones already in flight still finish.
	/// </summary>
	IEnumerator DiagonalYellowTranslate(GameObject prefab, GameObject source, GameObject target, int seconds)
	{
		ValueWrapper<bool> wrappedBool = new ValueWrapper<bool>(true);
		StartCoroutine(timer(seconds, wrappedBool));

		while (wrappedBool) 
		{
			StartCoroutine(moveBorderDiagonal(prefab, source, target, 1f, 0f));
			yield return new WaitForSeconds (0.0531f);
			StartCoroutine(moveBorderDiagonal(prefab, source, target, 0.9f, 10f));
			yield return new WaitForSeconds (0.0531f);
			StartCoroutine(moveBorderDiagonal(prefab, source, target, 0.5f, 20f));
			yield return new WaitForSeconds (0.4f);
		}
	}

	/// <summary>
	/// The clone crosses in 0.4 s (rate 2.5 per second). It lerps from the source's current
	/// position each frame, so it follows moving endpoints, and its spin is per frame rather than
	/// per second.
	/// </summary>
	IEnumerator moveBorderDiagonal(GameObject prefab, GameObject source, GameObject target, float alpha, float angle)
	{
		Transform targetTransform = target.transform;
		GameObject clone = Instantiate(prefab, source.transform.position, source.transform.rotation);
		clone.transform.SetParent (this.ParentCanvas.transform);

		Color color = clone.GetComponent<UnityEngine.UI.Image>().color;
		color.a = alpha;
		clone.GetComponent<UnityEngine.UI.Image>().color = color;
		float time = 0.4f;
		float i = 0;
		float rate = 1 / time;

		while (i < 1.0f)
		{
			i += Time.deltaTime * rate;
			clone.transform.position = Vector3.Lerp(source.transform.position, targetTransform.position, i);
			clone.transform.Rotate(0f, 0, -angle);
			yield return null;
		}

		// Only the unrotated, fully opaque clone lingers 0.1131 s at the target before removal.
		if(angle == 0)
		{
			yield return new WaitForSeconds(0.1131f);
		}
		Destroy(clone);
	}
	/// <summary>
	/// `incCount` sums the turns in the negative direction. The shape swings out six 15-degree
	/// steps (to 90 because the check is &gt;=) and back ten steps (to -60). It then makes four
	/// timed steps that bring the net rotation to 0, which is why `incCount` resets to 0, and rests
	/// 0.3 s before the next swing.
	/// </summary>
	IEnumerator DiagonalRotateAnimation(GameObject imgDiagonal, int seconds)
	{
		int angle = 15;
		float incCount = 0;
		int rotateAngle = 80;
		bool right = true;
		ValueWrapper<bool> wrappedBool = new ValueWrapper<bool>(true);
		StartCoroutine(timer(seconds, wrappedBool));

		while (wrappedBool)
		{
			if (right)
			{
				imgDiagonal.transform.Rotate (0, 0, -angle);
				incCount = incCount + angle;

				if (incCount >= rotateAngle) {
					right = false;
				}
				yield return new WaitForSeconds(0.0001f);
			} 
			else
			{
				imgDiagonal.transform.Rotate (0, 0, angle);
				incCount = incCount - angle;

				if (incCount <= -angle*4) {
					yield return new WaitForSeconds(0.01f);
					imgDiagonal.transform.Rotate (0, 0, -angle);
					yield return new WaitForSeconds(0.05f);
					imgDiagonal.transform.Rotate (0, 0, -angle);
					yield return new WaitForSeconds(0.05f);
					imgDiagonal.transform.Rotate (0, 0, -angle);
					yield return new WaitForSeconds(0.05f);
					imgDiagonal.transform.Rotate (0, 0, -angle);
					incCount = 0;
					right = true;
					yield return new WaitForSeconds(0.3f);
				}  
				else
				{
					yield return new WaitForSeconds(0.0001f);
				}
			}
			imgDiagonal.transform.Rotate (0, 0, 0);
		}
	}

	/// <summary>
	/// Lowers the fill by 1/seconds after each second; for example, seconds = 10 removes 0.1 per
	/// second. The colour fades alongside it in `colorChange`. With seconds = 0 the flag is already
	/// false, so no division runs.
	/// </summary>
	IEnumerator DiagonalImageFill(UnityEngine.UI.Image ProgressTimer, int seconds)
	{
		float p = 1f;
		ValueWrapper<bool> wrappedBool = new ValueWrapper<bool>(true);
		StartCoroutine(timer(seconds, wrappedBool));

		StartCoroutine(colorChange(ProgressTimer, seconds));

		while (wrappedBool)
		{
			yield return new WaitForSeconds(1);
			ProgressTimer.fillAmount = ProgressTimer.fillAmount - p/seconds;
		}
	}

	/// <summary>
	/// Blends between the two colours, both at alpha 190 of 255, by the fraction of time elapsed;
	/// the blend clamps at the end colour.
	/// </summary>
	IEnumerator colorChange(UnityEngine.UI.Image ProgressTimer, int seconds)
	{
		float ElapsedTime = 0.0f;
		float TotalTime = seconds;

		while (ElapsedTime < TotalTime)
		{
			ElapsedTime += Time.deltaTime;

			ProgressTimer.GetComponent<UnityEngine.UI.Image>().color = Color.Lerp(new Color32(26, 210, 66, 190), new Color32(151, 129, 14, 190), (ElapsedTime / TotalTime));
			yield return null;
		}
	}


	/// <summary>
	/// Keeps the object active for `seconds` and hides it once the timer clears the flag.
	/// </summary>
	IEnumerator sheetAnimation(GameObject sheetAnimation, int seconds)
	{
		sheetAnimation.SetActive (true);
		ValueWrapper<bool> wrappedBool = new ValueWrapper<bool>(true);
		StartCoroutine(timer(seconds, wrappedBool));
		
		while (wrappedBool)
		{
			yield return new WaitForSeconds(1);
		}
		
		sheetAnimation.SetActive (false);
	}


	/// <summary>
	/// Deals fifteen cards in round-robin order: the first card of each of the five slots, then the
	/// second, then the third. Each card's editor position is recorded as its destination before
	/// all cards are stacked on the source, face turned 180 degrees.
	/// </summary>
	public IEnumerator Move()
	{
		Vector3 Source = CardSource.transform.position;
		var Cards = new List<UnityEngine.UI.Image>();
		Cards.Add (Card11); Cards.Add (Card21); Cards.Add (Card31); Cards.Add (Card41); Cards.Add (Card51);
		Cards.Add (Card12); Cards.Add (Card22); Cards.Add (Card32); Cards.Add (Card42); Cards.Add (Card52);
		Cards.Add (Card13); Cards.Add (Card23); Cards.Add (Card33); Cards.Add (Card43); Cards.Add (Card53);
		var Dest = new List<Vector3>();
		foreach (var Img in Cards) 
		{
			Dest.Add (Img.transform.position);
		}
		foreach(var Img in Cards)
		{
				Img.transform.position = Source;
				Img.transform.eulerAngles= new Vector3(0, 0, 180);
		}
		// Each card flies for 0.5 s, because Lerp at t*2 reaches and clamps at the destination.
		// Rotation toward upright takes a step of t*200 degrees per frame. The break condition
		// also catches rounded t = 1, which is t between 0.95 and 1.05. Arrival snaps position and
		// angle so no residue remains. The extra yield gives each card its own frame before the
		// next starts.
		for (int i = 0; i < Cards.Count; i++) 
		{
			float StartTime = Time.time;
			while (true) 
			{
				float t = Time.time - StartTime;
				double TimeValue = Math.Round(t, 1);
				Cards [i].transform.position = Vector3.Lerp (Source, Dest[i], t * 2);
				var newRotation = Quaternion.AngleAxis(0, Vector3.forward);
				Cards[i].transform.rotation = Quaternion.RotateTowards(Cards[i].transform.rotation, newRotation, t * 200);

				if (Cards [i].transform.position == Dest[i] || TimeValue == 1) {
					Cards[i].transform.position = Dest[i]; 
					Cards [i].transform.eulerAngles = new Vector3 (0, 0, 0);
					break;
				}

				yield return null;
			}
			yield return null;
		}

	}
	
	/// <summary>
	/// Same dealing as `Move` but only for the first slot's three cards; t*5 makes each flight last
	/// 0.2 s.
	/// </summary>
	public IEnumerator MoveCard()
	{
		Vector3 Source = CardSource.transform.position;
		var Cards = new List<UnityEngine.UI.Image>();
		Cards.Add (Card11); Cards.Add (Card12); Cards.Add (Card13);
		var Dest = new List<Vector3>();
		foreach (var Img in Cards) 
		{
			Dest.Add (Img.transform.position);
		}
		foreach(var Img in Cards)
		{
			Img.transform.position = Source;
			Img.transform.eulerAngles = new Vector3 (0, 0, 180);
		}
		for (int i = 0; i < Cards.Count; i++) 
		{
			float StartTime = Time.time;

			while (true)
			{
				float t = Time.time - StartTime;
				double TimeValue = Math.Round(t, 1);
				Cards [i].transform.position = Vector3.Lerp(Source, Dest[i], t * 5);
				var newRotation = Quaternion.AngleAxis(0, Vector3.forward);
				Cards[i].transform.rotation = Quaternion.RotateTowards(Cards[i].transform.rotation, newRotation, t * 200);
				
				if (Cards [i].transform.position == Dest[i] || TimeValue == 1)
				{
					Cards[i].transform.position = Dest[i]; 
					Cards [i].transform.eulerAngles = new Vector3 (0, 0, 0);
					break;
				}
				
				yield return null;
			}
			yield return null;
		}
	}
	
	/// <summary>
	/// After `WTime` seconds, grows the object uniformly by `GrowEffect` per second until its y
	/// scale reaches `MaxSize`. The last frame can overshoot, and the loop ends only if
	/// `GrowEffect` is positive.
	/// </summary>
	private IEnumerator ScaleWinner(float WTime, GameObject gobj)
	{
		yield return new WaitForSeconds (WTime);
		float timer = 0.0f;
		
		while(MaxSize > gobj.transform.localScale.y)
		{
			gobj.SetActive(true);
			timer += Time.deltaTime;
			gobj.transform.localScale += new Vector3(1f,1f,1f) * Time.deltaTime * GrowEffect;
			yield return null;
		}
	}
	/// <summary>
	/// Staggers the six text pieces 0.2 s apart in the order R, I, N1, E, N2, W.
	/// </summary>
	public void ShowWinnerTexztAnimation()
	{
		this.TextR.SetActive (true);
		this.TextI.SetActive (true);
		this.TextN1.SetActive (true);
		this.TextE.SetActive (true);
		this.TextN2.SetActive (true);
		this.TextW.SetActive (true);
		StartCoroutine(ScaleWinner(0.2f, this.TextR));
		StartCoroutine(ScaleWinner(0.4f, this.TextI));
		StartCoroutine(ScaleWinner(0.6f, this.TextN1));
		StartCoroutine(ScaleWinner(0.8f, this.TextE));
		StartCoroutine(ScaleWinner(1.0f, this.TextN2));
		StartCoroutine(ScaleWinner(1.2f, this.TextW));
	}
	/// <summary>
	/// After a 1 s delay, flies one card-back clone to each non-null destination in turn. Each
	/// flight lasts 2 × seconds / (count × 3); for example, 15 s over 5 destinations gives 1 s per
	/// slot, rate 0.5, and 2 s per flight.
	/// </summary>
	IEnumerator cardDistributeAnimation(GameObject preFabsCardBack, UnityEngine.UI.Image source, List<UnityEngine.UI.Image> destinations, float seconds)
	{
		yield return new WaitForSeconds(1);
		float deltaSecond = seconds / (destinations.Count * 3);
		float time = 0.5f;
		float i = 0.0f;
		float rate = time / deltaSecond;
		GameObject[] myCards = new GameObject[3];

		for (int k = 0; k < 1; k++)
		{
			for (int j = 0; j < destinations.Count; j++)
			{
				if(destinations[j] == null)
				{
					continue;
				}
				i = 0.0f;
				GameObject clone = Instantiate(preFabsCardBack, source.transform.position, source.transform.rotation);
				clone.transform.SetParent (this.ParentCanvas.transform);
				UnityEngine.UI.Image imgDestination = destinations[j];
				Vector3 vecSource = source.transform.position;
				while (i < 1.0f)
				{
					i += Time.deltaTime * rate;
					clone.transform.position = Vector3.Lerp(vecSource, imgDestination.transform.position, i);
					yield return null;
				}

				// If the list entry was replaced while the clone was travelling, the clone is
				// discarded instead of kept.
				if(destinations[j] != imgDestination)
				{
					Destroy(clone);
					continue;
				}
				myCards [k] = clone;
			}
		}
		// Deactivates the prefab object passed in, not the clones.
		preFabsCardBack.SetActive(false);
	}

	public void Show() {

	}

	public void Hide() {

	}

	void Start() {
		StartCoroutine(sheetAnimation(ChipAnimation1, 10));
		ShowWinnerTexztAnimation ();
		var Cards = new List<UnityEngine.UI.Image>();
		Cards.Add (Card11); Cards.Add (Card21); Cards.Add (Card31); Cards.Add (Card41); Cards.Add (Card51);
		Cards.Add (Card12); Cards.Add (Card22); Cards.Add (Card32); Cards.Add (Card42); Cards.Add (Card52);
		Cards.Add (Card13); Cards.Add (Card23); Cards.Add (Card33); Cards.Add (Card43); Cards.Add (Card53);
	}

	/// <summary>
	/// Mutable holder that lets `timer` signal the animation loops, since iterator methods cannot
	/// take ref parameters. The implicit conversion lets `while (wrappedBool)` read the value and
	/// yields false for a null wrapper.
	/// </summary>
	public class ValueWrapper<T> {
		public ValueWrapper() { }
		public ValueWrapper(T value) { Value = value; }
		public T Value { set; get; }

		
		public static implicit operator T(ValueWrapper<T> wrapper) {
			if (wrapper == null) return default(T);
			
			return wrapper.Value;
		}

	}

}
