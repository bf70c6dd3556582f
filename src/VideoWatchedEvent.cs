/*
 * Serializable UnityEvent carrying one int, so it can be configured in the Inspector.
 */
using System;
using UnityEngine.Events;

[Serializable]
public class VideoWatchedEvent : UnityEvent<int>
{
}
