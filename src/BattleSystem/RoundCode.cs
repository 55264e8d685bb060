/*
 * Carries a round's number, week, time, cut-in flag and optional plate text, and converts them to
 * and from key=value options through the _options list of OptionDecoder.
 */
using System;
using System.Collections.Generic;

namespace BattleSystem
{
    public class RoundCode : OptionDecoder
    {
        public String plate = String.Empty;

        /// <summary>
        /// Defaults to 5, and Decode leaves it at 5 when no value entry is present.
        /// </summary>
        public Int32 value = 5;

        public Int32 week;

        public Int32 time;

        public Boolean cutin;

        private List<String> W = new List<String>
        {
            "火",
            "水",
            "風",
            "土",
            "光",
            "闇"
        };

        public void View()
        {
        }

        public String Encode()
        {
            this._options.Clear();
            this._options.Add("round");
            this._options.Add(String.Format("value={0}", this.value));
            this._options.Add(String.Format("week={0}", this.week));
            this._options.Add(String.Format("time={0}", this.time));
            // cutin is a bare flag with no value. It is written only when true, and Decode sets it
            // to true when it appears but never to false.
            if (this.cutin)
            {
                this._options.Add("cutin");
            }
            // plate is left out when null or empty, so decoding keeps the empty default.
            if (!String.IsNullOrEmpty(this.plate))
            {
                this._options.Add(String.Format("plate={0}", this.plate));
            }
            return Save(this._options.ToArray());
        }

        public void Decode(String[] _tag)
        {
            Load(_tag);
            foreach (String s in this._options)
            {
                if (s != null)
                {
                    String[] array = s.Split(new Char[]
                    {
                        '='
                    });
                    // Keys are matched by substring after splitting on '='; the leading round
                    // entry contains none of them and is skipped.
                    if (array[0].Contains("value"))
                    {
                        this.value = Int32.Parse(array[1]);
                    }
                    else if (array[0].Contains("week"))
                    {
                        this.week = Int32.Parse(array[1]);
                    }
                    else if (array[0].Contains("time"))
                    {
                        this.time = Int32.Parse(array[1]);
                    }
                    else if (array[0].Contains("plate"))
                    {
                        this.plate = array[1];
                    }
                    else if (array[0].Contains("cutin"))
                    {
                        this.cutin = true;
                    }
                }
            }
        }
    }
}
