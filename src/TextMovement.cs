/*
 * Scrolls TextMessage toward the left marker, snapping it back to the right marker once its x
 * reaches the left marker's x; the loop runs from enable until disable.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class TextMovement : MonoBehaviour
{
    [SerializeField]
    Transform GameObjectLeft, GamePbjectRight, TextMessage;
    Coroutine marqueeCoroutine;
    void OnEnable()
    {
        marqueeCoroutine = StartCoroutine(Marquee());
    }

    void OnDisable()
    {
        if (marqueeCoroutine != null)
        {
            StopCoroutine(marqueeCoroutine);
        }
    }

    IEnumerator Marquee()
    {
        while (true)
        {
            if (GameObjectLeft.position.x >= TextMessage.position.x)
            {
                TextMessage.position = GamePbjectRight.position;
            }
            // Moves at most 2.5 units per frame, not per second, so the scroll speed scales with
            // frame rate.
            TextMessage.position = Vector3.MoveTowards(TextMessage.position, GameObjectLeft.position, 2.5f);
            yield return null;
        }


    }
}
