/*
 * Holds one division's battle result and converts it to and from a list of key=value options
 * through the OptionDecoder base, whose _options list both Encode and Decode use. Encode writes a
 * fixed command entry and then each field, joining list fields with a slash. Decode reads back
 * whatever entries Load places in _options.
 */
using System;
using System.Collections.Generic;

namespace BattleSystem
{
    public class ResultDivisionListCode : OptionDecoder
    {
        public List<String> enemysIcon;

        public List<String> playerIcon;

        public List<Int32> hp;

        public Int32 number;

        public Int32 veteran;

        public Int32 damage;

        public String resultText;

        public List<String> resultLog;

        public String basesResult;

        /// <summary>
        /// The lists start empty so that Encode can join them and Decode can append to them without
        /// null checks.
        /// </summary>
        public ResultDivisionListCode()
        {
            this.enemysIcon = new List<String>();
            this.playerIcon = new List<String>();
            this.hp = new List<Int32>();
            this.resultLog = new List<String>();
        }

        public String Encode()
        {
            this._options.Clear();
            this._options.Add("makeDivisionResult");
            // The stored number is written plus one, e.g. 0 is written as number=1.
            this._options.Add(String.Format("number={0}", this.number + 1));
            this._options.Add(String.Format("enemysIcon={0}", String.Join("/", this.enemysIcon.ToArray())));
            this._options.Add(String.Format("playerIcon={0}", String.Join("/", this.playerIcon.ToArray())));
            // hp values are joined as text, e.g. [120, 80] becomes hp=120/80.
            this._options.Add(String.Format("hp={0}", String.Join("/", this.hp.ConvertAll<String>(delegate(Int32 a)
            {
                return a.ToString();
            }).ToArray())));
            this._options.Add(String.Format("veteran={0}", this.veteran));
            this._options.Add(String.Format("damage={0}", this.damage));
            this._options.Add(String.Format("resultText={0}", this.resultText));
            this._options.Add(String.Format("resultLog={0}", String.Join("/", this.resultLog.ToArray())));
            return Save(this._options.ToArray());
        }

        public void Decode(String[] _tag)
        {
            Load(_tag);
            // Each entry is split on '=' and only the text between the first and second '=' is
            // kept, so a value containing '=' is cut short. Keys are matched by substring and the
            // first match wins; the leading makeDivisionResult entry contains none of the keys and
            // is skipped.
            foreach (String s in this._options)
            {
                if (s != null)
                {
                    String[] array = s.Split(new Char[]
                    {
                        '='
                    });
                    if (array[0].Contains("number"))
                    {
                        this.number = Int32.Parse(array[1]);
                    }
                    else if (array[0].Contains("enemysIcon"))
                    {
                        // Decoded entries are appended to whatever the list already holds. Unlike
                        // hp, an empty value such as enemysIcon= adds one empty string.
                        foreach(String item in array[1].Split(new Char[] { '/' }))
                        {
                            this.enemysIcon.Add(item);
                        }
                    }
                    else if (array[0].Contains("playerIcon"))
                    {
                        foreach(String item in array[1].Split(new Char[] { '/' }))
                        {
                            this.playerIcon.Add(item);
                        }
                    }
                    else if (array[0].Contains("hp"))
                    {
                        // An empty hp list encodes as "hp=". Empty entries are skipped when
                        // splitting, so that decodes to an empty list.
                        foreach(String item in array[1].Split(new Char[] { '/' }, StringSplitOptions.RemoveEmptyEntries))
                        {
                            this.hp.Add(Int32.Parse(item));
                        }
                    }
                    else if (array[0].Contains("veteran"))
                    {
                        this.veteran = Int32.Parse(array[1]);
                    }
                    else if (array[0].Contains("damage"))
                    {
                        // Int32.Parse throws on a value that is not numeric.
                        this.damage = Int32.Parse(array[1]);
                    }
                    else if (array[0].Contains("resultText"))
                    {
                        this.resultText = array[1];
                    }
                    else if (array[0].Contains("resultLog"))
                    {
                        foreach(String item in array[1].Split(new Char[] { '/' }))
                        {
                            this.resultLog.Add(item);
                        }
                    }
                    else if (array[0].Contains("basesResult"))
                    {
                        this.basesResult = array[1];
                    }
                }
            }
        }
    }
}
