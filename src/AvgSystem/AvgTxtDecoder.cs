/*
 * Turns text scene scripts into an avgViewControlRoot of cuts, and can print such a cut list back
 * out as script text. Loading starts in setPreDecodeTxt, which has setImportTxt read the script
 * recursively through IMPORT lines. setImportTxt rewrites shorthand directives such as GOTO, IF or
 * labels into small control cuts and collects SET and LINE…ENDLINE definitions; setPreDecodeTxt
 * then substitutes those definitions and pads every line to a 20-token array. execParsing walks
 * those arrays as a state machine: Cut opens a cut, command lines fill it and Cutend stores it,
 * with several values carried from cut to cut. setEcodeExec and execEcoding go the other way, and
 * convDecodeTxt is a separate text pass that rescales coordinates.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.RegularExpressions;
using System.Linq;
using System.Runtime.Serialization.Formatters.Binary;

using UnityEngine;
using UnityEngine.Events;
using DG.Tweening;
using TMPro;

namespace AvgSystem
{
    /// <summary>
    /// AVGスクリプト(テキスト表現で動作のシーン記述)クラス読込展開クラス
    /// </summary>
    public class AvgTxtDecoder
    {
        /// <summary>
        /// 展開データ
        /// </summary>
        public avgViewControlRoot cutdata;
        /// テキスト解析データ配列
        public List<string[]> parse;
        /// <summary>
        /// 内部用
        /// </summary>
        private int m_importCount;
        /// <summary>
        /// キャラクター深度.
        /// 表示が前面になるように該当の解像度へ補正値
        /// </summary>
        private float m_zero = 989.0920f;
        /// <summary>
        /// ログ出力
        /// </summary>
        public bool logOutEnable = true;

        /// <summary>
        /// コンストラクタ
        /// </summary>
        public AvgTxtDecoder()
        {
            parse = new List<string[]>();
            cutdata = new avgViewControlRoot();
        }
        /// <summary>
        /// 内部用ログ出力
        /// </summary>
        /// <param name="s">ログ文字</param>
        private void logOut(string s)
        {
            if(logOutEnable == false)return ;
        }
        /// <summary>
        /// avgファイル展開
        /// </summary>
        /// <param name="inFile">展開するファイル</param>
        /// <returns>展開データ</returns>
        public avgViewControlRoot getDecodeExec(string inFile)
        {
            // Fills a new root rather than the cutdata field. execParsing gets no starting cut, so
            // addCtrl stays null until the first Cut line with mode new, over, control or select
            // assigns one.
            avgViewControlRoot ret = new avgViewControlRoot(); ;

            // Preprocessing comes first because SET values, IMPORTed files and shorthand
            // directives must all become plain command lines before execParsing can read them.
            List<string[]> tmpData = setPreDecodeTxt(inFile);

            // execParsing stores only the file-name part of inFile in ret.fileName.
            execParsing(ret, tmpData, null, inFile);

            logOut("onSaveAsBytes(" + cutdata.cuts.Count.ToString() + ")=" + inFile);

            return ret;
        }

        /// ※EXPERIMENTAL※
        /// "(x,y,z)"をワールドスケール座標へ返還
        public Vector3 GetScaleScreen(Vector3 v)
        {
            // Measures how wide and high the camera's view is in world units at distance v.z, from
            // the bottom-left to the top-right viewport corner, and divides by v.x and v.y to get
            // world units per reference pixel. For example, if the view spans 19.2 by 10.8 units
            // at that depth, v = (1280, 720, z) yields (0.015, 0.015, 1). It reads Camera.main, so
            // it only works while a main camera exists.
            Vector3 p1 = Camera.main.ViewportToWorldPoint(new Vector3(0, 0 , v.z));
            Vector3 p2 = Camera.main.ViewportToWorldPoint(new Vector3(1, 1 , v.z));
            Vector3 r = new Vector3(
                (p2.x - p1.x) / v.x,
                (p2.y - p1.y) / v.y,
                1
            );
            return r;
        }
        /// "XxYxZ"を1280x720にあわせてスケールを補正したものを返す
        public string convDecodeTxtClac(string t, bool b)
        {
            // Expects three "x"-separated numbers. x and y are multiplied by 100 and z by 50, and
            // when b is true 1000 is also subtracted from z. For example, "1x2x3" gives
            // "100x200x-850" with b true and "100x200x150" with b false. float.Parse and
            // string.Format both use the current culture.
            string[] p = t.Split('x');
            Vector3 v = new Vector3(float.Parse(p[0]),float.Parse(p[1]),float.Parse(p[2]));
            v.x *= 100;
            v.y *= 100;
            if(b == true)
                v.z = v.z * 50 - 1000;
            else
                v.z = v.z * 50;
            return (string.Format("{0}x{1}x{2}",v.x,v.y,v.z));
        }
        /// 配列をスペース区切りで再構築
        public string convDecodeTxtAdd(string[] t)
        {
            // Joins the tokens with single spaces, trims the ends and prefixes one tab. For
            // example, {"\tSprite", "1", "a"} becomes "\tSprite 1 a": Trim removes the tab already
            // on the first token and a single tab is put back.
            string ret = string.Empty;
            foreach(string s in t)
                ret = ret + s + " "; return "\t" + ret.Trim();
        }
        /// ※DEBUG※
        /// 1280x720用に座標を変換したスクリプトを出力
        public List<string> convDecodeTxt(string fn)
        {
            // Reads the script line by line and rewrites only the coordinate tokens of sprite and
            // camera commands through convDecodeTxtClac. Every other line, including comment and
            // blank lines, is returned unchanged. The result is a list of text lines, not parsed
            // arrays.
            List<string> ret = new List<string>();
            StreamReader sr = new StreamReader((Stream)new FileStream(fn, FileMode.Open, FileAccess.Read));
            if (sr != null)
            {
                while (sr.EndOfStream == false)
                {
                    string s = sr.ReadLine();
                    string[] data = s.Split(' ');

                    // The first token is trimmed so that tab-indented commands still match. Lines
                    // indented with spaces split into a leading empty token and pass through
                    // untouched.
                    switch(data[0].Trim())
                    {
                        case "BgSprite":
                        case "BgSpriteM":
                            // Token 3 is the position and token 5 the scale. Slot 0 gets a fixed
                            // position with z 4000 and the scale 1x1x0; a scale whose z is 0 later
                            // makes getAvgViewImageData fit the sprite to the screen. Other slots
                            // only have their position converted, with the depth offset.
                            if(data.Length > 5){
                                if(data[1] == "0"){
                                    data[3] = "0x0x4000";
                                    data[5] = "1x1x0";
                                }else{
                                    data[3] = convDecodeTxtClac(data[3],true);
                                }
                                s = convDecodeTxtAdd(data);
                            }
                            break;
                        case "Sprite":
                        case "SpriteM":
                            // Token 3 of a Sprite or SpriteM line is converted with the -1000
                            // depth offset. Lines with three tokens or fewer are kept as read.
                            if(data.Length > 3){
                                data[3] = convDecodeTxtClac(data[3],true);
                                s = convDecodeTxtAdd(data);
                            }
                            break;
                        // The position is token 1 and is converted without the depth offset. This
                        // case has no length check, so a CameraPos line must carry that token.
                        case "CameraPos":
                            data[1] = convDecodeTxtClac(data[1],false);
                            s = convDecodeTxtAdd(data);
                            break;
                        // In CameraPosM token 1 is the move mode, so the position to convert is
                        // token 2.
                        case "CameraPosM":
                            data[2] = convDecodeTxtClac(data[2],false);
                            s = convDecodeTxtAdd(data);
                            break;
                    }
                    // Lines that matched a case are stored in their rebuilt, tab-indented form.
                    ret.Add(s);
                }
                sr.Close();
            }
            return ret;
        }
        /// avgスクリプトを行毎に展開（だだし座標の割り振りなし）
            /// テキスト（入力）
            /// 要素毎分割の配列リスト
        public List<string[]> setDecodeTxt(string fn)
        {
            // Splits each kept line on single spaces and pads it to 20 tokens, with no IMPORT, SET
            // or directive handling. Blank and comment lines are dropped, so list positions do not
            // match the script's line positions.
            List<string[]> ret = new List<string[]>();
            StreamReader sr = new StreamReader((Stream)new FileStream(fn, FileMode.Open, FileAccess.Read));
            if (sr != null)
            {
                while (sr.EndOfStream == false)
                {
                    string s = sr.ReadLine().Trim();
                    // A line is dropped when "//" appears anywhere in it, not only at its start,
                    // so a value containing "//" removes the whole line.
                    if (!string.IsNullOrEmpty(s))
                        if (s.IndexOf("//") == -1)
                            ret.Add(getDataStringArray(s.Split(' ')));
                }
                sr.Close();
            }
            return ret;
        }
        /// importでSET（宣言）をしているものの展開により上書き
            /// テキスト（入力）
        /*
            [SET(ks3)]= 137.12 -13.04 774.19
            [SET(ks2)]= -4.26 -20.04 1806.2
            [SET(ks0)]= -25 12.2 851.3
            [SET(ks1)]= 8.35 9.8 1374.56
        */
        public List<string[]> setPreDecodeTxt(string fn)
        {
            // Produces the token arrays that execParsing consumes. setImportTxt first flattens the
            // script and its imports into ret and fills comps. Each line then gets its SET
            // substitutions or is replaced by a LINE block, and finally every line is split and
            // padded to 20 tokens.
            List<string> ret = new List<string>();
            List<string> reload = new List<string>();
            Dictionary<string, string[]> comps = new Dictionary<string, string[]>();
            // The counter is reset here so that the import limit in setImportTxt applies to each
            // load separately.
            m_importCount = 0;
            setImportTxt(fn, ret, comps);
            // Only logging: single-value entries come from SET and multi-value entries from LINE
            // blocks.
            foreach (KeyValuePair<string, string[]> ite in comps)
                if(ite.Value.Length == 1)
                    logOut("SET(" + ite.Key + ")= " + ite.Value[0]);
                else
                    for(int i=0;i<ite.Value.Length;i++)
                        logOut("LEN(" + ite.Key + ")= " + i + ":" + ite.Value[i]);
            // Substitution runs after every file has been read. A SET placed after the lines that
            // use it, or in a file imported later, therefore still applies to them.
            for(int i=0;i<ret.Count;i++)
            {
                string s = ret[i];
                bool b = false;
                foreach (KeyValuePair<string, string[]> ite in comps)
                {
                    // Keys are matched as plain substrings in dictionary enumeration order, and
                    // replacements accumulate in s. A key such as ks1 therefore also matches
                    // inside ks10, and a later key can match text inserted by an earlier one.
                    int p = s.IndexOf(ite.Key);
                    // A multi-line LINE block is expanded only when its key starts the line, and
                    // the whole line is then replaced by the block. In any other position, or for
                    // a single SET value, every occurrence of the key is replaced by the first
                    // value.
                    if (p != -1)
                        if(p==0 && ite.Value.Length > 1)
                        {
                            // Block lines are copied as they are, without substitutions of their
                            // own, and break skips the remaining keys for this line.
                            foreach(string st in ite.Value)
                                reload.Add(st);
                            b = true;
                            break;
                        }else{
                            logOut("REPLACE(" + ite.Key + ")= " + ite.Value[0]);
                            // For example, with "SET ks0 = -25 12.2 851.3" the line "Sprite 1 img
                            // ks0" becomes "Sprite 1 img -25 12.2 851.3". A value containing
                            // spaces thus turns into several tokens after the split below.
                            s = s.Replace(ite.Key, ite.Value[0]);
                        }
                }
                // Lines replaced by a block are not added themselves.
                if(b==false)
                    reload.Add(s);
            }
            // Splitting on single spaces means two spaces in a row give an empty token, which
            // checkSplitText later treats the same as a missing value.
            List<string[]> parse = new List<string[]>();
            foreach (string t in reload)
                parse.Add(getDataStringArray(t.Split(' ')));
            return parse;
        }

        private void setImportTxt(string fn, List<string> preline, Dictionary<string, string[]> comps)
        {
            // The counter counts calls across the whole import tree, not nesting depth, so one
            // load reads at most 99 files. Further IMPORT lines, including ones that loop back to
            // an earlier file, return here without reading.
            m_importCount++;
            if(m_importCount > 99)return ;
            logOut("setImportTxt= " + fn);
            List<string>    working      = new List<string>();
            int             lineCount    = 0;
            StreamReader sr = new StreamReader(fn);
            if (sr != null)
            {
                while (sr.EndOfStream == false)
                {
                    // lineCount counts every physical line, blank and comment lines included, so
                    // the @@CutLine@@ value below matches the line's position in the file it came
                    // from.
                    lineCount += 1;
                    string s = sr.ReadLine().Trim();
                    if (!string.IsNullOrEmpty(s))
                        if (s.IndexOf("//") == -1)
                        {
                            // ENDLINE must be checked before LINE because it contains that word.
                            // It closes the open block: the first collected entry becomes the key
                            // and the rest become its lines, replacing any earlier block or SET
                            // with the same key. An ENDLINE needs an open block, since working[0]
                            // is read.
                            if(s.IndexOf("ENDLINE") != -1)
                            {
                                string t = working[0];
                                working.RemoveAt(0);
                                comps[t] = working.ToArray();
                                working.Clear();
                            }else if(working.Count > 0){
                                working.Add(s);
                            }else if( s.IndexOf("LINE") != -1 && working.Count == 0){
                                string t = s.Split(' ')[1].Trim();
                                working.Add(t);
                            }else{
                                MatchCollection mc;
                                Regex          reg;
                                // The pattern finds "SET " anywhere in the line, followed by a key
                                // up to the first "=" and then the value. For example, "SET ks0 =
                                // -25 12.2 851.3" stores key "ks0" with the single value "-25 12.2
                                // 851.3".
                                reg = new Regex(@"SET\s(.*?)=(.*)");
                                mc  = reg.Matches(s);
                                if(mc.Count > 0){
                                    // A repeated SET for the same key replaces the earlier value,
                                    // whichever file it is in, so the one read last wins. The SET
                                    // line itself is not passed on.
                                    comps[mc[0].Groups[1].Value.Trim()] = new string[]{mc[0].Groups[2].Value.Trim()};
                                }else if(s.IndexOf("QUIT") == 0){
                                    string[] imp = s.Split(' ');
                                    logOut("setImportTxt.QUIT= " + imp[1]);
                                    preline.Add("Cut control");
                                    preline.Add("JumpLabel QUIT");
                                    preline.Add("JumpOption " + imp[1]);
                                    preline.Add("Cutend");
                                }else if(s.IndexOf(":") == 0){
                                    string[] imp = s.Split(':');
                                    logOut("setImportTxt.Label= " + imp[1]);
                                    preline.Add("Cut control");
                                    preline.Add("LabelName " + imp[1]);
                                    preline.Add("Cutend");
                                }else if(s.IndexOf("IF") == 0){
                                    string[] imp = s.Split(' ');
                                    logOut("setImportTxt.IF= " + imp[1]);
                                    preline.Add("Cut control");
                                    if(imp.Length == 4)
                                        preline.Add(string.Format("PreEvent {0} {1} {2}",imp[1],imp[2],imp[3]));
                                    else
                                        preline.Add(string.Format("PreEvent {0} {1} {2} {3}",imp[1],imp[2],imp[3], imp[4]));
                                    preline.Add("Cutend");
                                }else if(s.IndexOf("EXEC") == 0){
                                    string[] imp = s.Split(' ');
                                    logOut("setImportTxt.EXEC= " + imp[1]);
                                    preline.Add("Cut control");
                                    preline.Add(string.Format("PreEvent {0} {1}",imp[1],imp[2]));
                                    preline.Add("Cutend");
                                }else if(s.IndexOf("SUBTITLE") == 0){
                                    string[] imp = s.Split(' ');
                                    logOut("setImportTxt.SUBTITLE= " + imp[1]);
                                    preline.Add("Cut control");
                                    preline.Add("SubSaveTitle " + imp[1]);
                                    preline.Add("Cutend");
                                }else if(s.IndexOf("IMPORT") == 0){
                                    string[] imp=s.Split(' ');
                                    // The imported path is resolved against the current file's
                                    // folder. The recursive call shares preline and comps, so the
                                    // imported lines land exactly where the IMPORT stood and their
                                    // SET and LINE definitions count for every line.
                                    string inFile=Path.GetDirectoryName(fn) + "/" + imp[1];
                                    logOut("setImportTxt.path= " + inFile);
                                    setImportTxt(inFile, preline, comps);
                                }else if(s.IndexOf("GOTO") == 0){
                                    string[] imp=s.Split(' ');
                                    logOut("setImportTxt.GOTO= " + imp[1]);
                                    preline.Add("Cut control");
                                    preline.Add("JumpLabel " + imp[1]);
                                    if(imp.Length > 2) preline.Add("JumpFile "  + imp[2]);
                                    preline.Add("Cutend");
                                }else if(s.IndexOf("GOSUB") == 0){
                                    string[] imp=s.Split(' ');
                                    logOut("setImportTxt.GOSUB= " + imp[1]);
                                    preline.Add("Cut control");
                                    preline.Add("@@ControlCall@@ 1");
                                    preline.Add("JumpLabel " + imp[1]);
                                    if(imp.Length > 2) preline.Add("JumpFile "  + imp[2]);
                                    preline.Add("Cutend");
                                }else if(s.IndexOf("RETURN") == 0){
                                    string[] imp=s.Split(' ');
                                    logOut("setImportTxt.RETURN");
                                    preline.Add("Cut control");
                                    preline.Add("@@ControlCall@@ 2");
                                    preline.Add("Cutend");
                                }else{
                                    /// debugging
                                    if(s.IndexOf("Cut ") == 0){
                                        preline.Add("@@CutLine@@ " + lineCount.ToString());
                                        logOut("setImportTxt.lineCount= " + lineCount.ToString() + "= " + s);
                                    }
                                    preline.Add(s);
                                }
                            }
                        }
                }
                sr.Close();
            }
        }
        /// コンバートしたdataを戻す
            /// BinaryLoadを含め、一関連のもの
        public void setEcodeExec(string inFile, string outFile, bool o1, bool o2, bool o3)
        {
            // Converts in the other direction: execEcoding prints the binary cut list from inFile,
            // and the result is written to outFile. o1, o2 and o3 select the image, text and other
            // command groups, in that order.
            avgViewControlRoot ctl = BinaryLoad.LoadFromBinaryFile<avgViewControlRoot>(inFile);
            List<string> eco = execEcoding(ctl, o1, o2, o3);
            System.Text.Encoding enc = System.Text.Encoding.GetEncoding("UTF-8");
            // The false argument makes the writer overwrite outFile instead of appending to it.
            StreamWriter sw = new System.IO.StreamWriter(outFile, false, enc);
            for (int i = 0; i < eco.Count; ++i)
                sw.WriteLine(eco[i]);
            sw.Close();
            logOut("setEcodeExec(" + cutdata.cuts.Count.ToString() + ")=" + outFile);
        }
        /// preから要素配列へ
        public avgViewControlDataLoad execParsing(avgViewControlRoot outobj, List<string[]> inobj, avgViewControlDataLoad adds, string fn)
        {
            // Builds outobj.cuts from the padded token arrays in order, first clearing any cuts it
            // held. Settings written into addCtrl stay there across Cutend, so each Cut mode
            // decides what the next cut starts from.
            avgViewControlDataLoad        addCtrl                 = adds;
            outobj.cuts.Clear();
            // numCtrl counts stored cuts and is the index the next stored cut will get.
            int                           numCtrl                 = 0;
            int                           seekmem                 = -1;
            int                           targetLine              = 0;
            // winset1 and winset2 record whether Name or Text appeared in the current cut; Cutend
            // blanks the name or text if not.
            bool                          winset1                 = false;
            bool                          winset2                 = false;
            // Copy of the last stored cut that was neither a control nor a select cut. "over" and
            // "select" cuts start from it.
            avgViewControlDataLoad        preSaveAdd              = null;
            // cutTagMem and subTitle keep their values across cuts until a new FILETAG, SUBTITLE
            // or SubSaveTitle line. useSaveTag is reset at each Cut and Cutend.
            string                        cutTagMem               = string.Empty;
            bool                          useSaveTag              = false;
            string                        subTitle                = string.Empty;
            // Characters removed from the end of Text before ';' is turned into a line break.
            char[]                        buttomSearch            = new char[]{ ',', ';' };
            outobj.fileName = Path.GetFileName(fn);
            for(int i = 0; i < inobj.Count; i++){
                string[] parse = inobj[i];
                // Every array is padded to 20 tokens, so missing arguments arrive as null:
                // parse[n] == null below means the argument was not given.
                switch (parse[0])
                {
                    /// 次回セーブまで保持するタグ取得
                    case "FILETAG":
                        cutTagMem = parse[1];
                        break;
                    case "SaveFileTag":
                        // Takes effect only between a Cut and its Cutend, since both reset it. It
                        // marks the cut's fileTag with the saveTagControl prefix.
                        useSaveTag = true;
                        break;
                    /// ログ用タイトル取得
                    case "SUBTITLE":
                    case "SubSaveTitle":
                        subTitle = parse[1];
                        break;
                    /// デバッグ用ラインポジション探索テーブル
                    case "@@CutLine@@":
                        // Holds the line count from the marker that setImportTxt puts before a
                        // Cut. It is copied into the next cut and reset after Cutend, so control
                        // cuts, which have no marker, get 0.
                        targetLine = int.Parse(parse[1]);
                        break;
                    /// 演出の開始
                    case "Cut":
                        // The mode in token 1 picks the start state: new and control begin empty,
                        // while over and select copy preSaveAdd. Any other mode keeps editing the
                        // current addCtrl object.
                        seekmem = -1;
                        /// 展開中のデータを使用するか否か
                        if (parse[1] == "new")
                        {
                            // 最初から
                            addCtrl = new avgViewControlDataLoad();
                        }
                        else if (parse[1] == "over")
                        {
                            // 前回から
                            addCtrl = new avgViewControlDataLoad(preSaveAdd);
                        }
                        else if (parse[1] == "control")
                        {
                            // 制御用
                            addCtrl = new avgViewControlDataLoad();
                            addCtrl.controlCut = true;
                        }
                        else if (parse[1] == "select")
                        {
                            // 前回から
                            addCtrl = new avgViewControlDataLoad(preSaveAdd);
                            addCtrl.select_enable = true;
                        }
                        // Token 2 is the cut tag. The control cuts written by setImportTxt have
                        // only two tokens, so their tag is null.
                        addCtrl.cutTag                  = parse[2];
                        addCtrl.clearJump();
                        // Atoms and voice survive into the new cut only when their next flag is
                        // set. Sound entries and selections are always emptied, and clearJump and
                        // clearMove run for every mode.
                        if(addCtrl.audio.atoms.next == false)addCtrl.audio.atoms.Clear();
                        addCtrl.audio.sound.Clear();                                    // 複数可！
                        if(addCtrl.audio.voice.next == false)addCtrl.audio.voice.Clear();
                        addCtrl.select.Clear();
                        addCtrl.clearMove();
                        addCtrl.cutLine                 = targetLine;
                        logOut("Cut= " + numCtrl.ToString());
                        winset1                         = false;
                        winset2                         = false;
                        useSaveTag                      = false;
                        break;

                    /// 演出ひとまとまりの終わり
                    case "Cutend":
                        // Unless this is a select cut, a name or text not set inside this cut is
                        // blanked, so dialogue from a copied cut is not shown again.
                        if(addCtrl.select_enable == false){
                            if(winset1 == false)addCtrl.window.name = string.Empty;
                            if(winset2 == false)addCtrl.window.text = string.Empty;
                        }
                        addCtrl.subTitle                = subTitle;
                        // When SaveFileTag appeared in the cut, the tag is stored as
                        // "saveTagControl;" plus the tag; otherwise the plain tag is stored.
                        if(useSaveTag == true){
                            addCtrl.fileTag             = ("saveTagControl;" + cutTagMem);          // Save後でも再生
                        }else{
                            addCtrl.fileTag             = cutTagMem;                                // Save有効・・Load後再生
                        }
                        useSaveTag                      = false;
                        // The label is registered against numCtrl, the index this cut is about to
                        // take.
                        if(string.IsNullOrEmpty(addCtrl.labelname) == false)
                                                        outobj.setLabel(numCtrl, addCtrl.labelname);
                        if(seekmem >= 0){
                            outobj.cuts[seekmem]        = addCtrl.Optimization();
                        }else{
                            outobj.cuts.Add(addCtrl.Optimization());
                        }
                        // Only ordinary cuts become the base for later over and select cuts, so a
                        // control cut between them does not change what they copy.
                        if(addCtrl.controlCut == false &&
                           addCtrl.select_enable == false)
                            preSaveAdd                  = new avgViewControlDataLoad(addCtrl);
                        // Also keeps outobj.count equal to the number of stored cuts.
                        numCtrl                         = outobj.count = numCtrl + 1;
                        targetLine                      = 0;
                        // controlCall is reset so that a GOSUB or RETURN marker applies only to
                        // the cut it was written in.
                        addCtrl.controlCall             = 0;
                        break;

                    /// コールタグ（evt時処理）
                    case "@@ControlCall@@":
                        // The value is 1 when it comes from GOSUB and 2 when it comes from RETURN
                        // in setImportTxt.
                        addCtrl.controlCall             = int.Parse(parse[1]);
                        break;
                    // Clears every image layer of the current cut, including the 3D background's
                    // image name.
                    case "SpriteClearALL":
                        addCtrl.bg3dimage.image         = string.Empty;
                        addCtrl.bgimage.Clear();
                        addCtrl.mainimage.Clear();
                        addCtrl.subimage.Clear();
                        break;
                    case "BgSpriteClear":
                        addCtrl.bgimage.Clear();
                        break;
                    case "SpriteClear":
                        addCtrl.mainimage.Clear();
                        break;
                    case "SubSpriteClear":
                        addCtrl.subimage.Clear();
                        break;
                    case "Bg3D":
                        // With no argument the 3D background's image is blanked. Otherwise the
                        // background is replaced by a new entry read from token 1 onward, which
                        // drops its earlier move data.
                        if(parse[1] == null){
                            addCtrl.bg3dimage.image        = string.Empty;
                        }else{
                            addCtrl.bg3dimage               = new avgViewImageData();
                            getAvgViewImageData(addCtrl.bg3dimage, parse, 1);
                        }
                        break;
                    case "Bg3DM":
                        // Appends a move step to the 3D background. The move fields start at token
                        // 1 because there is no slot id.
                        getAvgViewImageMoveData(parse, 1,
                                                addCtrl.bg3dimage);
                        break;
                    case "BgSprite":
                        // Token 1 is the slot id and the image fields start at token 2 (see
                        // SetViewImageData). Sprite and SubSprite use the same layout on their own
                        // lists.
                        SetViewImageData(addCtrl.bgimage, parse);
                        break;
                    case "BgSpriteM":
                        // Token 1 picks the slot, which is created empty if missing, and the move
                        // fields start at token 2.
                        getAvgViewImageMoveData(parse, 2,
                                                searchViewImageData(addCtrl.bgimage, int.Parse(parse[1]))
                                               );
                        break;
                    case "Sprite":
                        SetViewImageData(addCtrl.mainimage, parse);
                        break;
                    case "SpriteM":
                        getAvgViewImageMoveData(parse, 2,
                                                searchViewImageData(addCtrl.mainimage, int.Parse(parse[1]))
                                               );
                        break;
                    case "SubSprite":
                        SetViewImageData(addCtrl.subimage, parse);
                        break;

                    case "CameraPos":
                        // A new camera entry replaces the old one, so move steps added earlier by
                        // CameraPosM are dropped. Position and rotation are used as written,
                        // without the m_zero depth shift that sprites get.
                        addCtrl.camrrapos = new avgViewImageData();
                        if(checkSplitText(parse[1])){
                            float[] xs          = getXparse(parse[1]);
                            addCtrl.camrrapos.transform.position = new Vector3Serializer(xs[0], xs[1], xs[2]);
                        }
                        if(checkSplitText(parse[2])){
                            float[] xr          = getXparse(parse[2]);
                            addCtrl.camrrapos.transform.rotation = new Vector3Serializer(xr[0], xr[1], xr[2]);
                        }
                        break;
                    case "CameraPosM":
                        // Camera moves read their fields from token 1 (see
                        // getAvgViewCameraMoveData).
                        getAvgViewCameraMoveData(parse, addCtrl.camrrapos);
                        break;
                    case "FollowCamera":
                        // int.Parse, so the value must be a whole number.
                        addCtrl.followCamera            = int.Parse(parse[1]);
                        break;

                    case "DirectLight":
                        // No argument turns the light off. Otherwise token 1 is the intensity and
                        // token 2 an optional "x"-joined RGB colour, with alpha fixed at 1; "null"
                        // or "*" keeps the previous colour.
                        if(parse[1] == null){
                            addCtrl.lights.direct.enable        = false;
                        }else{
                            addCtrl.lights.direct.enable        = true;
                            addCtrl.lights.direct.intensity     = float.Parse(parse[1]);
                            if(parse[2] != "null" && parse[2] != "*"){
                                float[] col                     = getXparse(parse[2]);
                                addCtrl.lights.direct.color     = new ColorSerializer(col[0], col[1], col[2], 1);
                            }
                        }
                        break;
                    case "PointLight":
                        // The tokens after the intensity are position, colour and range, each
                        // skipped when given as "null" or "*".
                        if(parse[1] == null){
                            addCtrl.lights.point.enable         = false;
                            break;
                        }else{
                            addCtrl.lights.point.enable         = true;
                            addCtrl.lights.point.intensity      = float.Parse(parse[1]);
                        }
                        if(parse[2] != "null" && parse[2] != "*"){
                            float[] pos                         = getXparse(parse[2]);
                            addCtrl.lights.point.position       = new Vector3Serializer(pos[0], pos[1], pos[2]);
                        }
                        if(string.IsNullOrEmpty(parse[3]) == false &&
                           parse[3] != "null" &&
                           parse[3] != "*"){
                            float[] col                         = getXparse(parse[3]);
                            addCtrl.lights.point.color          = new ColorSerializer(col[0], col[1], col[2], 1);
                        }
                        if(string.IsNullOrEmpty(parse[4]) == false && 
                           parse[4] != "null" && 
                           parse[4] != "*")
                            addCtrl.lights.point.range          = float.Parse(parse[4]);
                        break;
                    case "SpotLightLeft":
                        // The tokens after the intensity are position, colour, range, rotation and
                        // spot angle, each skipped when given as "null" or "*".
                        if(parse[1] == null){
                            addCtrl.lights.spotL.enable         = false;
                            break;
                        }else{
                            addCtrl.lights.spotL.enable         = true;
                            addCtrl.lights.spotL.intensity      = float.Parse(parse[1]);
                        }
                        if(parse[2] != "null" && parse[2] != "*"){
                            float[] pos                         = getXparse(parse[2]);
                            addCtrl.lights.spotL.position       = new Vector3Serializer(pos[0], pos[1], pos[2]);
                        }
                        if(parse[3] != "null" && parse[3] != "*"){
                            float[] col                         = getXparse(parse[3]);
                            addCtrl.lights.spotL.color          = new ColorSerializer(col[0], col[1], col[2], 1);
                        }
                        if(parse[4] != "null" && parse[4] != "*")
                            addCtrl.lights.spotL.range          = float.Parse(parse[4]);
                        if(parse[5] != "null" && parse[5] != "*"){
                            float[] rot                         = getXparse(parse[5]);
                            addCtrl.lights.spotL.rotation       = new Vector3Serializer(rot[0], rot[1], rot[2]);
                        }
                        if(parse[6] != "null" && parse[6] != "*")
                            addCtrl.lights.spotL.angle          = float.Parse(parse[6]);
                        break;
                    case "SpotLightRight":
                        // Same token layout as SpotLightLeft, applied to spotR.
                        if(parse[1] == null){
                            addCtrl.lights.spotR.enable         = false;
                            break;
                        }else{
                            addCtrl.lights.spotR.enable         = true;
                            addCtrl.lights.spotR.intensity      = float.Parse(parse[1]);
                        }
                        if(parse[2] != "null" && parse[2] != "*"){
                            float[] pos                         = getXparse(parse[2]);
                            addCtrl.lights.spotR.position       = new Vector3Serializer(pos[0], pos[1], pos[2]);
                        }
                        if(parse[3] != "null" && parse[3] != "*"){
                            float[] col                         = getXparse(parse[3]);
                            addCtrl.lights.spotR.color          = new ColorSerializer(col[0], col[1], col[2], 1);
                        }
                        if(parse[4] != "null" && parse[4] != "*")
                            addCtrl.lights.spotR.range          = float.Parse(parse[4]);
                        if(parse[5] != "null" && parse[5] != "*"){
                            float[] rot                         = getXparse(parse[5]);
                            addCtrl.lights.spotR.rotation       = new Vector3Serializer(rot[0], rot[1], rot[2]);
                        }
                        if(parse[6] != "null" && parse[6] != "*")
                            addCtrl.lights.spotR.angle          = float.Parse(parse[6]);
                        break;

                    case "FixImage":
                        // No argument switches the fixed image off and blanks it. FaceImage below
                        // follows the same pattern.
                        if(parse[1] == null){
                            addCtrl.window.fiximage_enable  = false;
                            addCtrl.window.fiximage         = string.Empty;
                        }else{
                            addCtrl.window.fiximage_enable  = true;
                            addCtrl.window.fiximage         = parse[1];
                        }
                        break;
                    case "FaceImage":
                        if(parse[1] == null){
                            addCtrl.window.faceimage_enable = false;
                            addCtrl.window.faceimage        = string.Empty;
                        }else{
                            addCtrl.window.faceimage_enable = true;
                            addCtrl.window.faceimage        = parse[1];
                        }
                        break;
                    case "WindowImage":
                        if(parse[1] == null){
                            addCtrl.window.windowimage      = string.Empty;
                        }else{
                            addCtrl.window.windowimage      = parse[1];
                        }
                        break;
                    case "WindowEnable":
                        // bool.Parse accepts True or False in any letter case and throws on
                        // anything else, including a missing argument.
                        addCtrl.window_enable               = bool.Parse(parse[1]);
                        break;
                    case "Name":
                        // Only token 1 is used, so a name cannot contain spaces. Setting a name
                        // marks it as given for this cut.
                        if(parse[1] == null){
                            addCtrl.window.name             = string.Empty;
                        }else{
                            addCtrl.window.name             = parse[1];
                            winset1                         = true;
                        }
                        break;
                    case "Text":
                        // Only token 1 is kept, and writing text also switches the window on.
                        // Trailing ',' and ';' are removed and the remaining ';' become line
                        // breaks, so "Hello;world;;" becomes "Hello" and "world" on two lines.
                        if(parse[1] == null){
                            addCtrl.window.text             = string.Empty;
                        }else{
                            addCtrl.window_enable           = true;
                            addCtrl.window.text             = parse[1].TrimEnd();
                            addCtrl.window.text = addCtrl.window.text.TrimEnd(buttomSearch);
                            addCtrl.window.text = addCtrl.window.text.Replace(";","\n");
                            winset2                         = true;
                        }
                        break;

                    case "Trans":
                        // Trans and the camera effect flags below use bool.Parse, so they need
                        // True or False.
                        addCtrl.effect.fixdis_enabled           = bool.Parse(parse[1]);
                        break;
                    case "TransTime":
                        // Stored as read; execEcoding writes it back only when it differs from
                        // 0.5.
                        addCtrl.effect.fixdis_time              = float.Parse(parse[1]);
                        break;
                    case "TransImage":
                        if(parse.Length < 2){
                            addCtrl.effect.fixeffect            = string.Empty;
                        }else{
                            addCtrl.effect.fixeffect            = parse[1];
                        }
                        break;


                    case "LabelName":
                        // LabelName is only stored here; Cutend registers it with outobj.
                        addCtrl.labelname                       = parse[1];
                        break;
                    case "JumpLabel":
                        addCtrl.jumplabel                       = parse[1];
                        break;
                    case "JumpFile":
                        addCtrl.jumpfile                        = parse[1];
                        break;
                    case "JumpOption":
                        addCtrl.jumpOtption                     = parse[1];
                        break;
                    case "PreEvent":
                        // Token 1 is the function, and token 2, unless "null" or "*", is a comma
                        // list of options. Any token 3 makes returnType true; it holds a comma
                        // list of labels unless it is "null" or "*", and token 4 is the test mode.
                        // For example, "PreEvent f a,b L1,L2" gives options a and b, labels L1 and
                        // L2, and returnType true.
                        addCtrl.preEvent.func                   = parse[1];
                        if(parse[2] != null && parse[2] != "null" && parse[2] != "*"){
                            addCtrl.preEvent.option             = new List<string>(parse[2].Split(','));
                        }
                        if(parse[3] == null){
                            addCtrl.preEvent.returnType         = false;
                        }else{
                            addCtrl.preEvent.returnType         = true;
                            if(parse[3] != null && parse[3] != "null" && parse[3] != "*"){
                                addCtrl.preEvent.label          = new List<string>(parse[3].Split(','));
                            }
                            if(parse[4] != null){
                                addCtrl.preEvent.testMode       = int.Parse(parse[4]);
                            }
                        }
                        break;
                    case "SelectEvent":
                        // Works like PreEvent without labels: returnType is always false and the
                        // test mode is in token 3.
                        addCtrl.preEvent.func                   = parse[1];
                        if(parse[2] != null && parse[2] != "null" && parse[2] != "*"){
                            addCtrl.preEvent.option             = new List<string>(parse[2].Split(','));
                        }
                        addCtrl.preEvent.returnType             = false;
                        if(parse[3] != null){
                            addCtrl.preEvent.testMode           = int.Parse(parse[3]);
                        }
                        break;
                    case "PreWait":
                        addCtrl.preWait                         = float.Parse(parse[1]);
                        break;
                    case "PostWait":
                        addCtrl.postWait                        = float.Parse(parse[1]);
                        break;

                    case "Bgm":
                        // With no argument the BGM file is blanked.
                        if(parse[1] == null){
                            addCtrl.audio.bgm.file              = string.Empty;
                        }else{
                            addCtrl.audio.bgm.file              = parse[1];
                        }
                        break;
                    case "Voice":
                        // Token 2 is the next flag and defaults to false. With next true, the
                        // voice survives the next Cut.
                        if(parse[2] == null){
                            addCtrl.audio.voice.file            = parse[1];
                            addCtrl.audio.voice.next             = false;
                        }else{
                            addCtrl.audio.voice.file            = parse[1];
                            addCtrl.audio.voice.next             = bool.Parse(parse[2]);
                        }
                        break;
                    case "Sound":
                        // Each Sound line appends an entry, so one cut can play several. Token 2
                        // is a delay and defaults to 0, and a Sound line without a file adds
                        // nothing.
                        if(parse[2] != null){
                            avgViewAudioData.ValueData d    = new avgViewAudioData.ValueData();
                            d.file                          = parse[1];
                            d.delay                         = float.Parse(parse[2]);
                            addCtrl.audio.sound.Add(d);
                        }else if(parse[1] != null){
                            avgViewAudioData.ValueData d    = new avgViewAudioData.ValueData();
                            d.file                          = parse[1];
                            d.delay                         = 0;
                            addCtrl.audio.sound.Add(d);
                       
                        }
                        break;
                    case "Atoms":
                        // Naming a file always sets next, so the atoms file stays set across Cut
                        // in over and select cuts until an Atoms line without an argument clears
                        // it.
                        if(parse[1] == null){
                            addCtrl.audio.atoms.file            = string.Empty;
                            addCtrl.audio.atoms.next            = false;
                        }else{
                            addCtrl.audio.atoms.file            = parse[1];
                            addCtrl.audio.atoms.next            = true;
                        }
                        break;

                    case "CameraFxEnable":
                        addCtrl.effect.cam_efx_enable           = bool.Parse(parse[1]);
                        break;
                    case "Camfx_blur":
                        addCtrl.effect.cam_efx_blur             = bool.Parse(parse[1]);
                        break;
                    case "Camfx_gray":
                        addCtrl.effect.cam_efx_gray             = bool.Parse(parse[1]);
                        break;
                    case "Camfx_sepia":
                        addCtrl.effect.cam_efx_sepia            = bool.Parse(parse[1]);
                        break;
                    case "Camfx_glow":
                        addCtrl.effect.cam_efx_glow             = bool.Parse(parse[1]);
                        break;

                    case "AnimeEnable":
                        addCtrl.anime_enable                    = bool.Parse(parse[1]);
                        break;
                    case "CameraAnime":
                        // The loop flag in token 2 is required here and for BgAnime and
                        // SpriteAnime, since bool.Parse throws when it is missing.
                        addCtrl.anime.camera_anime              = parse[1];
                        addCtrl.anime.camera_anime_loop         = bool.Parse(parse[2]);
                        break;
                    case "BgAnime":
                        addCtrl.anime.bg_anime                  = parse[1];
                        addCtrl.anime.bg_anime_loop             = bool.Parse(parse[2]);
                        break;
                    case "SpriteAnime":
                        addCtrl.anime.sprite_anime              = parse[1];
                        addCtrl.anime.sprite_anime_loop         = bool.Parse(parse[2]);
                        break;
                    case "AnimeWait":
                        // int.Parse, so AnimeWait takes a whole number.
                        addCtrl.anime.anime_wait                = int.Parse(parse[1]);
                        break;

                    case "Select":
                        // The tokens are id, enabled flag, text and an optional jump label. The
                        // text is one token, so it cannot contain spaces.
                        avgViewSelectData sl    = new avgViewSelectData();
                        sl.id                   = int.Parse(parse[1]);
                        sl.enable               = bool.Parse(parse[2]);
                        sl.text                 = parse[3];
                        if(parse[4] != null)sl.jumplabel = parse[4];
                        addCtrl.select.Add(sl);
                        break;

                    // Any other first token is ignored. This includes NameColor, TextSpeed,
                    // TextSize, TextColor and SelectEnable, which execEcoding writes but this
                    // parser does not read.
                    default:
                        break;
                };
            }

            // Returns the cut object that was current when the input ended.
            return addCtrl;
        }
        public avgViewImageData searchViewImageData(List<avgViewImageData> d, int n)
        {
            // Finds the entry with id n, or appends a new one with that id, so commands for an
            // unknown slot create it instead of failing.
            avgViewImageData t = d.Find(a => a.id == n);
            if (t == null)
            {
                t = new avgViewImageData();
                t.id = n;
                d.Add(t);
            }
            return t;
        }

        public void SetViewImageData(List<avgViewImageData> d, string[] t)
        {
            // Without a slot id nothing happens. A slot id without image fields switches that slot
            // off and blanks its image; otherwise getAvgViewImageData applies the fields from
            // token 2.
            if (t[1] != null)
            {
                int n = int.Parse(t[1]);
                avgViewImageData a = searchViewImageData(d, n);
                if (t[2] == null)
                {
                    a.image = string.Empty;
                    a.enable = false;
                }
                else
                {
                    getAvgViewImageData(a, t, 2);
                }
            }
        }
        /// エンコード
        /// <summary>
        /// 位置/回転/スケールを"XxYxZ形式で返す
        /// </summary>
        /// <param name="d">TransformSerializer</param>
        /// <returns>"XxYxZ形式の文字列</returns>
        public string encAvgTransform(TransformSerializer d)
        {
            // Prints position, rotation and scale as three space-separated "x"-joined tokens, such
            // as "1x2x3 0x0x0 1x1x1". This is the order in which getAvgViewImageData reads them
            // back.
            string a = string.Format("{0}x{1}x{2} {3}x{4}x{5} {6}x{7}x{8}",
                d.position.x, d.position.y, d.position.z,
                d.rotation.x, d.rotation.y, d.rotation.z,
                d.scale.x, d.scale.y, d.scale.z
                );
            return a;
        }
        /// <summary>
        /// カラー情報を"XxYxZ形式で返す
        /// </summary>
        /// <param name="d">ColorSerializer</param>
        /// <returns>"XxYxZ形式の文字列</returns>
        public string encAvgColor(ColorSerializer d)
        {
            // Writes all four channels, matching the four values getAvgViewImageData expects for a
            // colour.
            string a = string.Format("{0}x{1}x{2}x{3}",
                d.r,
                d.g,
                d.b,
                d.a
                );
            return a;
        }
        /// <summary>
        /// 保持している情報を戻す
        /// </summary>
        /// <param name="d">avgViewImageData相当</param>
        /// <returns>・・・保持している情報を戻す</returns>
        public string encAvgViewImageData(avgViewImageData d)
        {
            // Writes image, transform, colour and billboard flag, in the order getAvgViewImageData
            // reads from its offset.
            string a = string.Format("{0} {1} {2} {3}",
                d.image,
                encAvgTransform(d.transform),
                encAvgColor(d.color),
                d.bill
                );
            return a;
        }
        /// <summary>
        /// 保持している情報を戻す
        /// </summary>
        /// <param name="d">avgViewImageMoveData相当</param>
        /// <returns>・・・保持している情報を戻す</returns>
        public string encAvgViewImageMoveData(avgViewImageMoveData d)
        {
            // Writes mode name, transform, colour, time, delay and loop, in the order
            // getAvgViewImageMoveData reads them.
            string a = string.Format("{0} {1} {2} {3} {4} {5}",
                Enum.GetName(typeof(AvgMoveHandler.typeString), d.moveMode),
                encAvgTransform(d.transform),
                encAvgColor(d.color),
                d.moveTime, d.moveDelay, d.moveLoop
                );
            return a;
        }
        /// <summary>
        /// 保持しているデータを戻す
        /// </summary>
        public string encAvgViewImageDataCam(avgViewImageData d)
        {
            // Writes a full CameraPos line, with position and rotation in the two tokens
            // execParsing reads for it.
            string t = string.Format("CameraPos {0}x{1}x{2} {3}x{4}x{5}",
                d.transform.position.x, d.transform.position.y, d.transform.position.z,
                d.transform.rotation.x, d.transform.rotation.y, d.transform.rotation.z
                );
            return t;
        }
        public string encAvgViewImageMoveDataCam(avgViewImageMoveData d)
        {
            // Writes mode, position, rotation, time, delay and loop, in the order
            // getAvgViewCameraMoveData reads them from token 1.
            string a = string.Format(
                "CameraPosM {0} {1}x{2}x{3} {4}x{5}x{6} {7} {8} {9}",
                Enum.GetName(typeof(AvgMoveHandler.typeString), d.moveMode),
                d.transform.position.x, d.transform.position.y, d.transform.position.z,
                d.transform.rotation.x, d.transform.rotation.y, d.transform.rotation.z,

                d.moveTime, d.moveDelay, d.moveLoop
                );
            return a;
        }
        /// avgXMLデータから配列変換
        public List<string> execEcoding(avgViewControlRoot ct, bool imgo, bool txto, bool etco)
        {
            // Writes every cut as an independent "Cut new" block, so the text does not rely on
            // over or select copying. imgo controls images and camera; txto controls transitions,
            // window text and selections; etco controls labels, jumps, waits, effects, animation
            // and most audio.
            List<string> data = new List<string>();
            for (int i = 0; i < ct.cuts.Count; ++i)
            {
                avgViewControlData cut = ct.cuts[i];

                // The cut's list index is used as its tag.
                data.Add(string.Format("Cut new {0}", i));

                /// 追加背景表示・非表示（パーツや空は表示しない）
                if (imgo)
                {
                    // Bg3D is written with its image and transform only, followed by its move
                    // steps.
                    if(cut.bg3dimage != null){
                        data.Add(string.Format("\tBg3D {0} {1}",
                            cut.bg3dimage.image, encAvgTransform(cut.bg3dimage.transform)
                        ));
                        for(int p = 0; p < cut.bg3dimage.moveData.Count; p++){
                            data.Add(string.Format("\tBg3DM {0} {1} {2} {3} {4} {5}",
                                Enum.GetName(typeof(AvgMoveHandler.typeString), cut.bg3dimage.moveData[p].moveMode),
                                encAvgTransform(cut.bg3dimage.moveData[p].transform),
                                encAvgColor(cut.bg3dimage.moveData[p].color),
                                cut.bg3dimage.moveData[p].moveTime,
                                cut.bg3dimage.moveData[p].moveDelay,
                                cut.bg3dimage.moveData[p].moveLoop
                            ));
                        }
                    }
                    // Background slots 0 to 7 are written with the slot number as id and the
                    // billboard flag as False.
                    for (int s = 0; s < 8; ++s)
                    {
                        if (cut.bgimage[s] != null)
                        {
                            data.Add(string.Format("\tBgSprite {0} {1} {2} {3} {4}",
                                                        s, cut.bgimage[s].image,
                                                        encAvgTransform(cut.bgimage[s].transform),
                                                        encAvgColor(cut.bgimage[s].color),
                                                        "False"
                                                   )
                                    );
                            for(int p = 0; p < cut.bgimage[s].moveData.Count; p++)
                            {
                                data.Add(string.Format("\tBgSpriteM {0} {1} {2} {3} {4} {5} {6}",
                                                        s,
                                                        Enum.GetName(typeof(AvgMoveHandler.typeString), cut.bgimage[s].moveData[p].moveMode),
                                                        encAvgTransform(cut.bgimage[s].moveData[p].transform),
                                                        encAvgColor(cut.bgimage[s].moveData[p].color),
                                                        cut.bgimage[s].moveData[p].moveTime,
                                                        cut.bgimage[s].moveData[p].moveDelay,
                                                        cut.bgimage[s].moveData[p].moveLoop
                                                       )
                                        );
                            }
                        }
                    }
                    // Main sprite slots 0 to 9 are written with their own billboard flag, each
                    // followed by its move steps.
                    for (int c=0;c<10;c++)
                        if(cut.mainimage[c] != null){

                            data.Add(string.Format("\tSprite {0} {1} {2} {3} {4}",
                                                        c, cut.mainimage[c].image,
                                                        encAvgTransform(cut.mainimage[c].transform),
                                                        encAvgColor(cut.mainimage[c].color),
                                                        cut.mainimage[c].bill
                                                   )
                            );
                            for(int p = 0; p < cut.mainimage[c].moveData.Count; p++)
                            {
                                data.Add(string.Format("\tSpriteM {0} {1} {2} {3} {4} {5} {6}",
                                                        c,
                                                        Enum.GetName(typeof(AvgMoveHandler.typeString), cut.mainimage[c].moveData[p].moveMode),
                                                        encAvgTransform(cut.mainimage[c].moveData[p].transform),
                                                        encAvgColor(cut.mainimage[c].moveData[p].color),
                                                        cut.mainimage[c].moveData[p].moveTime,
                                                        cut.mainimage[c].moveData[p].moveDelay,
                                                        cut.mainimage[c].moveData[p].moveLoop
                                                       )
                                        );
                            }
                        }

                    // Sub sprites are written without move steps and with the billboard flag as
                    // False.
                    for (int c=0;c<10;c++)
                        if(cut.subimage[c] != null)
                            data.Add(
                                string.Format("\tSubSprite {0} {1} {2} {3} {4}",
                                                        c, cut.subimage[c].image,
                                                        encAvgTransform(cut.subimage[c].transform),
                                                        encAvgColor(cut.subimage[c].color),
                                                        "False"
                                                   )
                            );
                    // When imgo is set, the camera line and its moves are written for every cut.
                    data.Add("\t" + encAvgViewImageDataCam(cut.camrrapos));
                    for(int p = 0; p < cut.camrrapos.moveData.Count; p++)
                        data.Add("\t" + encAvgViewImageMoveDataCam(cut.camrrapos.moveData[p]));

                    data.Add(string.Format("\tFollowCamera {0}", cut.followCamera));

                }
                /// 枠窓
                if (txto)
                {
                    data.Add(string.Format("\tTrans {0}", cut.effect.fixdis_enabled));
                    if (cut.effect.fixdis_enabled)
                    {
                        // The transition time is written only when it differs from 0.5, and the
                        // image only when one is set.
                        if(cut.effect.fixdis_time != 0.5f)
                            data.Add(string.Format("\tTransTime {0}", cut.effect.fixdis_time));
                        if(string.IsNullOrEmpty(cut.effect.fixeffect) == false)
                            data.Add(string.Format("\tTransImage {0}", cut.effect.fixeffect));
                    }
                }
                /// 入出エフェクト
                if (etco)
                {
                    // Empty strings and zero waits are left out.
                    if(string.IsNullOrEmpty(cut.labelname) == false)
                        data.Add(string.Format("\tLabelName {0}", cut.labelname));
                    if(string.IsNullOrEmpty(cut.jumpfile) == false)
                        data.Add(string.Format("\tJumpFile {0}", cut.jumpfile));
                    if(string.IsNullOrEmpty(cut.jumplabel) == false)
                        data.Add(string.Format("\tJumpLabel {0}", cut.jumplabel));
                    if (cut.preWait != 0)
                        data.Add(string.Format("\tPreWait {0}", cut.preWait));
                    if (cut.postWait != 0)
                        data.Add(string.Format("\tPostWait {0}", cut.postWait));
                }
                if (etco)
                {
                    // The four effect flags are written only when camera effects are enabled.
                    data.Add(string.Format("\tCameraFxEnable {0}", cut.effect.cam_efx_enable));
                    if (cut.effect.cam_efx_enable)
                    {
                        data.Add(string.Format("\tCamfx_blur {0}", cut.effect.cam_efx_blur));
                        data.Add(string.Format("\tCamfx_gray {0}", cut.effect.cam_efx_gray));
                        data.Add(string.Format("\tCamfx_sepia {0}", cut.effect.cam_efx_sepia));
                        data.Add(string.Format("\tCamfx_glow {0}", cut.effect.cam_efx_glow));
                    }
                }
                if (etco)
                {
                    // Each animation name is written together with its loop flag, the two tokens
                    // execParsing requires.
                    if(string.IsNullOrEmpty(cut.anime.camera_anime) == false)
                        data.Add(string.Format("\tCameraAnime {0} {1}",
                                      cut.anime.camera_anime, cut.anime.camera_anime_loop));
                    if(string.IsNullOrEmpty(cut.anime.bg_anime) == false)
                        data.Add(string.Format("\tBgAnime {0} {1}",
                                      cut.anime.bg_anime, cut.anime.bg_anime_loop));
                    if(string.IsNullOrEmpty(cut.anime.sprite_anime) == false)
                        data.Add(string.Format("\tSpriteAnime {0} {1}",
                                      cut.anime.sprite_anime, cut.anime.sprite_anime_loop));
                    if (cut.anime.anime_wait != 0)
                        data.Add(string.Format("\tAnimeWait {0}", cut.anime.anime_wait));
                    
                }
                // & is the non-short-circuit logical AND on bools and gives the same result as &&
                // here.
                if (!string.IsNullOrEmpty(cut.audio.bgm.file) & etco)
                    data.Add(string.Format("\tBgm {0}", cut.audio.bgm.file));
                for (int ns = 0; ns < cut.audio.sound.Count; ++ns)
                    if (!string.IsNullOrEmpty(cut.audio.sound[ns].file) & etco)
                        data.Add(string.Format("\tSound {0}", cut.audio.sound[ns].file));
                if (!string.IsNullOrEmpty(cut.audio.atoms.file) & etco)
                    data.Add(string.Format("\tAtoms {0} {1}", cut.audio.atoms.file, cut.audio.atoms.next));
                // Voice is written when either txto or etco is set, and without its next flag.
                if (!string.IsNullOrEmpty(cut.audio.voice.file) && (txto | etco))
                    data.Add(string.Format("\tVoice {0}", cut.audio.voice.file));
                if (txto)
                {
                    // The window fields below are written only when the window is enabled.
                    data.Add(string.Format("\tWindowEnable {0}", cut.window_enable));
                    if (cut.window_enable)
                    {
                        data.Add(string.Format("\tName {0}", cut.window.name));
                        // A name colour is written only when all three channels differ from 1.
                        if(cut.window.namecolor.r != 1 && cut.window.namecolor.g != 1 && cut.window.namecolor.b != 1)
                            data.Add(string.Format("\tNameColor {0}x{1}x{2}",
                                cut.window.namecolor.r, cut.window.namecolor.g, cut.window.namecolor.b
                            ));
                        // Line breaks go back to ';', the form that the Text parser turns into
                        // line breaks.
                        string bodyText = cut.window.text.Replace("\n",";");
                        data.Add(string.Format("\tText {0}", bodyText));
                        // A text speed of 1.03 and a text size of 24 are left out.
                        if(cut.window.textspeed != 1.03f)
                            data.Add(string.Format("\tTextSpeed {0}", cut.window.textspeed));
                        if(cut.window.textsize != 24)
                            data.Add(string.Format("\tTextSize {0}", cut.window.textsize));
                        if(cut.window.textcolor.r != 1 && cut.window.textcolor.g != 1 && cut.window.textcolor.b != 1)
                            data.Add(string.Format("\tTextColor {0}x{1}x{2}",
                                cut.window.textcolor.r, cut.window.textcolor.g, cut.window.textcolor.b
                            ));
                        if(string.IsNullOrEmpty(cut.window.windowimage) == false)
                            data.Add(string.Format("\tWindowImage {0}", cut.window.windowimage));
                    }
                    
                }
                if (txto)
                {
                    data.Add(string.Format("\tSelectEnable {0}", cut.select_enable));
                    if (cut.select_enable)
                    {
                        // Up to five selection entries are written. A missing jump label becomes
                        // "null", and the fifth field is always "null".
                        for(int n=0;n<5;n++)
                            if (cut.select[n]!=null)
                            {
                                string j = "null";
                                string k = "null";
                                if(string.IsNullOrEmpty(cut.select[n].jumplabel) == false)j = cut.select[n].jumplabel;

                                data.Add(string.Format("\tSelect {0} {1} {2} {3} {4}",
                                    cut.select[n].id, cut.select[n].enable,
                                    cut.select[n].text, j,k
                                ));
                            }
                    }
                }
                /// カットの終わり
                data.Add(string.Format("Cutend"));
                // A blank line separates cuts.
                data.Add(string.Empty);
            }

            return data;
        }
        /// <summary>
        /// 文字列配列を20項目作成して返す
        /// </summary>
        /// <param name="t">t[]のデータ数を（ex:{"TEST1","TEST2"}）</param>
        /// <returns>20項目固定配列を作る（ex:{"TEST1","TEST2",null,null,null,...}）</returns>
        public string[] getDataStringArray(string[] t)
        {
            // Copies up to 20 tokens and fills the rest with null; tokens after the twentieth are
            // dropped. For example, {"Bgm","a"} gives "Bgm", "a" and 18 nulls, so parse[2] == null
            // means there is no second argument.
            string[] a = new string[20];
            for (int i = 0; i < 20; ++i) a[i] = i < t.Length ? t[i] : null;
            return a;
        }
        /// <summary>
        /// 有効な値か判定（空・"null"・"*"は無効）
        /// </summary>
        /// <param name="s">判定する文字列</param>
        private bool checkSplitText(string s)
        {
            // An empty token, "null" or "*" means no value, and callers then leave the field as it
            // was.
            if(string.IsNullOrEmpty(s))return false;
            if(s == "null")return false;
            if(s == "*")return false;
            return true;
        }
        /// avg拡張項目用マスタークラスへの情報移写
            /// avgViewImageData用
            /// セットするデータ1（文字配列へ移写）
        public void getAvgViewImageData(avgViewImageData d, string[] t, int offset)
        {
            // Reads, starting at offset: image, position, rotation, scale, colour, billboard flag
            // and two extra images. A field given as "*" or "null" keeps its current value. With
            // offset 2, the last token read is token 9.
            if (checkSplitText(t[offset+0]))
                d.image = t[offset+0];

            if (checkSplitText(t[offset+1])){
                // A position needs three numbers.
                float[] p           = getXparse(t[offset+1]);
                d.transform.position.x  = p[0];
                d.transform.position.y  = p[1];
                d.transform.position.z  = p[2];
                // Every sprite depth is shifted by m_zero. For example, a script z of 10 is stored
                // as 999.092.
                d.transform.position.z  = p[2] + m_zero;
            }else{
                // Without a position only z is set, to 5000, and x and y keep their values. The
                // m_zero shift is not applied in this case.
                d.transform.position.z  = 5000f;
            }

            if (checkSplitText(t[offset+2])){
                float[] r           = getXparse(t[offset+2]);
                d.transform.rotation.x  = r[0];
                d.transform.rotation.y  = r[1];
                d.transform.rotation.z  = r[2];
            }

            if (checkSplitText(t[offset+3])){
                float[] s           = getXparse(t[offset+3]);
                // A scale whose z is 0 means fit to the screen. x and y come from GetScaleScreen
                // for a 1280 by 720 reference at the sprite's depth, and the scale's own x and y
                // are ignored. Because position is read first, that depth already includes the
                // m_zero shift or the 5000 default.
                if(s[2] == 0){
                    Vector3 sp          = GetScaleScreen(new Vector3(1280, 720, d.transform.position.z));
                    d.transform.scale.x = sp.x;
                    d.transform.scale.y = sp.y;
                    d.transform.scale.z = 1;
                }else{
                    d.transform.scale.x = s[0];
                    d.transform.scale.y = s[1];
                    d.transform.scale.z = s[2];
                }
            }

            if (checkSplitText(t[offset+4])){
                // A colour needs four numbers: red, green, blue and alpha.
                float[] c           = getXparse(t[offset+4]);
                d.color.r           = c[0];
                d.color.g           = c[1];
                d.color.b           = c[2];
                d.color.a           = c[3];
            }

            if (checkSplitText(t[offset+5]))
                d.bill              = bool.Parse(t[offset+5]);

            // The two extra image names are tokens offset+6 and offset+7.
            for(int i=0;i<2;i++)
                if (checkSplitText(t[offset+6+i]))
                    d.addimage[i]       = t[offset+6+i];

            // The entry is enabled even when every field was skipped.
            d.enable            = true;
        }

        public avgViewImageData getAvgViewImageMoveData(string[] t, int offset, avgViewImageData m)
        {
            // Builds one move step starting at offset: mode, position, rotation, scale, colour,
            // time, delay, loop count and next flag. It then appends the step to m and returns m.
            avgViewImageMoveData data = new avgViewImageMoveData();
            if (checkSplitText(t[offset+0])){
                try{
                    // Enum.Parse takes an enum name or a number; an unknown name falls back to
                    // default_blend instead of throwing.
                    data.moveMode   = (int)Enum.Parse(typeof(AvgMoveHandler.typeString), t[offset+0]);
                }catch{
                    data.moveMode   = (int)AvgMoveHandler.typeString.default_blend;
                }
            }
            if (checkSplitText(t[offset+1])){
                // Move positions get the m_zero depth shift like static ones, but a missing
                // position gets no 5000 default.
                float[] p           = getXparse(t[offset+1]);
                data.transform.position.x  = p[0];
                data.transform.position.y  = p[1];
                data.transform.position.z  = p[2];
                data.transform.position.z  = p[2] + m_zero;
            }
            if (checkSplitText(t[offset+2])){
                float[] r           = getXparse(t[offset+2]);
                data.transform.rotation.x  = r[0];
                data.transform.rotation.y  = r[1];
                data.transform.rotation.z  = r[2];
            }
            if (checkSplitText(t[offset+3])){
                float[] s           = getXparse(t[offset+3]);
                if(s[2] == 0){
                    // The screen-fit rule is the same as for static images, using the move step's
                    // own depth.
                    Vector3 sp           = GetScaleScreen(new Vector3(1280, 720, data.transform.position.z));
                    data.transform.scale.x  = sp.x;
                    data.transform.scale.y  = sp.y;
                    data.transform.scale.z  = 1;
                }else{
                    data.transform.scale.x  = s[0];
                    data.transform.scale.y  = s[1];
                    data.transform.scale.z  = s[2];
                }
            }
            if (checkSplitText(t[offset+4])){
                float[] c           = getXparse(t[offset+4]);
                data.color.r        = c[0];
                data.color.g        = c[1];
                data.color.b        = c[2];
                data.color.a        = c[3];
            }
            if (checkSplitText(t[offset+5]))
                data.moveTime       = float.Parse(t[offset+5]);
            if (checkSplitText(t[offset+6]))
                data.moveDelay      = float.Parse(t[offset+6]);
            if (checkSplitText(t[offset+7]))
                data.moveLoop       = int.Parse(t[offset+7]);
            if (checkSplitText(t[offset+8]))
                data.moveNext       = bool.Parse(t[offset+8]);
            m.moveData.Add(data);
            return m;
        }
        public avgViewImageData getAvgViewCameraMoveData(string[] t, avgViewImageData m)
        {
            // Camera moves have a fixed offset of 1 and carry no scale or colour, so time, delay,
            // loop and next follow rotation directly. The position is not shifted by m_zero.
            avgViewImageMoveData data = new avgViewImageMoveData();
            int offset = 1;
            if (checkSplitText(t[offset+0])){
                try{
                    data.moveMode   = (int)Enum.Parse(typeof(AvgMoveHandler.typeString), t[offset+0]);
                }catch{
                    data.moveMode   = (int)AvgMoveHandler.typeString.default_blend;
                }
            }
            if (checkSplitText(t[offset+1])){
                float[] p           = getXparse(t[offset+1]);
                data.transform.position.x  = p[0];
                data.transform.position.y  = p[1];
                data.transform.position.z  = p[2];
            }
            if (checkSplitText(t[offset+2])){
                float[] r           = getXparse(t[offset+2]);
                data.transform.rotation.x  = r[0];
                data.transform.rotation.y  = r[1];
                data.transform.rotation.z  = r[2];
            }
            if (checkSplitText(t[offset+3]))
                data.moveTime       = float.Parse(t[offset+3]);
            if (checkSplitText(t[offset+4]))
                data.moveDelay      = float.Parse(t[offset+4]);
            if (checkSplitText(t[offset+5]))
                data.moveLoop       = int.Parse(t[offset+5]);
            if (checkSplitText(t[offset+6]))
                data.moveNext       = bool.Parse(t[offset+6]);
            m.moveData.Add(data);
            return m;
        }
        /// <summary>
        /// xxx - "572.5x426.5x0"へセパレート
        /// </summary>
        /// <param name="s">avg読込</param>
        /// <returns>:nullまたは、float変換済みXYZ</returns>
        public float[] getXparse(string s)
        {
            // Splits on 'x' and parses each part with the current culture, so "572.5x426.5x0"
            // gives {572.5, 426.5, 0}. The array has as many entries as there are parts, and
            // callers read three or four of them. An empty string gives null.
            if(string.IsNullOrEmpty(s))return null;
            string[] t = s.Split('x');
            float[] f = new float[t.Length];
            for (int i = 0; i < t.Length; ++i)
                f[i] = float.Parse(t[i]);
            return f;
        }

    }
}
