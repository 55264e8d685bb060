using UnityEngine;
using System.Collections;
using AssetBundles;

/// <summary>
/// AssetBundlesPlugin
/// 
/// </summary>
public class LoadScenes : MonoBehaviour
{
    public string sceneAssetBundle;
    public string sceneName;

    IEnumerator Start()
    {
        // The manifest must be loaded before any bundle is requested, so the level load waits for
        // Initialize to finish.
        yield return StartCoroutine(Initialize());
        // The scene is added on top of the current one instead of replacing it.
        yield return StartCoroutine(InitializeLevelAsync(sceneName, true));
    }

    // Initialize the downloading url and AssetBundleManifest object.
    protected IEnumerator Initialize()
        {
            // Don't destroy this gameObject as we depend on it to run the loading script.
            DontDestroyOnLoad(gameObject);

            // Bundles are looked up under the application's data folder.
            AssetBundleManager.SetSourceAssetBundleURL(Application.dataPath + "/");

            // Initialize AssetBundleManifest which loads the AssetBundleManifest object.
            var request = AssetBundleManager.Initialize();
            // A null request means there is nothing to wait for.
            if (request != null)
                yield return StartCoroutine(request);
        }
        
        // Load level from the given assetBundle.
        protected IEnumerator InitializeLevelAsync(string levelName, bool isAdditive)
        {
            AssetBundleLoadOperation request = AssetBundleManager.LoadLevelAsync(sceneAssetBundle, levelName, isAdditive);
            if (request != null)
            {
                yield return StartCoroutine(request);
            }
        }

}
