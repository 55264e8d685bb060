/*
 * Keeps sprites referenced for the whole session by adding them to a serialized list on one lazily
 * created component whose GameObject survives scene loads.
 */
using System.Collections.Generic;
using UnityEngine;

namespace UIMod.Components
{
    public class CacheRefs : MonoBehaviour
    {
        private static CacheRefs instance;

        public static CacheRefs Instance
        {
            get
            {
                // Unity's null check also counts a destroyed component as null, so a new holder is
                // created if the old one is gone.
                if (instance == null)
                {
                    var gameObject = new GameObject("CacheRef");
                    DontDestroyOnLoad(gameObject);
                    instance = gameObject.AddComponent<CacheRefs>();
                }

                return instance;
            }
        }
        
        public static void Add(Sprite sprite)
        {
            Instance.sprites.Add(sprite);
        }
        
        [SerializeField] private List<Sprite> sprites = new List<Sprite>();
    }
}
