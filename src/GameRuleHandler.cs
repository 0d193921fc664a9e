/*
 * Unity component whose OnEnable handler is empty, so enabling it does nothing.
 */
using UnityEngine;
using DG.Tweening;

public class GameRuleHandler : MonoBehaviour
{
    void OnEnable()
    {
    }
}
