/*
 * A UnityEvent that passes one bool to the handlers assigned to it.
 */
using System;
using UnityEngine.Events;

[Serializable]
public class UnityEventDialog : UnityEvent<bool>
{
}
