/*
 * On Start, replaces this object's Image sprite with the serialized entry picked by
 * TextResource.IndexMode.
 */
using UnityEngine;
using UnityEngine.UI;

namespace CoreSystem.Expander
{
    [AddComponentMenu("Core/Expander/ImageExpander"), DisallowMultipleComponent]
    public class ImageExpander : MonoBehaviour
    {
        [SerializeField]
        Sprite[] _Image;

        private void Start() {
            // With fewer than three sprites, or no Image component, the sprite stays unchanged.
            if (_Image.Length >= 3)
            {
                Image image = GetComponent<Image>();
                if (image){
                    image.sprite = _Image[ TextResource.IndexMode ];
                }
            }
        }
    }
}
