/*
 * Collects every descendant of a GameObject, depth first, into one list; the object itself is not
 * included.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleSystem
{
    public static class GetAllChildren
    {
        public static List<GameObject> GetAll(this GameObject obj)
        {
            List<GameObject> allChildren = new List<GameObject>();
            GetChildren(obj, ref allChildren);
            return allChildren;
        }

        public static void GetChildren(GameObject obj, ref List<GameObject> allChildren)
        {
            // GetComponentInChildren looks at the object itself first, so this is obj's own
            // Transform. Iterating over it yields the direct children.
            Transform children = obj.GetComponentInChildren<Transform>();

            if (children.childCount == 0)
            {
                return;
            }

            foreach (Transform child in children)
            {
                allChildren.Add(child.gameObject);
                GetChildren(child.gameObject, ref allChildren);
            }
        }
    }
}
