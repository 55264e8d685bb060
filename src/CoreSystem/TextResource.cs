/*
 * Loads tab-separated text tables and serves localized strings from a static cache keyed by table
 * name, then row token, then column header. Initialize loads each TextAsset under
 * Resources/TextCsv once and sets the display mode. Get and GetList read the column for that mode
 * and fall back to "jp". The mode helpers turn the same mode into column lists, suffixes or
 * numeric indexes. Anything reading or adding to _data needs Initialize first, since only
 * Initialize creates the cache.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

namespace CoreSystem
{
    public class TextResource
    {
        public class TextData : Dictionary<string, string>
        {
        }
        public class TokenData : Dictionary<string, TextData>
        {
        }

        //データホルダー
        static Dictionary<string, TokenData> _data;

        //ロードの完了判定
        public static bool isLoaded;

        //表示モード
        static string _mode = "jp";
        public static string mode
        {
            get{ return _mode; }
        }
        /// <summary>
        /// Column names to check for the current mode: its own first, then the combined ones
        /// containing it. An unrecognised mode yields just itself.
        /// </summary>
        public static string[] modeex
        {
            get
            {
                switch (_mode)
                {
                    case "jp":
                        return new string[]{"jp", "jpuscn", "jpus", "jpcn"};
                    case "us":
                        return new string[]{"us", "jpuscn", "jpus", "uscn"};
                    case "cn":
                        return new string[]{"cn", "jpuscn", "jpcn", "uscn"};
                }
                return new string[]{ _mode };
            }
        }

        /// <summary>
        /// us maps to 1, cn to 2, and jp or any other mode to 0.
        /// </summary>
        public static int IndexMode
        {
            get
			{
				switch (_mode)
				{
					case "us":return 1;
					case "cn":return 2;
				}
				return 0;
			}
        }

        /// <summary>
        /// Suffix for mode-specific names: nothing for jp and "_us" for us.
        /// </summary>
        public static string GetTokenWoJP ()
        {
            if (_mode == "jp")
                return string.Empty;
            else
                return "_" + _mode;
        }

        /// <summary>
        /// Mode index scaled by a stride plus an offset: mode cn with n 1 and s 3 gives 3 × 2 + 1 =
        /// 7.
        /// </summary>
        public static int iMode ( int n = 0, int s = 1 )
        {
            int iindex = 0;
            switch (_mode)
            {
                case "us": iindex = 1; break;
                case "cn": iindex = 2; break;
                default : iindex = 0;  break;
            }
            return s * iindex + n;
        }


        //モードに合わせて表示言語を変更
        public static void Initialize(string md)
        {
            // Runs once; later calls change neither the data nor the mode, so switching language
            // afterwards needs SetMode.
            if (!isLoaded)
            {
                _data = new Dictionary<string, TokenData>();
                
                SetMode(md);

                Object[] assetss = Resources.LoadAll("TextCsv", typeof(TextAsset));
                foreach (TextAsset ta in assetss)
                {
                    LoadResource(ta);
                }

                isLoaded = true;
            }
        }

        public static void SetMode(string md)
        {
            _mode = md;
        }

        /// <summary>
        /// A substring test, not equality: mode "jpus" matches both "jp" and "us".
        /// </summary>
        public static bool IsMode(string md)
        {
            return(_mode.IndexOf(md) == -1) ? false : true;
        }

        //読み込み完了まで待つ
        public static IEnumerator SetTextSync()
        {
            // Coroutine that yields each frame until Initialize has finished.
            while (!isLoaded)
            {
                yield return 0;
            }
        }

        /// <summary>
        /// Parses a table from Resources/TextCsv into the caller's dictionary. Lines starting with
        /// # are skipped. The first other line is the header, and its columns after the first name
        /// the languages. Each later line maps its first field to a row, so a header of key, jp, us
        /// and a row of title, A, B (tab-separated) give dats[fn]["title"] = {jp: A, us: B}. A row
        /// with fewer fields than the header throws, as do repeated tokens or header names through
        /// Add.
        /// </summary>
        public static void LoadResourceCsv(Dictionary<string, TokenData >dats, string fn)
        {
            if (dats.ContainsKey(fn))
            {
                return;
            }

            TokenData td = new TokenData();

            System.IO.StringReader sr = new System.IO.StringReader(Resources.Load<TextAsset>("TextCsv/" + fn).text);
            List<string> ss = null;

            while (sr.Peek() != -1)
            {
                string line = sr.ReadLine();
                if (line.IndexOf("#") == 0)
                    continue;

                string[] val = line.Split('\t');

                if (ss == null)
                {
                    ss = new List<string>();
                    for (int i = 1; i < val.Length; i++)
                    {
                        ss.Add(val[i]);
                    }
                }
                else
                {
                    TextData sd = new TextData();
                    for (int i = 0; i < ss.Count; i++)
                    {
                        sd.Add(ss[i], val[i+1]);
                    }
                    td.Add(val[0], sd);
                }
            }

            dats.Add(fn, td);
        }

            //キャッシュに登録する
        public static void LoadResource(string fn)
        {
            // Same format as LoadResourceCsv, read from the Resources path fn and cached in _data
            // under fn; a name already cached returns at once.
            if (_data.ContainsKey(fn))
            {
                return;
            }

            TokenData td = new TokenData();

            System.IO.StringReader sr = new System.IO.StringReader(Resources.Load<TextAsset>(fn).text);
            List<string> ss = null;

            while (sr.Peek() != -1)
            {
                string line = sr.ReadLine();
                if (line.IndexOf("#") == 0)
                    continue;

                string[] val = line.Split('\t');

                if (ss == null)
                {
                    ss = new List<string>();
                    for (int i = 1; i < val.Length; i++)
                    {
                        ss.Add(val[i]);
                    }
                }
                else
                {
                    TextData sd = new TextData();
                    for (int i = 0; i < ss.Count; i++)
                    {
                        sd.Add(ss[i], val[i+1]);
                    }
                    td.Add(val[0], sd);
                }
            }

            _data.Add(fn, td);
        }

        //キャッシュに登録する
        public static void LoadResource(TextAsset csv)
        {
            // Keyed by the asset name; unlike the string overload, a repeated token keeps its
            // first row instead of throwing.
            if (_data.ContainsKey(csv.name))
            {
                return;
            }

            TokenData td = new TokenData();

            int ic = 0;

            System.IO.StringReader sr = new System.IO.StringReader(csv.text);
            List<string> ss = null;

            while (sr.Peek() != -1)
            {
                string line = sr.ReadLine();
                if (line.IndexOf("#") == 0)
                    continue;

                string[] val = line.Split('\t');

                if (ss == null)
                {
                    ss = new List<string>();
                    for (int i = 1; i < val.Length; i++)
                    {
                        ss.Add(val[i]);
                    }
                }
                else
                {
                    TextData sd = new TextData();
                    for (int i = 0; i < ss.Count; i++)
                    {
                        sd.Add(ss[i], val[i+1]);
                    }
                    if (!td.ContainsKey(val[0]))
                    {
                        td.Add(val[0], sd);
                    }
                }
                ic++;
            }

            _data.Add(csv.name, td);
        }

        /// <summary>
        /// Returns "!!!" when fn is empty or the table is not loaded, "!" + fn + "!" when the token
        /// is missing, and "***" when the cell is empty. Otherwise it returns the current mode's
        /// text, or the jp text when the table has no column for the mode. sp turns each ";" into a
        /// line break, so "a;b" becomes two lines.
        /// </summary>
        public static string Get(string fn, string tk, bool sp = false)
        {
            string strv = "!!!";
            if (!string.IsNullOrEmpty(fn))
            {
                if ( _data != null && _data.ContainsKey(fn))
                {
                    strv = "!" + fn + "!";
                    if (_data[fn].ContainsKey(tk))
                    {
                        strv = "!" + tk + "!";
                        string m = "jp";
                        if (_data[fn][tk].ContainsKey(_mode))
                        {
                            m = _mode;
                        }
                        strv = _data[fn][tk][m]; 
                        if (string.IsNullOrEmpty(strv)){
                            strv = "***";
                        }
                        if (sp && !string.IsNullOrEmpty(strv))
                        {
                            strv = strv.Replace(";", "\n");
                        }
                    }
                }
            }
            return strv;
        }

        /// <summary>
        /// Same lookup, with the language taken from lng instead of the current mode.
        /// </summary>
        public static string Get(string lng , string fn, string tk, bool sp = false)
        {
            string strv = "!!!";
            if (!string.IsNullOrEmpty(fn))
            {
                if (_data != null && _data.ContainsKey(fn))
                {
                    strv = "!" + fn + "!";
                    if (_data[fn].ContainsKey(tk))
                    {
                        strv = "!" + tk + "!";
                        string m = "jp";
                        if (_data[fn][tk].ContainsKey(lng))
                        {
                            m = lng;
                        }
                        strv = _data[fn][tk][m];
                        if (string.IsNullOrEmpty(strv))
                        {
                            strv = "***";
                        }
                        if (sp && !string.IsNullOrEmpty(strv))
                        {
                            strv = strv.Replace(";", "\n");
                        }
                    }
                }
            }
            return strv;
        }

        /// <summary>
        /// Same lookup over a caller-supplied set of tables.
        /// </summary>
        public static string GetCsv(Dictionary<string, TokenData> dats, string lng, string fn, string tk, bool sp = false)
        {
            string strv = "!!!";
            if (!string.IsNullOrEmpty(fn))
            {
                if (dats != null && dats.ContainsKey(fn))
                {
                    strv = "!" + fn + "!";
                    if (dats[fn].ContainsKey(tk))
                    {
                        strv = "!" + tk + "!";
                        string m = "jp";
                        if (dats[fn][tk].ContainsKey(lng))
                        {
                            m = lng;
                        }
                        strv = dats[fn][tk][m];
                        if (string.IsNullOrEmpty(strv))
                        {
                            strv = "***";
                        }
                        if (sp && !string.IsNullOrEmpty(strv))
                        {
                            strv = strv.Replace(";", "\n");
                        }
                    }
                }
            }
            return strv;
        }

        public static string GetLoadCsv(string lng, string fn, string tk , bool sp = false)
        {
            // Builds a fresh dictionary on each call, so the file is parsed again for every lookup
            // and nothing is cached.
            Dictionary<string, TokenData> datx = new Dictionary<string, TokenData>();
            LoadResourceCsv(datx, fn);
            return GetCsv(datx, lng, fn, tk, sp);
        }

        public static List<string> GetList(string fn, string tkn,  bool sp = false)
        {
            List<string> ls = new List<string>();

            if (_data != null && _data.ContainsKey(fn))
            {

                // Collects each row whose token contains tkn, in the dictionary's enumeration
                // order; empty cells are added as they are, without the "***" marker.
                foreach (string tk in _data[fn].Keys)
                {
                    if (tk.Contains(tkn))
                    {
                        string m = "jp";
                        if (_data[fn][tk].ContainsKey(_mode))
                        {
                            m = _mode;
                        }
                        string strv = _data[fn][tk][m];
                        if (sp && !string.IsNullOrEmpty(strv))
                        {
                            strv = strv.Replace(";", "\n");
                        }
                        ls.Add(strv);
                    }
                }
            }
            return ls;
        }

        public static void GetCheck(string fn , string md = "jp")
        {
            List<string> ls = new List<string>();
            if ( _data == null || !_data.ContainsKey(fn))
            {
                return;
            }

            foreach (string tk in _data[fn].Keys)
            {
            }
        }
    }
}
