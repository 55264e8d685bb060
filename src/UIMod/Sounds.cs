/*
 * Plays three of the mod's sound effects through SoundManager5.PlaySystem. Each clip comes from
 * ModAssets.Refs, so the first call to any of these methods also loads the mod's asset bundle.
 */
using CoreSystem;
using UnityEngine;

namespace UIMod
{
    public static class Sounds
    {
        public static void Click()
        {
            SoundManager5.Instance.PlaySystem(Unity.ModAssets.Refs.SoundClick);
        }

        public static void Heal()
        {
            SoundManager5.Instance.PlaySystem(Unity.ModAssets.Refs.SoundHeal);
        }

        public static void NotEnoughResources()
        {
            SoundManager5.Instance.PlaySystem(Unity.ModAssets.Refs.SoundNotEnoughResources);
        }
    }
}
