/*
 * Assign takes a ScriptableObject and returns without touching it; ModAssetsReferences.Reset is
 * its caller.
 */
using UnityEngine;

namespace UIMod.Unity
{
    public static class AssetAssigner
    {
        public static void Assign(ScriptableObject target)
        {
        }
    }
}
