/*
 * Holds two serializable dungeon option flags, which both the constructor and ResetValue set to
 * true.
 */
using UnityEngine;

[System.Serializable]
public class DungeonOptionDataSet : IOptionDataSetBase
{
    public bool moveSpeed;
    public bool RootSearch;

    public DungeonOptionDataSet()
    {
        ResetValue();
    }

    public void ResetValue()
    {
        moveSpeed = true;
        RootSearch = true;
    }
}
