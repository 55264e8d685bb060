/*
 * Slides this RectTransform right by one unit per frame, jumping back to x 0 on reaching 31.
 */
using UnityEngine;
using UnityEngine.UI;

public class SimpleMoveSlider : MonoBehaviour
{
    void Start()
    {

    }

    void Update()
    {
        Vector2 vec = transform.GetComponent<RectTransform>().anchoredPosition;
        vec.x++;
        if (31 <= vec.x)
        {
            vec.x = 0;
        }
        transform.GetComponent<RectTransform>().anchoredPosition = vec;
    }
}
