/*
 * Drives the pot panel's look on the table through its Animator: show, chip bounce and per-seat
 * winner animations. Start caches the panel's sibling index and world position. WinnerAnimEnd and
 * Reset use that cache to put the panel back after a winner animation lifted it to sibling slot
 * 26. WinnerAnimEnd also restores full opacity on the icon, pot image and text, then hides the
 * panel.
 */
using System;
using AssemblyCSharp;
using UnityEngine;
using UnityEngine.UI;

public class PotPanel : MonoBehaviour
{
    Animator PotAnimator;
    int SiblingIndex;
    public Image ChipsIconImage;
    public Image ChipsPotImage;
    public Text ChipsText;
    Vector3 Position;
    Boolean Started;
    // Start is called before the first frame update
    void Start()
    {
        Started = true;
        SiblingIndex = gameObject.GetComponent<RectTransform>().GetSiblingIndex();
        PotAnimator = GetComponent<Animator>();
        PotAnimator.enabled = false;
        Position = gameObject.transform.position;
    }

    /// <summary>
    /// Fetches the Animator itself instead of using the cached field, so it also works before Start
    /// has run.
    /// </summary>
    public void startShowPotAnimation()
    {
        Animator animator = GetComponent<Animator>();
        animator.enabled = true;
        animator.Play("ShowPot State");
    }

    public void startChipsAnimation()
    {
        Animator animator = GetComponent<Animator>();
        animator.enabled = true;
        animator.Play("ChipBounce State");
    }

    /// <summary>
    /// Needs Start to have run, because PotAnimator is only set there. A LocalPosition outside 0–4
    /// plays no state but still enables the animator and moves the panel to slot 26.
    /// </summary>
    public void PlayWinnerAnim(int LocalPosition)
    {
        PotAnimator.enabled = true;
        gameObject.GetComponent<RectTransform>().SetSiblingIndex(26);
        switch (LocalPosition)
        {
            case 0:
                PotAnimator.Play("Winner State0");
                break;

            case 1:
                PotAnimator.Play("Winner State1");
                break;

            case 2:
                PotAnimator.Play("Winner State2");
                break;

            case 3:
                PotAnimator.Play("Winner State3");
                break;

            case 4:
                PotAnimator.Play("Winner State4");
                break;

        }
    }

    public void HidePot()
    {
        gameObject.SetActive(false);
    }

    public void ShowPot()
    {
        gameObject.SetActive(true);
    }

    /// <summary>
    /// Reverses everything PlayWinnerAnim changed and sets alpha back to 1, so the next pot starts
    /// fully visible.
    /// </summary>
    public void WinnerAnimEnd()
    {
        VLog.d("WinnerAnimEndEvent".Colored(Colors.cyan));
        PotAnimator.enabled = false;
        gameObject.GetComponent<RectTransform>().SetSiblingIndex(SiblingIndex);
        gameObject.transform.position = Position;
        ResetAlpha(ChipsIconImage);
        ResetAlpha(ChipsPotImage);
        ResetAlpha(ChipsText);
        HidePot();
    }

    /// <summary>
    /// Guarded by Started, since before Start the cached index and position still hold default
    /// values.
    /// </summary>
    public void Reset()
    {
        if (Started)
        {
            gameObject.GetComponent<RectTransform>().SetSiblingIndex(SiblingIndex);
            gameObject.transform.position = Position;
        }
    }

    void ResetAlpha(Image image)
    {
        Color col = image.color;
        col.a = 1f;
        image.color = col;
    }

    void ResetAlpha(Text text)
    {
        Color col = text.color;
        col.a = 1f;
        text.color = col;
    }
}
