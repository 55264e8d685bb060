/*
 * Gives static access to a T found with FindObjectOfType and cached; the search repeats whenever
 * the cached value is null.
 */
using UnityEngine;

public class Singleton<T> : MonoBehaviour where T : MonoBehaviour
{
    protected static T instance;

    public static T Instance
    {
        get
        {
            if (instance == null)
            {
                instance = ((T)FindObjectOfType(typeof(T)));
            }

            return instance;
        }
    }
}   
