/*
 * UIStatus broadcasts an int to every updateUI subscriber.
 */
using System;
using UnityEngine;

public class EventManager : MonoBehaviour
{
    public static event Action<int> updateUI;

    public static void UIStatus(int s)
    {
        updateUI(s);
    }
}
