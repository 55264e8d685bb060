/*
 * Holds serializable screen settings: a number, a flag and a list of string flags that
 * AddScreenFlag keeps free of duplicates.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;


[System.Serializable]
public class DefaultScreenSet
{
    public int toBarrack;
    public bool toAutoMedalBuy;
    public List<string> screenFlag;

    public DefaultScreenSet()
    {
        toBarrack = 0;
        toAutoMedalBuy = false;
        screenFlag = new List<string>();
    }

    [OnDeserialized]
    internal void OnDeserializingMethod(StreamingContext context)
    {
        // Deserialized data without the list leaves it null, so it is replaced with an empty list
        // before IsScreenFlag or AddScreenFlag run.
        screenFlag = screenFlag ?? new List<string>();
    }

    public bool IsScreenFlag(string s)
    {
        return screenFlag.Contains(s);
    }
    public void AddScreenFlag(string s)
    {
        if (!screenFlag.Contains(s))
        {
            screenFlag.Add(s);
        }
    }
}
