/*
 * Gives every Selectable in target the same neighbour for one direction, so a group of controls
 * all return to a single chosen element when the cursor leaves them that way.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class SelectReseter : MonoBehaviour
{

    // 変更する対象
    [SerializeField]
    private List<Selectable> target;

    // 上からの復帰地点を設定する
    public void SetRetrunUp(Selectable s)
    {
        foreach(Selectable e in target)
        {
            // Navigation is a struct, so it is copied, changed and assigned back; without the
            // assignment the change would be lost.
            var nav = e.navigation;
            nav.selectOnUp = s;
            e.navigation = nav;
        }
    }

    // 下からの復帰地点を設定する
    public void SetRetrunDown(Selectable s)
    {
        foreach (Selectable e in target)
        {
            var nav = e.navigation;
            nav.selectOnDown = s;
            e.navigation = nav;
        }
    }

    // 左からの復帰地点を設定する
    public void SetRetrunLeft(Selectable s)
    {
        foreach (Selectable e in target)
        {
            var nav = e.navigation;
            nav.selectOnLeft = s;
            e.navigation = nav;
        }
    }

    // 右からの復帰地点を設定する
    public void SetRetrunRight(Selectable s)
    {
        foreach (Selectable e in target)
        {
            var nav = e.navigation;
            nav.selectOnRight = s;
            e.navigation = nav;
        }
    }
}
