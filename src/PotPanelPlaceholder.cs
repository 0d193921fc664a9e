/*
 * Sets the pot amount text and moves the placeholder to a given world position.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

public class PotPanelPlaceholder : MonoBehaviour
{

    public Text potValue;

    public void setPotValue(String value)
    {
        potValue.text = value;
    }

    public void resetPosition(Vector3 position)
    {
        gameObject.transform.position = position;
    }

}
