/*
 * Empty lowercase subclass of BinaryLoad, marked obsolete so its uses compile with a warning.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

using CoreSystem;

[System.Obsolete ("binaryLoad->BinaryLoad")]
public class binaryLoad : BinaryLoad
{
}
