/*
 * Loads the mod's ModAssetsReferences asset lazily from the AssetBundle file "uimod" in
 * Application.streamingAssetsPath, on the first read of Refs. Either failure, a missing bundle or
 * a missing asset, is logged with Debug.LogError and leaves refs null. Because of that, every
 * later read of Refs calls LoadRefs again, and callers get null back.
 */
using System.IO;
using UnityEngine;

namespace UIMod.Unity
{
    public static class ModAssets
    {
        //
        // Fields
        //

        private static ModAssetsReferences refs;

        private const string BundleFileName = "uimod";
        private const string AssetName = "UIModAssets";

        //
        // Properties
        //

        public static ModAssetsReferences Refs
        {
            get
            {
                if (refs == null)
                    LoadRefs();

                return refs;
            }
        }

        //
        // Methods
        //

        private static void LoadRefs()
        {
            var assetBundlePath = Path.Combine(Application.streamingAssetsPath, BundleFileName);
            var bundle = AssetBundle.LoadFromFile(assetBundlePath);
            if (bundle == null)
                {
                UnityEngine.Debug.LogError(string.Format("Failed to load AssetBundle at path: {0}", assetBundlePath));
                return;
            }

            // LoadAsset returns null when the bundle holds no asset of this name and type, which
            // the check below reports.
            refs = bundle.LoadAsset<ModAssetsReferences>(AssetName);
            if (refs == null)
            {
                UnityEngine.Debug.LogError(string.Format("AssetBundle '{0}' does not contain '{1}'", BundleFileName, AssetName));
                return;
            }
        }
    }
}
