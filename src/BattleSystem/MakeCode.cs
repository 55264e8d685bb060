/*
 * Describes a unit to create and converts it to and from a tag string that starts with make.
 * Encode always writes the keyed fields, even when they are empty. It adds leader, target and
 * surprise only when they are set. Decode matches each token by key substring and keeps a field's
 * current value when the token's value is empty, except for powered, unit and file.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;

namespace BattleSystem
{
    public class MakeCode : OptionDecoder
    {
        public int powered;
        public int unit;
        public string file;
        public string rank;
        public string image;
        public string name;
        public List<int> status;
        public int job;
        public List<string> divine;
        public bool leader;
        public bool target;
        public int surprise;

        public MakeCode()
        {
            status = new List<int>();
            divine = new List<string>();
        }

        public void View()
        {
            string _divine = " [divine]     加護：";
            foreach (string s in divine)
            {
                _divine += s + ",";
            }
        }

        public string Encode()
        {
            _options.Clear();
            _options.Add("make");
            _options.Add(string.Format("powered={0}", powered));
            _options.Add(string.Format("unit={0}", unit));
            _options.Add(string.Format("file={0}", file));
            _options.Add(string.Format("rank={0}", rank));
            _options.Add(string.Format("image={0}", image));
            _options.Add(string.Format("name={0}", name));
            // Numbers are joined with '/', so 10, 20 and 30 give status=10/20/30. An empty list
            // gives "status=".
            _options.Add(string.Format("status={0}", string.Join("/", status.ConvertAll(a => a.ToString()).ToArray())));
            _options.Add(string.Format("job={0}", job));
            // Entries are joined with no separator, and Decode splits the value back into
            // one-character entries. Only single-character entries come back as they were: a and b
            // give divine=ab and decode to a and b again.
            _options.Add(string.Format("divine={0}", string.Join("", divine.ToArray())));
            if (leader)
            {
                _options.Add("leader");
            }
            if (target)
            {
                _options.Add("target");
            }
            // surprise is written only when above 0, so zero or a negative value is not carried in
            // the tag.
            if (surprise > 0)
            {
                _options.Add(string.Format("surprise={0}", surprise));
            }
            return Save(_options.ToArray());
        }

        public void Decode(string[] _tag)
        {
            // Keys are tested with Contains in the order below and the first match wins; none of
            // these keys contains an earlier one. Bare tokens such as leader have no '=', which
            // works because their branches never read opt[1].
            Load(_tag);

            foreach (string option in _options)
            {
                if (option != null)
                {
                    string[] opt = option.Split('=');
                    if (opt[0].Contains("powered"))
                    {
                        // powered and unit are parsed without an empty check, so they need a
                        // number. file accepts an empty value.
                        powered = int.Parse(opt[1]);
                    }
                    else if (opt[0].Contains("unit"))
                    {
                        unit = int.Parse(opt[1]);
                    }
                    else if (opt[0].Contains("file"))
                    {
                        file = opt[1];
                    }
                    else if (opt[0].Contains("rank"))
                    {
                        if (opt[1] != string.Empty) { rank = opt[1]; }
                    }
                    else if (opt[0].Contains("image"))
                    {
                        if (opt[1] != string.Empty) { image = opt[1]; }
                    }
                    else if (opt[0].Contains("name"))
                    {
                        if (opt[1] != string.Empty) { name = opt[1]; }
                    }
                    else if (opt[0].Contains("status"))
                    {
                        if (opt[1] != string.Empty)
                        {
                            // status and divine append to their lists, which Decode does not clear
                            // first.
                            string[] values = opt[1].Split('/');
                            foreach (var value in values)
                            {
                                status.Add(int.Parse(value));
                            }
                        }
                    }
                    else if (opt[0].Contains("job"))
                    {
                        if (opt[1] != string.Empty) { job = int.Parse(opt[1]); }
                    }
                    else if (opt[0].Contains("divine"))
                    {
                        if (opt[1] != string.Empty)
                        {
                            for (int x = 0; x < opt[1].Length; x++)
                            {
                                divine.Add(opt[1].Substring(x, 1));
                            }
                        }
                    }
                    else if (opt[0].Contains("leader"))
                    {
                        leader = true;
                    }
                    else if (opt[0].Contains("target"))
                    {
                        target = true;
                    }
                    else if (opt[0].Contains("surprise"))
                    {
                        if (opt[1] != string.Empty) { surprise = int.Parse(opt[1]); }
                    }

                }
            }
        }
    }
}
