/*
 * Abstract MonoBehaviour base that declares no members.
 */
using UnityEngine;

public abstract class ViewFirstSetup : MonoBehaviour 
{



}
