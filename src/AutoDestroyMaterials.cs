/*
 * Destroys the material instances of renderers when their objects are destroyed. The root copy
 * adds itself to every child with a Renderer or ParticleSystem. It marks those copies as non-root
 * so they don't spread again. Each copy then destroys its own renderer's materials in OnDestroy.
 */
using UnityEngine;

public class AutoDestroyMaterials : MonoBehaviour
{
    [System.NonSerialized]
    public bool IsRoot = true;
    void Start()
    {
        if(IsRoot){
            Renderer[] rendererList = GetComponentsInChildren<Renderer>();
            foreach(Renderer r in rendererList){
                var destroyer = r.gameObject.AddComponent<AutoDestroyMaterials>();
                destroyer.IsRoot = false;
            }
            ParticleSystem[] particleList = GetComponentsInChildren<ParticleSystem>();
            foreach(ParticleSystem r in particleList){
                var destroyer = r.gameObject.AddComponent<AutoDestroyMaterials>();
                destroyer.IsRoot = false;
            }
        }
    }
    void OnDestroy(){
        var re = GetComponent<Renderer>();
        if(re != null && re.materials != null){
            foreach(var mat in re.materials){
                DestroyImmediate(mat);
            }
        }
    }
}
