/*
 * Raises this object's parent to sibling slot 26 so it draws on top. Reset returns the parent to
 * the sibling index cached in Start, so Reset is only meaningful after Start has run.
 */
using UnityEngine;

public class ShowViewIndex : MonoBehaviour
{
    int SiblingIndex;
    void Start()
    {
        SiblingIndex = gameObject.transform.parent.gameObject.GetComponent<RectTransform>().GetSiblingIndex();
    }



    public void SetPositionOnTop()
    {
        GameObject Parent = gameObject.transform.parent.gameObject;
        Parent.GetComponent<RectTransform>().SetSiblingIndex(26);
    }

    public void Reset()
    {
        GameObject Parent = gameObject.transform.parent.gameObject;
        Parent.GetComponent<RectTransform>().SetSiblingIndex(SiblingIndex);

    }
}
