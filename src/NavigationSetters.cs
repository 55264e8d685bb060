/*
 * Links Unity UI Selectable components through their explicit navigation targets, as a line, as a
 * grid, or as edges pointing at an outside control. The GameObject overloads convert to Selectable
 * arrays and forward to the Selectable overloads, which write the links. Grid methods cut a flat
 * array into rows of a given width. They link each row with HorizontalSetter and then each column
 * with VerticalSetter. SideSetter and SideSetterSelectable then hook edge items to another
 * control. The conversion helpers turn component lists into GameObject or component arrays for
 * these calls.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using System.Collections.Generic;

public class NavigationSetters
{
    /// <summary>
    /// Positions stay one-to-one with the input, with null where a GameObject has no Selectable, so
    /// grid indexes stay valid. An empty input yields null, which is why callers return early on
    /// length zero.
    /// </summary>
    private static Selectable[] ToSelectable(GameObject[] sel)
    {
        if (sel.Length == 0) return null;

        Selectable[] obj = new Selectable[sel.Length];
        for (int i = 0; i < sel.Length; i++) obj[i] = sel[i].GetComponent<Selectable>();
        return obj;
    }

    //対象オブジェクト自身の移動先を初期化
    public static void ResetNavigation(GameObject obj)
    {
        ResetNavigation(obj.GetComponent<Selectable>());
    }
    public static void ResetNavigation(Selectable obj)
    {
        if (obj != null)
        {
            // Navigation is a struct, so it is copied, edited and assigned back; edits to the copy
            // have no effect without the assignment.
            var tmpNav = obj.navigation;
            tmpNav.selectOnUp = null;
            tmpNav.selectOnDown = null;
            tmpNav.selectOnLeft = null;
            tmpNav.selectOnRight = null;
            obj.navigation = tmpNav;
        }
    }

    //縦一列設定
    public static void VerticalSetter(List<GameObject> sel)
    {
        VerticalSetter(sel.ToArray());
    }

    public static void VerticalSetter(GameObject[] sel)
    {
        if (sel.Length == 0) return;
        // Without explicit ends the chain wraps: up from the first item goes to the last item, and
        // down from the last goes to the first.
        VerticalSetter(sel, sel[sel.Length - 1], sel[0]);
    }

    public static void VerticalSetter(GameObject[] sel, GameObject up, GameObject down)
    {
        if (sel.Length == 0) return;

        // A null end target stays null, which leaves the chain open at that end.
        VerticalSetter(ToSelectable(sel), (up == null) ? null : up.GetComponent<Selectable>(), (down == null) ? null : down.GetComponent<Selectable>());
    }

    static public void VerticalSetter(Selectable[] sel, Selectable up, Selectable down)
    {
        if (sel.Length == 0) return;

        int lastIndex = sel.Length - 1;

        if (sel.Length > 1) {
            for (int i = 0; i < sel.Length; ++i){
                // Neighbour links use i - 1 and i + 1 directly, so an item next to a skipped null
                // or inactive one still points at it.
                if (sel[i] == null || sel[i].gameObject.activeSelf == false) continue;

                Navigation tmp = sel[i].navigation;

                // The first and last items take the outside targets; in a three-item list the
                // middle item links to both neighbours.
                if (i == 0){
                    tmp.selectOnUp = up;
                    tmp.selectOnDown = sel[i + 1];
                }
                else if (i == lastIndex){
                    tmp.selectOnUp = sel[i - 1];
                    tmp.selectOnDown = down;
                }
                else{
                    tmp.selectOnUp = sel[i - 1];
                    tmp.selectOnDown = sel[i + 1];
                }
                sel[i].navigation = tmp;
            }
        }
        else {
            // A single item links straight to both outside targets.
            Navigation tmpu = sel[0].navigation;
            tmpu.selectOnUp = up;
            tmpu.selectOnDown = down;
            sel[0].navigation = tmpu;
        }
    }

    public static void HorizontalSetter(List<GameObject> sel)
    {
        HorizontalSetter(sel.ToArray());
    }

    public static void HorizontalSetter(GameObject[] sel)
    {
        if (sel.Length == 0) return;
        // This wraps the same way as the vertical version: left of the first item goes to the
        // last, and right of the last goes to the first.
        HorizontalSetter(sel, sel[sel.Length - 1], sel[0]);
    }

    public static void HorizontalSetter(GameObject[] sel, GameObject up, GameObject down)
    {
        if (sel.Length == 0) return;

        HorizontalSetter(ToSelectable(sel), (up == null) ? null : up.GetComponent<Selectable>(), (down == null) ? null : down.GetComponent<Selectable>());
    }

    static public void HorizontalSetter(Selectable[] sel, Selectable up, Selectable down)
    {
        if (sel.Length == 0) return;
        if (sel.Length > 1) {
            for (int i = 0; i < sel.Length; ++i){
                if (sel[i] == null || sel[i].gameObject.activeSelf == false) continue;

                Navigation tmp = sel[i].navigation;

                if (i == 0){
                    // Here the parameters named up and down serve as the left and right end
                    // targets.
                    tmp.selectOnLeft = up;
                    tmp.selectOnRight = sel[i + 1];
                }
                else if (i == sel.Length - 1){
                    tmp.selectOnLeft = sel[i - 1];
                    tmp.selectOnRight = down;
                }
                else{
                    tmp.selectOnLeft = sel[i - 1];
                    tmp.selectOnRight = sel[i + 1];
                }
                sel[i].navigation = tmp;
            }
        }
        else {
            Navigation tmpu = sel[0].navigation;
            tmpu.selectOnLeft = up;
            tmpu.selectOnRight = down;
            sel[0].navigation = tmpu;
        }
    }

    static public void Setter(GameObject[] sel, int xx)
    {
        Setter(sel, xx, false);
    }
    static public void Setter(GameObject[] sel, int xx, bool ac)
    {
        // One list is reused for every row and column and is cleared before each fill.
        List<Selectable> tmpsel = new List<Selectable>();

        // Rows are rounded up so a partial last row is linked too: 7 items with 3 per row give 3
        // rows. A zero row width throws here.
        var egend = (sel.Length + xx - 1) / xx;

        for (int w = 0; w < egend; w++)
        {
            tmpsel.Clear();

            for (int n = 0; n < xx; n++)
            {
                int x = (w * xx) + n;
                // Filtered items are dropped rather than kept as gaps, so the next included item
                // becomes the direct neighbour. When ac is true, inactive objects are included.
                if (x < sel.Length && sel[x] != null && (sel[x].activeSelf || ac))
                {
                    tmpsel.Add(sel[x].GetComponent<Selectable>());
                }
            }

            // Null ends leave each row open, so rows do not wrap into one another and the outer
            // left and right links are cleared.
            HorizontalSetter(tmpsel.ToArray(), null, null);
        }

        for (int w = 0; w < xx; w++)
        {
            tmpsel.Clear();

            for (int n = 0; n < egend; n++)
            {
                // Column w takes indexes w, w + xx, w + 2xx and so on. With 7 items and width 3,
                // column 0 is 0, 3, 6, and column 2 is only 2 and 5.
                int x = (n * xx) + w;
                if (x < sel.Length && sel[x] != null && (sel[x].activeSelf || ac))
                {
                    tmpsel.Add(sel[x].GetComponent<Selectable>());
                }
            }

            // Columns are linked after rows, and each call writes only up and down, so the row
            // links survive.
            VerticalSetter(tmpsel.ToArray(), null, null);
        }
    }

    static public void SetterSelectable(Selectable[] sel, int xx)
    {
        List<Selectable> tmpsel = new List<Selectable>();

        // Rows are rounded up as in Setter; null entries are dropped, but inactive ones are kept
        // here.
        var egend = (sel.Length + xx - 1) / xx;

        for (int w = 0; w < egend; w++)
        {
            tmpsel.Clear();

            for (int n = 0; n < xx; n++)
            {
                int x = (w * xx) + n;
                if (x < sel.Length && sel[x] != null)
                {
                    tmpsel.Add(sel[x]);
                }
            }

            HorizontalSetter(tmpsel.ToArray(), null, null);
        }

        for (int w = 0; w < xx; w++)
        {
            tmpsel.Clear();

            for (int n = 0; n < egend; n++)
            {
                int x = (n * xx) + w;
                if (x < sel.Length && sel[x] != null)
                {
                    tmpsel.Add(sel[x]);
                }
            }

            VerticalSetter(tmpsel.ToArray(), null, null);
        }
    }

    static public void SideSetter<T>(T[] obj, GameObject target, PositionSide sp, int xx) where T : MonoBehaviour
    {
        // The generic overloads reduce components to their GameObjects and forward to the
        // GameObject array version.
        SideSetter(GetConvertList<T>(obj), target, sp, xx);
    }

    static public void SideSetter<T>(List<T> obj, GameObject target, PositionSide sp, int xx) where T : MonoBehaviour
    {
        SideSetter(GetConvertList<T>(obj), target, sp, xx);
    }
    static public void SideSetter(List<GameObject> obj, GameObject target, PositionSide sp, int xx)
    {
        SideSetter(obj.ToArray(), target, sp, xx);
    }

    static public void SideSetter(GameObject[] obj, GameObject target, PositionSide sp, int xx)
    {
        if (obj.Length == 0) return;
        var s = ToSelectable(obj);
        // Edge items without a Selectable come through as null from ToSelectable and are left
        // alone by SideSelectableSetter.
        var d = target.GetComponent<Selectable>();

        // The row count is rounded up: 7 items with width 3 give 2 + 1 = 3 rows.
        var fieldY = s.Length / xx;
        fieldY += (s.Length % xx != 0) ? 1 : 0;

        switch (sp)
        {
            case PositionSide.Up:
                // Only the named direction on each edge item is overwritten; Up links every item
                // of the first row to the target.
                for (int x = 0; x < xx; x++)
                {
                    var altd = x;
                    if (altd < s.Length)
                    {
                        SideSelectableSetter(s[altd], d, sp);
                    }
                }
                break;
            case PositionSide.Down:
                for (int x = 0; x < xx; x++)
                {
                    // The last row starts at (rows - 1) * width. With 7 items and width 3 that is
                    // index 6; indexes 7 and 8 are out of range and skipped, so columns 1 and 2
                    // get no link to the target.
                    var altd = ((fieldY - 1) * xx) + x;
                    if (altd < s.Length)
                    {
                        SideSelectableSetter(s[altd], d, sp);
                    }
                }
                break;
            case PositionSide.Left:
                for (int y = 0; y < fieldY; y++)
                {
                    // The left column is the first item of each row: 0, 3, 6 for width 3.
                    var altd = y * xx;
                    if (altd < s.Length)
                    {
                        SideSelectableSetter(s[altd], d, sp);
                    }
                }
                break;
            case PositionSide.Right:
                for (int y = 0; y < fieldY; y++)
                {
                    // The right column is index width - 1 of each row. With 7 items and width 3
                    // that is 2 and 5, and 8 is skipped.
                    var altd = (y * xx) + (xx - 1);
                    if (altd < s.Length)
                    {
                        SideSelectableSetter(s[altd], d, sp);
                    }
                }
                break;
        }
    }

    static Selectable GetMatrixPosition(Selectable[] obj, int xx, int x, int y)
    {
        // This is a row-major lookup: width 3, x 1, y 2 gives index 7.
        return obj[(xx * y) + x];
    }

    static Selectable[] GetMatrixPositionW(Selectable[] obj, int xx, int n)
    {
        // Row n is copied, so the array must hold at least (n + 1) * xx items.
        Selectable[] tmpobj = new Selectable[xx];
        for (int x = 0; x < xx; x++)
        {
            tmpobj[x] = obj[(xx * n) + x];
        }

        return tmpobj;
    }

    static Selectable[] GetMatrixPositionH(Selectable[] obj, int xx, int n)
    {
        // The row count is rounded down, so a partial last row is not part of the column.
        int _y = obj.Length / xx;
        Selectable[] tmpobj = new Selectable[_y];

        for (int y = 0; y < _y; y++)
        {
            tmpobj[y] = obj[(xx * y) + n];
        }

        return tmpobj;
    }

    /// <summary>
    /// Scans the side setter.
    /// </summary>
    /// <returns>The side setter.</returns>
    /// <param name="obj">Object.</param>
    /// <param name="dest">無い部分</param>
    static Selectable[] ScanSideSetterSetter(Selectable[] obj, Selectable[] dest)
    {
        for (int w = 0; w < obj.Length; w++)
        {
            // Only empty slots are filled, so the first row or column scanned wins. obj is changed
            // in place and also returned.
            if (obj[w] == null && dest[w] != null)
            {
                obj[w] = dest[w];
            }
        }
        return obj;
    }

    static Selectable[] ScanSideSetter(Selectable[] obj, PositionSide sp, int xx)
    {
        // Rows are rounded down, so only whole rows are scanned.
        var sumy = obj.Length / xx;
        switch (sp)
        {
            case PositionSide.Up:
                {
                    Selectable[] retobj = new Selectable[xx];
                    // Scanning rows top to bottom keeps the first non-null entry of each column,
                    // which is the topmost present item; Down scans bottom to top for the lowest.
                    for (int n = 0; n < sumy; n++)
                    {
                        retobj = ScanSideSetterSetter(retobj, GetMatrixPositionW(obj, xx, n));
                    }
                    return retobj;
                }
            case PositionSide.Down:
                {
                    Selectable[] retobj = new Selectable[xx];
                    for (int n = sumy - 1; n >= 0; n--)
                    {
                        retobj = ScanSideSetterSetter(retobj, GetMatrixPositionW(obj, xx, n));
                    }
                    return retobj;
                }
            case PositionSide.Left:
                {
                    Selectable[] retobj = new Selectable[sumy];
                    // Left and Right do the same for each row across the columns, scanning from
                    // the left or from the right.
                    for (int n = 0; n < xx; n++)
                    {
                        retobj = ScanSideSetterSetter(retobj, GetMatrixPositionH(obj, xx, n));
                    }
                    return retobj;
                }
            case PositionSide.Right:
                {
                    Selectable[] retobj = new Selectable[sumy];
                    for (int n = xx - 1; n >= 0; n--)
                    {
                        retobj = ScanSideSetterSetter(retobj, GetMatrixPositionH(obj, xx, n));
                    }
                    return retobj;
                }
            default:
                // Any other side value gives null.
                return null;
        }
    }

    static public void SideSetterSelectable(Selectable[] obj, Selectable target, PositionSide sp, int xx)
    {
        SideSetterSelectable(obj, target, sp, xx, false);
    }

    static public void SideSetterSelectable(Selectable[] obj, Selectable target, PositionSide sp, int xx, bool b)
    {
        switch (sp)
        {
            case PositionSide.Up:
                foreach (var re in obj)
                {
                    if (re != null)
                    {
                        // Existing links are kept unless b is true; only empty directions receive
                        // the target.
                        if (re.navigation.selectOnUp == null || b)
                        {
                            SideSelectableSetter(re, target, sp);
                        }
                    }
                }
                break;
            case PositionSide.Down:
                foreach (var re in obj)
                {
                    if (re != null)
                    {
                        if (re.navigation.selectOnDown == null || b)
                        {
                            SideSelectableSetter(re, target, sp);
                        }
                    }
                }
                break;
            case PositionSide.Left:
                foreach (var re in obj)
                {
                    if (re != null)
                    {
                        if (re.navigation.selectOnLeft == null || b)
                        {
                            SideSelectableSetter(re, target, sp);
                        }
                    }
                }
                break;
            case PositionSide.Right:
                foreach (var re in obj)
                {
                    if (re != null)
                    {
                        if (re.navigation.selectOnRight == null || b)
                        {
                            SideSelectableSetter(re, target, sp);
                        }
                    }
                }
                break;
        }
    }

    static public void SideSetterSelectable(Selectable[] obj, Navigation target)
    {
        SideSetterSelectable(obj, target, false);
    }

    static public void SideSetterSelectable(Selectable[] obj, Navigation target, bool b)
    {
        foreach (var re in obj)
        {
            if (re != null)
            {
                // Each direction is copied from the matching field of target, in four separate
                // passes. With b false, only directions that are currently empty are filled, and a
                // null field in target leaves the direction empty.
                if (re.navigation.selectOnUp == null || b)
                {
                    SideSelectableSetter(re, target.selectOnUp, PositionSide.Up);
                }
            }
        }

        foreach (var re in obj)
        {
            if (re != null)
            {
                if (re.navigation.selectOnDown == null || b)
                {
                    SideSelectableSetter(re, target.selectOnDown, PositionSide.Down);
                }
            }
        }

        foreach (var re in obj)
        {
            if (re != null)
            {
                if (re.navigation.selectOnLeft == null || b)
                {
                    SideSelectableSetter(re, target.selectOnLeft, PositionSide.Left);
                }
            }
        }

        foreach (var re in obj)
        {
            if (re != null)
            {
                if (re.navigation.selectOnRight == null || b)
                {
                    SideSelectableSetter(re, target.selectOnRight, PositionSide.Right);
                }
            }
        }
    }

    static public void SideSelectableSetter(GameObject obj, GameObject target, PositionSide sp)
    {
        // A missing Selectable on obj makes the call do nothing, while a missing one on target
        // clears that direction.
        SideSelectableSetter(obj.GetComponent<Selectable>(), target.GetComponent<Selectable>(), sp);
    }
    static void SideSelectableSetter(Selectable obj, Selectable target, PositionSide sp)
    {
        if (obj != null)
        {
            // Only one direction is written; the other three stay as they were.
            Navigation tmpu = obj.navigation;
            switch (sp)
            {
                case PositionSide.Up:
                    tmpu.selectOnUp = target;
                    break;
                case PositionSide.Down:
                    tmpu.selectOnDown = target;
                    break;
                case PositionSide.Left:
                    tmpu.selectOnLeft = target;
                    break;
                case PositionSide.Right:
                    tmpu.selectOnRight = target;
                    break;
            }
            obj.navigation = tmpu;
        }
    }

    //Tの型のリストをGameObjectのリストにコンバートする
    public static List<GameObject> GetConvertList<T>(List<T> obj) where T : MonoBehaviour
    {
        return GetConvertList<T>(obj.ToArray());
    }

    //Tの型の配列をGameObjectの配列にコンバートする
    public static List<GameObject> GetConvertList<T>(T[] obj) where T : MonoBehaviour
    {
        List<GameObject> retobj = new List<GameObject>();
        for (int n = 0; n < obj.Length; n++)
        {
            // Every element must be non-null, since its gameObject is read.
            retobj.Add(obj[n].gameObject);
        }
        return retobj;
    }

    //GameObjectの配列をSelectableにコンバートする
    public static Selectable[] ConvertList(GameObject[] obj)
    {
        // Objects without a Selectable are dropped, so positions can shift; ToSelectable keeps
        // them as null instead.
        List<Selectable> retsl = new List<Selectable>();
        foreach (GameObject n in obj)
        {
            var nn = n.GetComponent<Selectable>();
            if (nn != null) retsl.Add(nn);
        }
        return retsl.ToArray();
    }

    public static T1[] ConvertList<T1, T2>(List<T2> obj) where T2 : MonoBehaviour
    {
        List<T1> retsl = new List<T1>();
        foreach (T2 n in obj)
        {
            T1 nn = n.GetComponent<T1>();
            if (nn != null)
            {
                retsl.Add(nn);
            }
        }
        return retsl.ToArray();
    }

    public static T1[] ConvertList<T1, T2>(List<T2> obj ,Func<bool> ac) where T2 : MonoBehaviour
    {
        List<T1> retsl = new List<T1>();
        foreach (T2 n in obj)
        {
            T1 nn = n.GetComponent<T1>();
            if (nn != null)
            {

                // ac takes no arguments and is called once for each found component. When it
                // returns false, default(T1) is stored as a gap that keeps the position, whereas
                // items with no component are dropped entirely.
                if (ac())
                {
                    retsl.Add(nn);
                }
                else
                {
                    retsl.Add(default(T1));
                }
            }
        }
        return retsl.ToArray();
    }

    //GameObjectの配列をSelectableにコンバートする
    public static Selectable[] ConvertArray(GameObject[] obj)
    {
        // This behaves the same as ConvertList(GameObject[]).
        List<Selectable> retsl = new List<Selectable>();
        foreach (GameObject n in obj)
        {
            var nn = n.GetComponent<Selectable>();
            if (nn != null) retsl.Add(nn);
        }
        return retsl.ToArray();
    }

    //Tの型の配列をSselectableにコンバートする
    public static Selectable[] ConvertArray<T2>(T2[] obj) where T2 : MonoBehaviour
    {
        return ConvertArray<Selectable, T2>(obj);
    }

    //T2の型の配列をT1の配列にコンバートする
    public static T1[] ConvertArray<T1, T2>(T2[] obj) where T2 : MonoBehaviour
    {
        List<T1> retsl = new List<T1>();
        for(int n = 0; n < obj.Length; n++)
        {
            T1 nn = obj[n].GetComponent<T1>();
            if (nn != null)
            {
                retsl.Add(nn);
            }
        }
        return retsl.ToArray();
    }

    //Tの型の配列をSselectableにコンバートする
    public static Selectable[] ConvertArray<T2>(T2[] obj, Func<bool> ac) where T2 : MonoBehaviour
    {
        return ConvertArray<Selectable, T2>(obj,ac);
    }

    //T2の型の配列をT1の配列にコンバートする
    public static T1[] ConvertArray<T1, T2>(T2[] obj, Func<bool> ac) where T2 : MonoBehaviour
    {
        List<T1> retsl = new List<T1>();
        for (int n = 0; n < obj.Length; n++)
        {
            T1 nn = obj[n].GetComponent<T1>();
            if (nn != null)
            {
                // As in the list version, a false result keeps a default placeholder at that
                // position.
                if (ac())
                {
                    retsl.Add(nn);
                }
                else
                {
                    retsl.Add(default(T1));
                }
            }
        }
        return retsl.ToArray();
    }
}
