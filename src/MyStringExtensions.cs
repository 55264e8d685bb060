/*
 * String helpers that test and count substrings by deleting them with Replace and measuring how
 * much shorter the string gets. NTCheckStr and NTGetStrListIndex remove the list entries from one
 * working copy in list order. Because of that, an earlier entry's removal changes what later
 * entries can match. NTCompareStr and the params overload of NTCountStr build on the
 * single-substring NTCountStr.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 文字列拡張
/// </summary>
public static class MyStringExtensions
{
    /// <summary>
    /// 文字列内のすべてのリスト文字列を空にして０文字かチェックする
    /// </summary>
    /// <param name="st"></param>
    /// <param name="lst"></param>
    /// <returns></returns>
    public static string NTCheckStr(this string st, List<string> lst)
    {
        // Multiple removals are allowed by default.
        return NTCheckStr(st,lst,true);
    }
    /// <summary>
    /// 文字列内のすべてのリスト文字列を空にして０文字かチェックする
    /// </summary>
    /// <param name="st"></param>
    /// <param name="lst"></param>
    /// <returns></returns>
    public static string NTCheckStr(this string st, List<string> lst,bool multiFlg)
    {
        string src = st;
        int checkCount = 0;//排除回数
        if (!string.IsNullOrEmpty(st))
        {
            // Each Replace is a single left-to-right pass, so removal can leave new matches
            // behind: "aabb" with "ab" leaves "ab", and the check then fails.
            foreach(string n in lst)
            {
                int starLength = src.Length;
                src = src.Replace(n, string.Empty);

                if (src.Length < starLength)//移行前が文字が減っていたら数える
                {
                    // Characters removed divided by the entry length gives the number of
                    // occurrences: removing "xy" from "xyxy" drops 4 characters, and 4 / 2 = 2.
                    checkCount += (starLength - src.Length) / n.Length;
                }
                if(src.Length == 0)
                {
                    break;
                }
            }

            //全く文字列が消えない場合か引数が0文字
            //指定されたリストの文字列が引数に対して少なくとも一つづつ含まれていない場合 || 余剰な文字列がある場合
            // もしくは　multiFlgがfalse かつ 排除回数が2回以上の場合
            if (checkCount == 0 ||  src.Length> 0 || !multiFlg && checkCount > 1)
            {
                // The original string is returned only when the entries consumed all of it. For
                // example, "abab" with ["ab"] counts 2, so it is returned when multiFlg is true
                // and becomes empty when it is false.
                st = string.Empty;
            }
        }
        else
        {
            st = string.Empty;
        }
        return st;
    }

    public static bool NTCompareStr(this string st, params string[] args)
    {
        bool ret = false;
        foreach(var s in args)
        {
            // Any argument that is found makes the result true; null or empty arguments count as
            // zero.
            if(NTCountStr(st, s) > 0)
            {
                ret = true;
                break;
            }
        }
        return ret;
    }

    public static int NTCountStr(this string st, string cst)
    {
        int n = 0;
        if (st!=null && st != string.Empty && cst!=null && cst != string.Empty)
        {
            // This counts removed characters, not occurrences: "aaaa" with "aa" returns 4. Callers
            // that only test for > 0 are unaffected.
            n = st.Length - st.Replace(cst, string.Empty).Length;
        }
        return n;
    }

    public static int NTCountStr(this string st, params string[] args)
    {
        int n = 0;
        if(!string.IsNullOrEmpty(st))
        {
            foreach(string cst in args)
            {
                n += NTCountStr(st, cst);
            }
        }
        return n;
    }


    /// <summary>
    /// 文字列内のすべてのリスト文字列を空にして何文字取り除かれたかをリストである位置に返す
    /// </summary>
    /// <param name="st"></param>
    /// <param name="lst"></param>
    /// <returns></returns>
    public static List<int> NTGetStrListIndex(this string st, List<string> lst)
    {
        string src = st;
        List<int> tmplist = new List<int>(); //初期化
        // The result has one slot per list entry, zero by default, so its indexes match lst even
        // when st is null or empty.
        for (int n = 0;n < lst.Count; n++)
        {
            tmplist.Add(0);
        }

        if (st != null && st != string.Empty)
        {
            for(int n = 0;n < lst.Count; n++)
            {
                // Once earlier entries have emptied the working copy, the remaining slots keep
                // zero.
                if (src.Length > 0)
                {
                    int starLength = src.Length;
                    src = src.Replace(lst[n], string.Empty);
                    if (src.Length < starLength) //移行前が文字が減っていたら数える
                    {
                        tmplist[n] = (starLength - src.Length) / lst[n].Length;
                    }
                }
            }            
        }
        else
        {
            st = string.Empty;
        }
        return tmplist;
    }

    public static bool NTSearchStrList(this string st, List<string> lst)
    {
        bool ret = false;
        if (!string.IsNullOrEmpty(st)){
            // This is an exact whole-string match against the entries, not a substring search.
            if (lst.Find(a => a == st) != null)
            {
                ret = true;
            }
        }
        return ret;
    }
}
