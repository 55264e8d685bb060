/*
 * Serializable UnityEvent with a string and a float argument, for listeners bound in the
 * inspector.
 */
using UnityEngine;
using UnityEngine.Events;

[System.Serializable]
public class ButtonSelectorEvent : UnityEvent<string , float>
{

}
