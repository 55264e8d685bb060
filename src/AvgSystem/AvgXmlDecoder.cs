/*
 * Turns a script file into an avgViewControlRoot in two passes. setImportTxt reads the file line
 * by line and expands `<?...?>` directives (IMPORT, SET, LINE blocks, FILETAG, SUBTITLE, QUIT,
 * LABEL, IF, EXEC, GOTO, GOSUB, RETURN) into plain XML. Directives that become control Cut
 * elements are written out as such, and each ordinary Cut is stamped with its line number, file
 * tag and subtitle. setDecodeParsTxt joins those lines and hands them to execParsing, which loads
 * them as XML and turns each Cut element, in document order, into an avgViewControlDataLoad,
 * carrying stage state from one cut to the next through laststage. parseStandard sends every child
 * element to helpers that fill sprites, camera, lights, window text, events and audio; vectors and
 * colours are "x"-separated numbers read with the invariant culture.
 */
using System.Collections.Generic;
using System;
using UnityEngine;
using System.IO;
using System.Xml;
using System.Security;
using System.Text.RegularExpressions;
using System.Globalization;
namespace AvgSystem
{
    //3Dの制御データ解釈（デコーダー）
    public class AvgXmlDecoder
    {
        public enum loopString
        {
            none,
            loop,
            pingPong,
        };
        //アニメのリストタイプ文字
        public enum typeString
        {
            /// <summary>
            /// The position of each name sets its integer value, which getAvgViewImageMoveData
            /// stores as moveMode, so inserting or reordering names changes the number produced for
            /// a given name.
            /// </summary>
            easeInQuad,
            easeOutQuad,
            easeInOutQuad,
            easeInCubic,
            easeOutCubic,
            easeInOutCubic,
            easeInQuart,
            easeOutQuart,
            easeInOutQuart,
            easeInQuint,
            easeOutQuint,
            easeInOutQuint,
            easeInSine,
            easeOutSine,
            easeInOutSine,
            easeInExpo,
            easeOutExpo,
            easeInOutExpo,
            easeInCirc,
            easeOutCirc,
            easeInOutCirc,
            linear,
            spring,
            easeInBounce,
            easeOutBounce,
            easeInOutBounce,
            easeInBack,
            easeOutBack,
            easeInOutBack,
            easeInElastic,
            easeOutElastic,
            easeInOutElastic,
            shake,
            punch
        };
        //====プロパティ====
        public avgViewControlRoot cutdata;          //出力データ（コンパイル結果）

        //====プライベート====
        private int m_importCount;
        /// <summary>
        /// Added to the z of sprite and light positions and used as the divisor when
        /// valueSetterVecScale derives a scale from z, so changing it shifts every such z and every
        /// derived scale.
        /// </summary>
        private float m_zero = 989.092f;

        //----ロギング----
        public bool logOutEnable = true;

        //====関数====
        public AvgXmlDecoder()
        {
            // getDecodeExec fills and returns a fresh root of its own, so the cuts it parses do
            // not go into this field.
            cutdata = new avgViewControlRoot();
        }
        void logOut(string s)
        {
        }
        //外部処理

        /// <summary>
        /// 外部スタートパース処理
        /// </summary>
        /// <param name="inFile">パス取得</param>
        public avgViewControlRoot  getDecodeExec(string inFile)
        {
            // Each call builds a new root; execParsing later replaces fileName with the name
            // including its extension. Read errors from File.ReadAllLines are not caught and leave
            // this method as exceptions, while XML errors are caught inside execParsing, whose
            // return value is ignored here.
            avgViewControlRoot m_outroot = new avgViewControlRoot();
            m_outroot.fileName = Path.GetFileNameWithoutExtension(inFile);
            setDecodeParsTxt(inFile, m_outroot);
            logOut("onSaveAsBytes(" + cutdata.cuts.Count.ToString() + ")=" + inFile);
            return m_outroot;
        }
        public bool isProg = true;
        //デコーダパース
        public void setDecodeParsTxt(string fn, avgViewControlRoot outobj)
        {
            // The preprocessed lines are joined with no separator at all, so a line break inside
            // Text disappears: "Hello" on one line and "world" on the next become "Helloworld".
            List<string> s = setPreDecodeTxt(fn);
            string t = string.Empty;
            foreach (string m in s)
            {
                t += m;
            }
            execParsing(outobj, t, fn);
        }
        //インポートタグ解釈処理
        public List<string> setPreDecodeTxt(string fn)
        {
            List<string> preline = new List<string>();
            List<string> stack = new List<string>();
            Dictionary<string, string[]> defines = new Dictionary<string, string[]>();
            // The import counter is reset here, so the file limit in setImportTxt applies to one
            // preprocessing run; SET and LINE definitions go into the dictionary made for this
            // call.
            m_importCount = 0;
            setImportTxt(fn, preline, defines);
            return preline;
        }
        //XML解釈タグ抽出処理
        public string[] GetXmlTags(string str, Regex regex)
        {
            List<string> list = new List<string>();

            // Double quotes are removed before matching, so `<?IMPORT "a.xml"?>` yields a.xml; the
            // lines that callers copy into the output keep their quotes.
            string str2 = str.Replace("\"", string.Empty);
            MatchCollection matchs = regex.Matches(str2);

            // Only the first match in the line is used; with no match the method returns an empty
            // array, which callers test with Length.
            if(matchs.Count > 0)
            {
                // Groups includes group 0, the whole match, so tags[1] is the first capture; each
                // value is trimmed because a greedy capture can swallow trailing spaces.
                foreach(Capture c in matchs[0].Groups)
                {
                    list.Add(c.Value.Trim());
                }
            }
            return list.ToArray();
        }
        //XMLインポート処理
        public void setImportTxt(string fn,List<string> preline,Dictionary<string,string[]> comps)
        {
            m_importCount++;
            // The counter rises on every call and is never decremented, so it bounds the total
            // number of files read, not the nesting depth: the 100th call returns without reading,
            // and a file that imports itself stops there.
            if(m_importCount > 99)
            {
                return;//ループ深度
            }
            logOut("setImportTxt= " + fn);
            List<string> stack = new List<string>();
            // Counts every physical line, blank and comment lines included, so cutLine is the
            // 1-based line number within the current file.
            int lineCount = 0;

            // collectTag and subtitle are locals of this call, so a FILETAG or SUBTITLE in an
            // imported file applies only to that file's Cuts, and the importing file keeps its own
            // values after the import returns.
            string collectTag = string.Empty;
            string subtitle = string.Empty;

            string[] lines = File.ReadAllLines(fn);

            foreach (string s in lines)
            {
                lineCount++;
                if (string.IsNullOrEmpty(s))
                {
                    continue;
                }
                // Only a comment that opens and closes on one line is dropped, and the whole line
                // goes with it; a comment spanning several lines passes through to the XML.
                if(s.IndexOf("<!--") != -1 && s.IndexOf("-->") != -1)
                {
                    continue; //コメントアウト
                }

                // Tested before the LINE branch because "ENDLINE" also contains "LINE". stack[0]
                // holds the block's name and the remaining entries are its raw lines; they are
                // stored in comps under that name, replacing an earlier entry, and none of them
                // reach preline.
                if (s.IndexOf("ENDLINE") != -1)
                {
                    string cName = stack[0];
                    stack.RemoveAt(0);
                    comps[cName] = stack.ToArray();
                    stack.Clear();
                    continue;
                }
                // While a LINE block is open, every non-blank, non-comment line is stored as it
                // stands, directives included, without expansion.
                if(stack.Count > 0)
                {
                    stack.Add(s);
                    continue;
                }
                else
                {
                    // Any line containing uppercase "LINE" is tried; when the pattern does not
                    // match, the line falls through to the handlers below.
                    if (s.IndexOf("LINE") != -1 && stack.Count== 0)
                    {
                        var tags = GetXmlTags(s, new Regex(@"<\?LINE\s+(.+)\s*\?>"));
                        if (tags.Length != 0)
                        {
                            string m = tags[1].Trim();
                            stack.Add(m);
                            continue;
                        }
                    }

                }
                {
                    //定義タグ<?SET val=>
                    var tags = GetXmlTags(s, new Regex(@"<\?SET\s+(.+)=(.+)\s*\?>"));
                    // The first capture is greedy, so the name runs up to the last "=": `<?SET
                    // a=b=c?>` gives the name "a=b" and the value "c". A later SET with the same
                    // name overwrites the entry.
                    if (tags.Length != 0)
                    {
                        comps[tags[1]] = new string[] { tags[2]};
                        continue;
                    }
                }
                {
                    //インポートタグ<?IMPORT src=>
                    var tags = GetXmlTags(s, new Regex(@"<\?IMPORT\s+(.+)\s*\?>"));
                    if (tags.Length != 0)
                    {
                        // The path is relative to the directory of the current file. The imported
                        // file's lines are spliced into preline at this point and share the same
                        // definition dictionary.
                        string file = Path.GetDirectoryName(fn) + "/"+ tags[1];
                        logOut("setImportTxt.path= " + file);
                        setImportTxt(file, preline, comps);
                        continue;
                    }
                }
                {
                    //セーブIDタグ<?FILETAG src=>
                    var tags = GetXmlTags(s, new Regex(@"<\?FILETAG\s+(.+)\s*\?>"));
                    if (tags.Length != 0)
                    {
                        // Every Cut after this line in the same file gets this value in its
                        // filetag attribute.
                        collectTag = tags[1];
                        continue;
                    }
                }
                {
                    //サブタイトルタグ<?SUBTITLE src=>
                    var tags = GetXmlTags(s, new Regex(@"<\?SUBTITLE\s+(.+)\s*\?>"));
                    if (tags.Length != 0)
                    {
                        // Stored raw; execParsing later turns underscores into spaces through
                        // HtmlDecode with its second argument set.
                        subtitle = tags[1];
                        continue;
                    }
                }


                {
                    //退場タグ<?QUIT>
                    var tags = GetXmlTags(s, new Regex(@"<\?QUIT\s+(.+)\s*\?>"));
                    // The form with an option is tried before the bare form. Both emit a control
                    // cut jumping to the label QUIT, and this one also adds a JumpOption that
                    // parseStandard copies into jumpOtption.
                    if (tags.Length != 0)
                    {
                        logOut("setImportTxt.QUIT= " + tags[0]);
                        preline.Add("<Cut type=\"control\">");
                        preline.Add("<JumpLabel name=\"QUIT\"/>");
                        preline.Add(string.Format("<JumpOption name=\"{0}\"/>", tags[1]));
                        preline.Add("</Cut>");
                        continue;
                    }
                }
                {
                    // Matches a bare `<?QUIT?>`, with spaces allowed inside the brackets.
                    var tags = GetXmlTags(s, new Regex(@"<\?\s*QUIT\s*\?>"));
                    if (tags.Length != 0)
                    {
                        logOut("setImportTxt.QUIT= " + tags[0]);
                        preline.Add("<Cut type=\"control\">");
                        preline.Add("<JumpLabel name=\"QUIT\"/>");
                        preline.Add("</Cut>");
                        continue;
                    }
                }
                {
                    //ラベルタグ<?LABEL name=>
                    var tags = GetXmlTags(s, new Regex(@"<\?LABEL\s+(.+)\s*\?>"));
                    // Emits a control cut holding LabelName; execParsing registers the name
                    // against the index of that cut through setLabel.
                    if (tags.Length != 0)
                    {
                        logOut("setImportTxt.LABEL= " + tags[0]);
                        preline.Add("<Cut type=\"control\">");
                        preline.Add(string.Format("<LabelName name=\"{0}\"/>", tags[1]));
                        preline.Add("</Cut>");
                        continue;
                    }
                }

                {
                    //if判定文
                    var tags = GetXmlTags(s, new Regex(@"<\?IF\s+(.+)\s+(.+)\s+(.+)\s+(.+)\s*\?>"));
                    // The four-part IF is tried before the three-part one because a four-token
                    // line would also match the shorter pattern. The greedy first capture takes
                    // any extra leading tokens: `<?IF chk a,b L1,L2 1?>` gives func chk, arg a,b,
                    // label L1,L2, test 1.
                    if (tags.Length != 0)
                    {
                        logOut("setImportTxt.IF= " + tags[0]);
                        preline.Add("<Cut type=\"control\">");
                        // Only the argument is escaped, so characters such as < or & in it cannot
                        // break the generated attribute; XmlDocument unescapes the value on load,
                        // so parseStandard sees the original text.
                        preline.Add(string.Format("<PreEvent func=\"{0}\" arg=\"{1}\" label=\"{2}\" test=\"{3}\"/>", tags[1], SecurityElement.Escape(tags[2]), tags[3], tags[4]));
                        preline.Add("</Cut>");
                        continue;
                    }
                }
                {
                    //if判定文
                    var tags = GetXmlTags(s, new Regex(@"<\?IF\s+(.+)\s+(.+)\s+(.+)\s*\?>"));
                    // Without a test attribute, PreEvent still sets returnType because a label is
                    // present, and testMode keeps its previous value.
                    if (tags.Length != 0)
                    {
                        logOut("setImportTxt.IF= " + tags[0]);
                        preline.Add("<Cut type=\"control\">");
                        preline.Add(string.Format("<PreEvent func=\"{0}\" arg=\"{1}\" label=\"{2}\"/>", tags[1], SecurityElement.Escape(tags[2]), tags[3]));
                        preline.Add("</Cut>");
                        continue;
                    }
                }


                {
                    //コール判定文
                    var tags = GetXmlTags(s, new Regex(@"<\?EXEC\s+(.+)\s+(.+)\s*\?>"));
                    // The form with an argument comes first, since `<?EXEC f a?>` would also match
                    // the one-token pattern with func "f a". With no label, PreEvent sets
                    // returnType to false.
                    if (tags.Length != 0)
                    {
                        logOut("setImportTxt.EXEC= " + tags[0]);
                        preline.Add("<Cut type=\"control\">");
                        preline.Add(string.Format("<PreEvent func=\"{0}\" arg=\"{1}\"/>", tags[1], SecurityElement.Escape(tags[2])));
                        preline.Add("</Cut>");
                        continue;
                    }
                }
                {
                    //コール判定文
                    var tags2 = GetXmlTags(s, new Regex(@"<\?EXEC\s+(.+)\s*\?>"));
                    // The empty arg is skipped by PreEvent, so option keeps whatever it already
                    // held.
                    if (tags2.Length != 0)
                    {
                        logOut("setImportTxt.EXEC= " + tags2[0]);
                        preline.Add("<Cut type=\"control\">");
                        preline.Add(string.Format("<PreEvent func=\"{0}\" arg=\"\"/>", tags2[1]));
                        preline.Add("</Cut>");
                        continue;
                    }
                }
                {
                    //ラベル・ファイル移動タグ<?GOTOtag name>
                    var tags = GetXmlTags(s, new Regex(@"<\?GOTO\s+(.+)\s+(.+)\s*\?>"));
                    // The label-plus-file form is tried first; the one-token form below emits only
                    // JumpLabel.
                    if (tags.Length != 0)
                    {
                        logOut("setImportTxt.GOTO= " + tags[0]);
                        preline.Add("<Cut type=\"control\">");
                        preline.Add(string.Format("<JumpLabel name=\"{0}\"/>", tags[1]));
                        preline.Add(string.Format("<JumpFile name=\"{0}\"/>", tags[2]));
                        preline.Add("</Cut>");
                        continue;
                    }
                    //ラベルタグ<?GOTO name>
                    var tags2 = GetXmlTags(s, new Regex(@"<\?GOTO\s+(.+)\s*\?>"));
                    if (tags2.Length != 0)
                    {
                        logOut("setImportTxt.GOTO= " + tags2[0]);
                        preline.Add("<Cut type=\"control\">");
                        preline.Add(string.Format("<JumpLabel name=\"{0}\"/>", tags2[1]));
                        preline.Add("</Cut>");
                        continue;
                    }
                }
                {
                    //ラベル・ファイルコール移動タグ<?GOSUBtag name>
                    var tags = GetXmlTags(s, new Regex(@"<\?GOSUB\s+(.+)\s+(.+)\s*\?>"));
                    // ControlCall type 1 marks a call; parseStandard copies it into controlCall,
                    // and RETURN below emits type 2 the same way.
                    if (tags.Length != 0)
                    {
                        logOut("setImportTxt.GOSUB= " + tags[0]);
                        preline.Add("<Cut type=\"control\">");
                        preline.Add("<ControlCall type=\"1\"/>");
                        preline.Add(string.Format("<JumpLabel name=\"{0}\"/>", tags[1]));
                        preline.Add(string.Format("<JumpFile name=\"{0}\"/>", tags[2]));
                        preline.Add("</Cut>");
                        continue;
                    }
                    //ラベルコール移動タグ<?GOSUBtag name>
                    var tags2 = GetXmlTags(s, new Regex(@"<\?GOSUB\s+(.+)\s*\?>"));
                    if (tags2.Length != 0)
                    {
                        logOut("setImportTxt.GOSUB= " + tags2[0]);
                        preline.Add("<Cut type=\"control\">");
                        preline.Add("<ControlCall type=\"1\"/>");
                        preline.Add(string.Format("<JumpLabel name=\"{0}\"/>", tags2[1]));
                        preline.Add("</Cut>");
                        continue;
                    }
                }
                {
                    //リターンタグ<?RETURN>
                    var tags = GetXmlTags(s, new Regex(@"<\?\s*RETURN\s*\?>"));
                    if (tags.Length != 0)
                    {
                        logOut("setImportTxt.RETURN= " + tags[0]);
                        preline.Add("<Cut type=\"control\">");
                        preline.Add("<ControlCall type=\"2\"/>");
                        preline.Add("</Cut>");
                        continue;
                    }
                }
                {
                    //コントロールパラメータCut開始タグ
                    var tags = GetXmlTags(s, new Regex(@"<Cut\s+type="));
                    // The test runs on the quote-stripped copy, so `<Cut type="new">` matches;
                    // only lines where `<Cut`, whitespace and `type=` sit together are stamped.
                    if (tags.Length != 0)
                    {
                        string  aa= string.Format("<Cut cutLine=\"{0}\" filetag=\"{1}\" subtitle=\"{2}\"", lineCount, collectTag, subtitle);
                        preline.Add(s.Replace("<Cut", aa));
                        logOut("setImportTxt.lineCount= " + aa);
                        continue;
                    }
                }
                // Every other line, ordinary XML included, goes to the output unchanged.
                preline.Add(s);//現在のテキストをプリセットに追加
            }
        }
        public string HtmlDecode(string s,bool b=false)
        {
            // Null or empty input is returned as it came; numeric character references are left as
            // they are, since only the named entities listed here are replaced.
            if(!string.IsNullOrEmpty(s))
            {
                if (b)
                {
                    s = s.Replace("_", " ");
                }
                s = s.Replace("&nbsp;", " ");
                s = s.Replace("&lt;", "<");
                s = s.Replace("&gt;", ">");
                s = s.Replace("&apos;", "'");
                s = s.Replace("&quot;", "\"");
                // &amp; is decoded last, so "&amp;lt;" yields "&lt;" rather than "<". With b set,
                // underscores become spaces first, so "Part_1" gives "Part 1".
                s = s.Replace("&amp;", "&");
                return s;
            }
            return s;
        }
        public string valueSetter(string s,string tg,XmlNode n)
        {
            // Returns the attribute text, or the current value s when the attribute is missing or
            // empty, so an empty attribute cannot clear a value.
            if (n.Attributes[tg] != null)
            {
                if (!string.IsNullOrEmpty(n.Attributes[tg].Value))
                {
                    return n.Attributes[tg].Value;
                }
                else
                {
                    return s;
                }
            }
            else
            {
                return s;
            }
        }
        public bool valueSetter(bool s, string tg, XmlNode n)
        {
            if (n.Attributes[tg] != null)
            {
                if (!string.IsNullOrEmpty(n.Attributes[tg].Value))
                {
                    // Boolean.Parse accepts "true" or "false" in any case; other text throws, and
                    // the exception ends execParsing with null.
                    return System.Boolean.Parse(n.Attributes[tg].Value);
                }
                else
                {
                    return s;
                }
            }
            else
            {
                return s;
            }
        }
        public int valueSetter(int s, string tg, XmlNode n)
        {
            if (n.Attributes[tg] != null)
            {
                if (!string.IsNullOrEmpty(n.Attributes[tg].Value))
                {
                    // Int32.Parse rejects text such as "1.5" by throwing, which also ends the
                    // parse in execParsing's catch.
                    return System.Int32.Parse(n.Attributes[tg].Value);
                }
                else
                {
                    return s;
                }
            }
            else
            {
                return s;
            }
        }
        public float valueSetter(float s,string tg,XmlNode n)
        {
            if (n.Attributes[tg] != null)
            {
                // Non-numeric text throws here as well; a missing or empty attribute keeps s.
                if (!string.IsNullOrEmpty(n.Attributes[tg].Value))
                {
                    // float.Parse reads the decimal point of the invariant culture.
                    return float.Parse(n.Attributes[tg].Value, CultureInfo.InvariantCulture);
                }
                else
                {
                    return s;
                }
            }
            else
            {
                return s;
            }
        }
        public string valueSetterInner(XmlNode n)
        {
            // InnerText joins the text of all descendant nodes, so markup nested inside the
            // element is dropped and only its text remains.
            if (n.InnerText != null)
            {
                if (!string.IsNullOrEmpty(n.InnerText))
                {
                    return n.InnerText;
                }
                else
                {
                    return string.Empty;
                }
            }
            else
            {
                return string.Empty;
            }
        }
        public avgViewSelectData valueSetterSelecter(XmlNode n,int i)
        {
            // The id comes from the digit in the tag name, not from the element's position; enable
            // and jumplabel keep their defaults when their attributes are absent, and the text is
            // entity-decoded without turning underscores into spaces.
            avgViewSelectData s = new avgViewSelectData();
            s.id = i;
            s.enable = valueSetter(s.enable, "enable", n);
            s.jumplabel = valueSetter(s.jumplabel, "label", n);
            s.text = HtmlDecode(valueSetterInner(n));
            return s;
        }
        //解釈本処理
        public avgViewControlDataLoad execParsing(avgViewControlRoot outobj, string inobj,string fn)
        {
            // Any exception in the parse (malformed XML, a missing type or event attribute, an
            // unparsable number) is caught and null is returned, leaving in outobj the cuts added
            // before the failure; otherwise the last cut object handled is returned.
            try
            {


                avgViewControlDataLoad s = null;
                // Clearing first means cutCount equals the index each appended cut takes in
                // outobj.cuts.
                outobj.cuts.Clear();
                int cutCount = 0;
                int cutInjIdex = -1;
                int i;
                bool isexp = false;
                bool isname = false;
                bool istext = false;
                // Holds the most recent new or over cut; over and select cuts start as copies of
                // it.
                avgViewControlDataLoad  laststage=null;
                outobj.fileName = Path.GetFileName(fn);
                XmlDocument xml = new XmlDocument();
                // With no resolver, DTDs and external entities named in the text are not fetched.
                xml.XmlResolver = null;
                xml.Load(new StringReader(inobj));

                // The root element must carry an event attribute, or the parse ends in the catch;
                // an empty value leaves fileEvent as it was.
                string s1 = xml.DocumentElement.Attributes["event"].Value;
                if(s1 != string.Empty)
                {
                    outobj.fileEvent = s1;
                }
                // ノードを調べる
                XmlNodeList xnlist = xml.GetElementsByTagName("Cut");
                for (i = 0; i < xnlist.Count; i++)
                {

                    XmlNode yournode = xnlist[i];

                    isexp = false;
                    // A Cut without a type attribute throws, which ends the whole parse with null.
                    string tagstring = yournode.Attributes["type"].Value;
                    cutInjIdex = -1;
                    switch (tagstring)
                    {
                        // An exp cut does not replace s: its children are merged into the object
                        // of the previous cut, with no reset, no new entry and no count increase.
                        // If the first Cut is exp, s is still null and the parse returns null.
                        case "exp":
                            isexp = true;
                            break;
                        case "new":
                            s = new avgViewControlDataLoad();
                            break;
                        case "over":
                            // Starts from a copy of laststage, so sprites, camera, lights and
                            // window carry over from the last ordinary cut.
                            s = new avgViewControlDataLoad(laststage);
                            
                            break;
                        case "control":
                            // A fresh object flagged controlCut; these are the cuts that
                            // setImportTxt generates from directives.
                            s = new avgViewControlDataLoad();
                            s.controlCut = true;
                            break;
                        case "select":
                            // Also copied from laststage, but flagged as a selection, so it keeps
                            // the inherited name and text and never becomes a template itself.
                            s = new avgViewControlDataLoad(laststage);
                            s.select_enable = true;
                            
                            break;
                    }


                    if (!isexp)
                    {
                        //共通パラメータ
                        s.cutTag = valueSetter(s.cutTag, "mode", yournode);
                        // cutLine, filetag and subtitle are the attributes stamped by
                        // setImportTxt; on control cuts they are absent and the object's defaults
                        // stay.
                        s.cutLine = valueSetter(s.cutLine, "cutLine", yournode);
                        
                        s.fileTag = valueSetter(s.fileTag, "filetag", yournode);
                        // Underscores become spaces here, so `<?SUBTITLE Chapter_1?>` ends up as
                        // "Chapter 1".
                        s.subTitle =HtmlDecode(valueSetter(s.subTitle, "subtitle", yournode),true);
                        // Jumps, sound effects, selections and moves always start empty for the
                        // cut, so none of them inherit from laststage.
                        s.clearJump();
                        // Ambient sound and voice inherited from laststage survive only when their
                        // next flag was set, by a non-empty Atoms file or by Voice back="true".
                        if (!s.audio.atoms.next)
                        {
                            s.audio.atoms.Clear();
                        }
                        s.audio.sound.Clear();
                        if (!s.audio.voice.next)
                        {
                            s.audio.voice.Clear();
                        }
                        s.select.Clear();
                        s.clearMove();
                        logOut("Cut= " + cutCount.ToString());
                        // Reset here, then set by parseStandard when this cut supplies a non-empty
                        // Name or Text.
                        isname = false;
                        istext = false;
                    }
                    if(isexp)
                    {
                        foreach (XmlNode nd in yournode.ChildNodes)
                        {
                            //対象のCutタグの中身を読み取る
                            parseStandard(s, nd, ref isname, ref istext);
                        }
                        
                    }
                    else
                    {

                        foreach (XmlNode nd in yournode.ChildNodes)
                        {
							//対象のCutタグの中身を読み取る
							parseStandard(s, nd, ref isname, ref istext);
                        }


                        


                        //テキスト初期かチェック
                        if (!s.select_enable)
                        {
                            // When this cut gave no name or text, the values inherited from
                            // laststage are cleared, so an over cut without Text does not show the
                            // previous line again.
                            if (!isname)
                            {
                                s.window.name = string.Empty;
                            }
                            if (!istext)
                            {
                                s.window.text = string.Empty;
                            }
                        }

                        // cutCount is the index this cut takes when appended, so the label points
                        // at this cut.
                        if (!string.IsNullOrEmpty(s.labelname))
                        {
                            outobj.setLabel(cutCount, s.labelname);
                        }


                        if (cutInjIdex >= 0)
                        {
                            outobj.cuts[cutInjIdex] = s.Optimization();
                        }
                        else
                        {
                            outobj.cuts.Add(s.Optimization());
                        }


                        // Only new and over cuts become the template; an over cut after a select
                        // or control cut continues from the stage before them.
                        if(!s.controlCut && !s.select_enable)
                        {
                            // Built with the copy constructor from s after s has been stored.
                            laststage = new avgViewControlDataLoad(s);
                        }



                        // outobj.count is kept equal to the number of non-exp cuts handled so far.
                        cutCount = outobj.count = cutCount + 1;
                        // controlCall is reset on s after the cut was stored, so a following exp
                        // cut that reuses s starts from 0 unless it sets ControlCall itself.
                        s.controlCall = 0;
                    }
                }
                return s;
            }
            catch(Exception)
            {
                return null;
            }
        }

        //データパーサ
        public void parseStandard(avgViewControlDataLoad stage, XmlNode nd, ref bool isname, ref bool istext)
        {
            // Trailing commas and semicolons are stripped from Text and String values with this
            // set.
            char[] cs = new char[] { ',', ';' };
            //コントロールパラメータ
            switch (nd.Name)
            {

                //-セーブタグ制御----
                case "SaveFileTag":
                    // Appended after execParsing has read the filetag attribute, so "ch1" becomes
                    // "ch1saveTagControl;", and each further SaveFileTag in the cut appends the
                    // marker again.
                    stage.fileTag += "saveTagControl;";
                    break;

                case "ControlCall":
                    // Receives 1 from GOSUB and 2 from RETURN cuts built by setImportTxt.
                    stage.controlCall = valueSetter(stage.controlCall, "type", nd);
                    break;
                //--クリア処理---
                case "SpriteClearALL":
                    // Children are handled in document order, so a clear empties only what was set
                    // before it; a Sprite_0 after SpriteClearALL creates that slot again.
                    stage.bg3dimage.image = string.Empty;
                    stage.bgimage.Clear();
                    stage.mainimage.Clear();
                    stage.subimage.Clear();
                    break;
                case "BgSpriteClear":
                    stage.bgimage.Clear();
                    break;
                case "SpriteClear":
                    stage.mainimage.Clear();
                    break;
                case "SubSpriteClear":
                    stage.subimage.Clear();
                    break;

                //---スプライト処理---
                case "BgSprite_0":
                    // Background slots 0 to 7 get a centred pivot of (0.5, 0.5), applied only when
                    // the slot is created here.
                    SetViewImageData(stage.bgimage, nd, 0, 0.5f, 0.5f);
                    break;
                case "BgSprite_1":
                    SetViewImageData(stage.bgimage, nd, 1, 0.5f, 0.5f);
                    break;
                case "BgSprite_2":
                    SetViewImageData(stage.bgimage, nd, 2, 0.5f, 0.5f);
                    break;
                case "BgSprite_3":
                    SetViewImageData(stage.bgimage, nd, 3, 0.5f, 0.5f);
                    break;
                case "BgSprite_4":
                    SetViewImageData(stage.bgimage, nd, 4, 0.5f, 0.5f);
                    break;
                case "BgSprite_5":
                    SetViewImageData(stage.bgimage, nd, 5, 0.5f, 0.5f);
                    break;
                case "BgSprite_6":
                    SetViewImageData(stage.bgimage, nd, 6, 0.5f, 0.5f);
                    break;
                case "BgSprite_7":
                    SetViewImageData(stage.bgimage, nd, 7, 0.5f, 0.5f);
                    break;

                //--移動データ---
                case "BgSpriteM_0":
                    // searchViewImageData creates a missing slot without the pivot defaults of
                    // SetViewImageData; the queued move's z is offset by m_zero, like the sprite's
                    // own position.
                    getAvgViewImageMoveData(searchViewImageData(stage.bgimage, 0), nd,m_zero);
                    break;
                case "BgSpriteM_1":
                    getAvgViewImageMoveData(searchViewImageData(stage.bgimage, 1), nd, m_zero);
                    break;
                case "BgSpriteM_2":
                    getAvgViewImageMoveData(searchViewImageData(stage.bgimage, 2), nd, m_zero);
                    break;
                case "BgSpriteM_3":
                    getAvgViewImageMoveData(searchViewImageData(stage.bgimage, 3), nd, m_zero);
                    break;
                case "BgSpriteM_4":
                    getAvgViewImageMoveData(searchViewImageData(stage.bgimage, 4), nd, m_zero);
                    break;
                case "BgSpriteM_5":
                    getAvgViewImageMoveData(searchViewImageData(stage.bgimage, 5), nd, m_zero);
                    break;
                case "BgSpriteM_6":
                    getAvgViewImageMoveData(searchViewImageData(stage.bgimage, 6), nd, m_zero);
                    break;
                case "BgSpriteM_7":
                    getAvgViewImageMoveData(searchViewImageData(stage.bgimage, 7), nd, m_zero);
                    break;



                //---メインスプライト処理---
                case "Sprite_0":
                    // Main sprite slots 0 to 9 default to a pivot of (0.5, 0), applied only when
                    // the slot is new.
                    SetViewImageData(stage.mainimage, nd, 0, 0.5f, 0f);
                    break;
                case "Sprite_1":
                    SetViewImageData(stage.mainimage, nd, 1, 0.5f, 0f);
                    break;
                case "Sprite_2":
                    SetViewImageData(stage.mainimage, nd, 2, 0.5f, 0f);
                    break;
                case "Sprite_3":
                    SetViewImageData(stage.mainimage, nd, 3, 0.5f, 0f);
                    break;
                case "Sprite_4":
                    SetViewImageData(stage.mainimage, nd, 4, 0.5f, 0f);
                    break;
                case "Sprite_5":
                    SetViewImageData(stage.mainimage, nd, 5, 0.5f, 0f);
                    break;
                case "Sprite_6":
                    SetViewImageData(stage.mainimage, nd, 6, 0.5f, 0f);
                    break;
                case "Sprite_7":
                    SetViewImageData(stage.mainimage, nd, 7, 0.5f, 0f);
                    break;
                case "Sprite_8":
                    SetViewImageData(stage.mainimage, nd, 8, 0.5f, 0f);
                    break;
                case "Sprite_9":
                    SetViewImageData(stage.mainimage, nd, 9, 0.5f, 0f);
                    break;

                //--移動データ---
                case "SpriteM_0":
                    // Moves for main sprite slots 0 to 9; several SpriteM tags for one slot in a
                    // cut each queue a separate move.
                    getAvgViewImageMoveData(searchViewImageData(stage.mainimage, 0), nd, m_zero);
                    break;
                case "SpriteM_1":
                    getAvgViewImageMoveData(searchViewImageData(stage.mainimage, 1), nd, m_zero);
                    break;
                case "SpriteM_2":
                    getAvgViewImageMoveData(searchViewImageData(stage.mainimage, 2), nd, m_zero);
                    break;
                case "SpriteM_3":
                    getAvgViewImageMoveData(searchViewImageData(stage.mainimage, 3), nd, m_zero);
                    break;
                case "SpriteM_4":
                    getAvgViewImageMoveData(searchViewImageData(stage.mainimage, 4), nd, m_zero);
                    break;
                case "SpriteM_5":
                    getAvgViewImageMoveData(searchViewImageData(stage.mainimage, 5), nd, m_zero);
                    break;
                case "SpriteM_6":
                    getAvgViewImageMoveData(searchViewImageData(stage.mainimage, 6), nd, m_zero);
                    break;
                case "SpriteM_7":
                    getAvgViewImageMoveData(searchViewImageData(stage.mainimage, 7), nd, m_zero);
                    break;
                case "SpriteM_8":
                    getAvgViewImageMoveData(searchViewImageData(stage.mainimage, 8), nd, m_zero);
                    break;
                case "SpriteM_9":
                    getAvgViewImageMoveData(searchViewImageData(stage.mainimage, 9), nd, m_zero);
                    break;

                //---サブスプライト処理---
                case "SubSprite_0":
                    // Sub sprite slots 0 to 9 use the centred pivot, as the background slots do.
                    SetViewImageData(stage.subimage, nd, 0, 0.5f, 0.5f);
                    break;
                case "SubSprite_1":
                    SetViewImageData(stage.subimage, nd, 1, 0.5f, 0.5f);
                    break;
                case "SubSprite_2":
                    SetViewImageData(stage.subimage, nd, 2, 0.5f, 0.5f);
                    break;
                case "SubSprite_3":
                    SetViewImageData(stage.subimage, nd, 3, 0.5f, 0.5f);
                    break;
                case "SubSprite_4":
                    SetViewImageData(stage.subimage, nd, 4, 0.5f, 0.5f);
                    break;
                case "SubSprite_5":
                    SetViewImageData(stage.subimage, nd, 5, 0.5f, 0.5f);
                    break;
                case "SubSprite_6":
                    SetViewImageData(stage.subimage, nd, 6, 0.5f, 0.5f);
                    break;
                case "SubSprite_7":
                    SetViewImageData(stage.subimage, nd, 7, 0.5f, 0.5f);
                    break;
                case "SubSprite_8":
                    SetViewImageData(stage.subimage, nd, 8, 0.5f, 0.5f);
                    break;
                case "SubSprite_9":
                    SetViewImageData(stage.subimage, nd, 9, 0.5f, 0.5f);
                    break;

                //---カメラ処理---
                case "CameraPos":
                    // The camera position has no z offset, so pos "0x1x-10" is stored exactly as
                    // written.
                    valueSetterVec(stage.camrrapos.transform.position, "pos", nd, 0f);
                    valueSetterVec(stage.camrrapos.transform.rotation, "rot", nd, 0f);
                    break;

                case "CameraPosM":
                    // Camera moves are queued on camrrapos with an offset of 0, so their scale
                    // derivation divides the raw z by m_zero.
                    getAvgViewImageMoveData(stage.camrrapos, nd, 0f);
                    break;

                case "FollowCamera":
                    stage.followCamera = valueSetter(stage.followCamera, "enable", nd);
                    break;


                //---ライト処理---
                case "DirectLight":
                    // A light element without a val attribute switches that light off and reads
                    // nothing else.
                    getavgViewLightData(stage.lights.direct, nd);
                    break;
                case "PointLight":
                    getavgViewLightData(stage.lights.point, nd);
                    break;
                case "SpotLightLeft":
                    getavgViewLightData(stage.lights.spotL, nd);
                    break;
                case "SpotLightRight":
                    getavgViewLightData(stage.lights.spotR, nd);
                    break;


                //---ウィンドウ処理---
                case "FixImage":
                    // valueSetter keeps the previous image when file is missing or empty, so the
                    // enable flag follows whatever image remains.
                    stage.window.fiximage = valueSetter(stage.window.fiximage, "file", nd);
                    stage.window.fiximage_enable = !string.IsNullOrEmpty(stage.window.fiximage);
                    break;
                case "FaceImage":
                    stage.window.faceimage = valueSetter(stage.window.faceimage, "file", nd);
                    stage.window.faceimage_enable = !string.IsNullOrEmpty(stage.window.faceimage);
                    break;
                case "WindowImage":
                    // Unlike FixImage and FaceImage, no enable flag is derived from the window
                    // image.
                    stage.window.windowimage = valueSetter(stage.window.windowimage, "file", nd);
                    break;
                case "WindowEnable":
                    stage.window_enable = valueSetter(stage.window_enable, "enable", nd);
                    break;

                case "Name":
                    // An empty Name leaves isname false, so execParsing clears the name afterwards
                    // anyway.
                    stage.window.name = HtmlDecode(valueSetterInner(nd));
                    if (!string.IsNullOrEmpty(stage.window.name))
                    {
                        isname = true;
                    }
                    break;
                case "Text":
                    string ss = valueSetterInner(nd);
                    // Empty Text is ignored completely: window_enable and istext stay as they
                    // were.
                    if (string.IsNullOrEmpty(ss))
                    {
                        break;
                    }
                    stage.window_enable = true;
                    // TrimEnd with an empty array trims whitespace, then the second pass trims
                    // commas and semicolons: "Hello;,\n" becomes "Hello", but "Hi; ," becomes "Hi;
                    // " because the whitespace pass runs first.
                    ss = nd.InnerText.TrimEnd(new char[] { });
                    ss = ss.TrimEnd(cs);
                    istext = true;
                    stage.window.text =HtmlDecode(ss);
                    break;
                case "String0":
                    // Same trimming as Text but with no entity decoding and no istext flag, so
                    // these strings are not cleared after the cut.
                    string s0 = valueSetterInner(nd);
                    if (string.IsNullOrEmpty(s0))
                    {
                        break;
                    }
                    s0 = nd.InnerText.TrimEnd(new char[] { });
                    s0 = s0.TrimEnd(cs);
                    stage.window.str[0] = s0;
                    break;
                case "String1":
                    string s1 = valueSetterInner(nd);
                    if (string.IsNullOrEmpty(s1))
                    {
                        break;
                    }
                    s1 = nd.InnerText.TrimEnd(new char[] { });
                    s1 = s1.TrimEnd(cs);
                    stage.window.str[1] = s1;
                    break;
                case "String2":
                    string s2 = valueSetterInner(nd);
                    if (string.IsNullOrEmpty(s2))
                    {
                        break;
                    }
                    s2 = nd.InnerText.TrimEnd(new char[] { });
                    s2 = s2.TrimEnd(cs);
                    stage.window.str[2] = s2;
                    break;

                //---エフェクト系---
                case "Trans":
                    // The three Trans elements each set one field of the fixed transition:
                    // enabled, time and image.
                    stage.effect.fixdis_enabled = valueSetter(stage.effect.fixdis_enabled, "enable", nd);
                    break;
                case "TransTime":
                    stage.effect.fixdis_time = valueSetter(stage.effect.fixdis_time, "time", nd);
                    break;
                case "TransImage":
                    stage.effect.fixeffect = valueSetter(stage.effect.fixeffect, "file", nd);
                    break;

                //--ラベル
                case "LabelName":
                    // execParsing registers this name against the cut's index through setLabel.
                    stage.labelname = valueSetter(stage.labelname, "name", nd);
                    break;
                //--ジャンプ
                case "JumpLabel":
                    // JumpLabel, JumpFile and JumpOption come from the GOTO, GOSUB and QUIT
                    // directives; clearJump empties them at the start of each non-exp cut.
                    stage.jumplabel = valueSetter(stage.jumplabel, "name", nd);
                    break;
                case "JumpFile":
                    stage.jumpfile = valueSetter(stage.jumpfile, "name", nd);
                    break;
                case "JumpOption":
                    stage.jumpOtption = valueSetter(stage.jumpOtption, "name", nd);
                    break;

                //--プレイベント
                case "PreEventTxt":
                    // Options come from the element's text split on commas; empty text keeps the
                    // previous option list, and this form never tests a return value.
                    stage.preEvent.func = valueSetter(stage.preEvent.func, "func", nd);
                    if (!string.IsNullOrEmpty(nd.InnerText))
                    {
                        stage.preEvent.option = new List<string>(nd.InnerText.Split(','));
                    }
                    stage.preEvent.returnType = false;
                    break;

                case "PreEvent":
                    //IFなら0
                    stage.preEvent.func = valueSetter(stage.preEvent.func, "func", nd);
                    // An empty or missing arg leaves the option list as it was.
                    string args = valueSetter(string.Empty, "arg", nd);
                    if (!string.IsNullOrEmpty(args))
                    {
                        stage.preEvent.option = new List<string>(args.Split(','));
                    }

                    //リターン
                    args = valueSetter(string.Empty, "label", nd);
                    // Only a label list turns on returnType, and testMode is read only in that
                    // case, which matches the IF directives; the EXEC forms give no label and end
                    // with returnType false.
                    if (!string.IsNullOrEmpty(args))
                    {
                        stage.preEvent.returnType = true;
                        stage.preEvent.label = new List<string>(args.Split(','));
                        stage.preEvent.testMode =valueSetter(stage.preEvent.testMode,"test",nd);
                    }
                    else
                    {
                        stage.preEvent.returnType = false;
                    }
                    break;

                case "SelectEvent":
                    //IF無し
                    stage.preEvent.func = valueSetter(stage.preEvent.func, "func", nd);
                    // Like PreEvent without labels: returnType is always false, but test is still
                    // read.
                    string args2 = valueSetter(string.Empty, "arg", nd);
                    if(!string.IsNullOrEmpty(args2))
                    {
                        stage.preEvent.option = new List<string>(args2.Split(','));
                    }

                    stage.preEvent.returnType = false;
                    stage.preEvent.testMode = valueSetter(stage.preEvent.testMode, "test", nd);
                    break;



                //--ウェイト設定
                case "PreWait":
                    // Both waits read the time attribute and keep their current value when it is
                    // absent.
                    stage.preWait = valueSetter(stage.preWait, "time", nd);
                    break;
                case "PostWait":
                    stage.postWait = valueSetter(stage.postWait, "time", nd);
                    break;

                //--音声設定
                case "Bgm":
                    // The BGM is not reset per cut, so a cut copied from laststage keeps the
                    // previous file unless it names a new one.
                    stage.audio.bgm.file = valueSetter(stage.audio.bgm.file, "file", nd);
                    break;
                case "Voice":
                    stage.audio.voice.file = valueSetter(stage.audio.voice.file, "file", nd);
                    // The back flag ends up in voice.next, which execParsing checks before
                    // clearing the voice at the start of the next cut; a missing flag means false.
                    string al = valueSetter(string.Empty, "back", nd);
                    if (!string.IsNullOrEmpty(al))
                    {
                        stage.audio.voice.next = System.Boolean.Parse(al);
                    }
                    else
                    {
                        stage.audio.voice.next = false;
                    }
                    break;

                // Every Sound element appends a new entry and the digit in the name is not stored,
                // so the list order is the tag order.
                case "Sound_0":
                    SetSoundData(stage.audio.sound, nd);
                    break;
                case "Sound_1":
                    SetSoundData(stage.audio.sound, nd);
                    break;
                case "Sound_2":
                    SetSoundData(stage.audio.sound, nd);
                    break;
                case "Sound_3":
                    SetSoundData(stage.audio.sound, nd);
                    break;
                case "Sound_4":
                    SetSoundData(stage.audio.sound, nd);
                    break;

                //--環境音
                case "Atoms":
                    // next is true exactly when a file name remains, which keeps the ambient sound
                    // across following cuts.
                    stage.audio.atoms.file = valueSetter(stage.audio.atoms.file, "file", nd);
                    stage.audio.atoms.next = !string.IsNullOrEmpty(stage.audio.atoms.file);
                    break;

                case "CameraFxEnable":
                    // Each camera effect flag reads the enable attribute and keeps its current
                    // value when it is absent.
                    stage.effect.cam_efx_enable = valueSetter(stage.effect.cam_efx_enable, "enable", nd);
                    break;
                case "Camfx_blur":
                    stage.effect.cam_efx_blur = valueSetter(stage.effect.cam_efx_blur, "enable", nd);
                    break;
                case "Camfx_gray":
                    stage.effect.cam_efx_gray = valueSetter(stage.effect.cam_efx_gray, "enable", nd);
                    break;
                case "Camfx_sepia":
                    stage.effect.cam_efx_sepia = valueSetter(stage.effect.cam_efx_sepia, "enable", nd);
                    break;
                case "Camfx_glow":
                    stage.effect.cam_efx_glow = valueSetter(stage.effect.cam_efx_glow, "enable", nd);
                    break;

                //--選択肢
                case "Select_0":
                    // The id comes from the tag name, but entries are appended in document order,
                    // so list order follows the XML rather than the ids.
                    stage.select.Add(valueSetterSelecter(nd, 0));
                    break;
                case "Select_1":
                    stage.select.Add(valueSetterSelecter(nd, 1));
                    break;
                case "Select_2":
                    stage.select.Add(valueSetterSelecter(nd, 2));
                    break;
                case "Select_3":
                    stage.select.Add(valueSetterSelecter(nd, 3));
                    break;
                case "Select_4":
                    stage.select.Add(valueSetterSelecter(nd, 4));
                    break;
                case "Select_5":
                    stage.select.Add(valueSetterSelecter(nd, 5));
                    break;
                case "Select_6":
                    stage.select.Add(valueSetterSelecter(nd, 6));
                    break;
                case "Select_7":
                    stage.select.Add(valueSetterSelecter(nd, 7));
                    break;
            }
        }
        //汎用頂点データ検索
        public avgViewImageData searchViewImageData(List<avgViewImageData> d, int n)
        {
            // -1 yields null; any other id returns the existing slot or appends a new one with
            // only its id set.
            if (n == -1)
            {
                return null;
            }
            avgViewImageData m = d.Find(a => a.id == n);
            if (m == null)
            {
                m = new avgViewImageData();
                m.id = n;
                d.Add(m);
            }

            return m;
        }
        //汎用頂点データ割当て
        public void SetViewImageData(List<avgViewImageData> d, XmlNode nd, int n,float pw,float ph)
        {
            // An existing slot is updated in place, so attributes missing from this tag keep the
            // values set earlier in the cut or inherited from laststage.
            avgViewImageData m = d.Find(a => a.id == n);
            if (m == null)
            {
                m = new avgViewImageData();
                m.pivot.x = pw;
                m.pivot.y = ph;
                m.id = n;
                d.Add(m);
            }
            getAvgViewImageData(m, nd);
        }
        //アイテムデータ割当て
        public void SetSoundData(List<avgViewAudioData.ValueData> d, XmlNode nd)
        {
            // A fresh entry for each call; file and delay keep the entry's defaults when their
            // attributes are absent.
            avgViewAudioData.ValueData m = new avgViewAudioData.ValueData();
            m.file = valueSetter(m.file, "file", nd);
            m.delay = valueSetter(m.delay, "delay", nd);
            d.Add(m);
        }


        public void getavgViewLightData(avgViewLightData.ValueData d, XmlNode nd)
        {
            if (nd.Attributes["val"] == null)
            {
                d.enable = false;
                return;
            }

            d.enable = true;
            d.intensity = valueSetter(d.intensity, "val", nd);
            // The position's z gets the m_zero offset while rotation gets none; range and angle
            // keep their values when absent.
            valueSetterVec(d.position, "pos", nd, m_zero);
            valueSetterColor(d.color, "color", nd);
            valueSetterVec(d.rotation, "rot", nd, 0);
            d.range = valueSetter(d.range, "range", nd);
            d.angle = valueSetter(d.angle, "angle", nd);
        }
        public string[] getDataStringArray(string[] t)
        {
            // Pads or truncates to exactly 20 entries: a 3-element input gives its 3 values
            // followed by 17 nulls, and extra entries beyond 20 are dropped.
            string[] a = new string[20];
            for (int i = 0; i < 20; i++)
            {
                if (i < t.Length)
                {
                    a[i] = t[i];
                }
                else
                {
                    a[i] = null;
                }
            }
            return a;
        }
        //使い方チェック文字
        bool checkSplitText(string s)
        {
            // Empty text, the word "null" and "*" all count as no value.
            return (!string.IsNullOrEmpty(s) && s != "null" && s != "*");
        }


        //２次元ベクトル読み取り
        public void valueSetterVec2d(Vector2Serializer d, string tg, XmlNode n)
        {
            // A value such as "0.5x0" sets x 0.5 and y 0; a missing or empty attribute leaves the
            // vector unchanged.
            if (n.Attributes[tg] != null)
            {
                if (!string.IsNullOrEmpty(n.Attributes[tg].Value))
                {
                    float[] x = getXparse(n.Attributes[tg].Value);
                    d.x = x[0];
                    d.y = x[1];
                }
            }
        }
        //３次元ベクトル読み取り
        public void valueSetterVec(Vector3Serializer d, string tg, XmlNode n, float x)
        {
            // pos "1x2x3" with offset x sets (1, 2, 3 + x); the value needs at least three
            // components.
            if (n.Attributes[tg] != null)
            {
                if (!string.IsNullOrEmpty(n.Attributes[tg].Value))
                {
                    float[] xs = getXparse(n.Attributes[tg].Value);
                    d.x = xs[0];
                    d.y = xs[1];
                    d.z = xs[2] + x;
                }
            }
        }
        //３次元スケール読み取り
        public void valueSetterVecScale(Vector3Serializer d, string tg, XmlNode n, float z)
        {
            // When the third component is 0, x and y are derived from z / m_zero, z is set to 1,
            // and only the signs of the first two components are kept. With the default offset and
            // pos z written as 0, z equals m_zero, so scale "-1x1x0" gives (-1, 1, 1); any nonzero
            // third component copies all three values as written.
            if (n.Attributes[tg] != null)
            {
                if (!string.IsNullOrEmpty(n.Attributes[tg].Value))
                {
                    float[] xs = getXparse(n.Attributes[tg].Value);
                    if (xs[2] == 0)
                    {
                        d.x = z / m_zero;
                        d.y = z / m_zero;
                        d.z = 1;

                        if (xs[0] < 0)
                        {
                            d.x *= -1;

                        }
                        if (xs[1] < 0)
                        {
                            d.y *= -1;
                        }
                    }
                    else
                    {
                        d.x = xs[0];
                        d.y = xs[1];
                        d.z = xs[2];
                    }
                }
            }
        }
        //カラー読み取り
        public void valueSetterColor(ColorSerializer d, string tg, XmlNode n)
        {
            // Three components give an opaque colour, so "1x0.5x0" gets alpha 1, while
            // "1x0.5x0x0.25" sets alpha 0.25.
            if (n.Attributes[tg] != null)
            {
                if (!string.IsNullOrEmpty(n.Attributes[tg].Value))
                {
                    float[] xs = getXparse(n.Attributes[tg].Value);
                    d.r = xs[0];
                    d.g = xs[1];
                    d.b = xs[2];
                    d.a = xs.Length <= 3 ? 1 : xs[3];
                }
            }
        }
        //アイテム
        public void getAvgViewImageData(avgViewImageData d, XmlNode nd)
        {
            // A file attribute that is present but empty clears the image and disables the slot,
            // unlike valueSetter, which would keep the old name.
            if (nd.Attributes["file"] != null)
            {
                d.image = nd.Attributes["file"].Value;
                d.enable = !string.IsNullOrEmpty(d.image);
            }

            valueSetterVec(d.transform.position, "pos", nd, m_zero);
            valueSetterVec(d.transform.rotation, "rot", nd, 0);
            // Scale is read after the position because its derivation uses the z value just set.
            valueSetterVecScale(d.transform.scale, "scale", nd, d.transform.position.z);
            valueSetterColor(d.color, "color", nd);
            d.bill = valueSetter(d.bill, "bill", nd);
            d.addimage[0] = valueSetter(d.addimage[0], "add0", nd);
            d.addimage[1] = valueSetter(d.addimage[1], "add1", nd);
            d.abs = valueSetter(d.abs, "abs", nd);
            valueSetterVec2d(d.pivot, "pivot", nd);
            d.flip = valueSetter(d.flip, "flip", nd);
        }
        //アイテム移動データ
        public avgViewImageData getAvgViewImageMoveData(avgViewImageData m, XmlNode nd, float ex)
        {
            avgViewImageMoveData d = new avgViewImageMoveData();

            // Enum.Parse is case-sensitive; an unknown name falls back to easeOutQuad, a numeric
            // string such as "3" gives easeInCubic, and a missing attribute leaves moveMode at its
            // default.
            if (nd.Attributes["int"] != null)
            {
                string s = nd.Attributes["int"].Value;
                try
                {
                    d.moveMode = (int)Enum.Parse(typeof(typeString), s, false);
                }
                catch
                {
                    d.moveMode = (int)typeString.easeOutQuad;
                }
            }
            valueSetterVec(d.transform.position, "pos", nd, ex);
            valueSetterVec(d.transform.rotation, "rot", nd, 0);
            // Uses the move's own z, which already includes the offset ex, or the default z of the
            // new move when pos is absent.
            valueSetterVecScale(d.transform.scale, "scale", nd, d.transform.position.z);
            valueSetterColor(d.color, "color", nd);
            d.moveTime = valueSetter(d.moveTime, "time", nd);
            d.moveDelay = valueSetter(d.moveDelay, "delay", nd);
            d.moveLoop = valueSetter(d.moveLoop, "loop", nd);
            d.moveNext = valueSetter(d.moveNext, "next", nd);
            // Every call appends a move to the slot, so moves queue in the order their tags
            // appear.
            m.moveData.Add(d);
            return m;
        }

        //×を区切り文字にしてSplit
        public float[] getXparse(string s)
        {
            // Splits on a lowercase ASCII x, so "1.5x-2x0" gives [1.5, -2, 0]; empty input returns
            // null, and a component that is not a number throws.
            if (string.IsNullOrEmpty(s))
            {
                return null;
            }
            string[] str = s.Split('x');
            float[] f = new float[str.Length];
            for (int i = 0; i < str.Length; i++)
            {
                f[i] = float.Parse(str[i], CultureInfo.InvariantCulture);
            }
            return f;
        }

    }
}
