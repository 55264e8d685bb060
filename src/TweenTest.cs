/*
 * On start, eases this object's world X to 6 over 100 seconds, decelerating exponentially.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class TweenTest : MonoBehaviour
{

    Tweener A;
    void Start()
    {
        A=transform.DOMoveX(6,100).SetEase(Ease.OutExpo);
    }

    void Update()
    {
        
    }
}
