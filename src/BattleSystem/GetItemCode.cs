/*
 * Holds collected item ids with their counts and converts them to and from a tag string
 * "makeGetItem gets=...". A count of 1 is written as the bare id and any other count as id;count,
 * and Decode reads both forms back.
 */
using System.Collections.Generic;
using UnityEngine;
using CoreSystem;

namespace BattleSystem
{
    public class GetItemCode : OptionDecoder
    {
        public Dictionary<string, int> gets;

        public GetItemCode()
        {
            gets = new Dictionary<string, int>();
        }

        public string Encode()
        {
            _options.Clear();
            _options.Add("makeGetItem");

            string tempName = "gets=";
            List<string> list = new List<string>();
            foreach (var getName in gets)
            {
                if (getName.Value == 1)
                {
                    list.Add(getName.Key);
                }
                else
                {
                    list.Add(getName.Key + ";" + getName.Value);
                }
            }

            // Entries are joined with '/'. Ids A with count 1 and B with count 3 give gets=A/B;3,
            // and an empty dictionary gives "gets=".
            _options.Add(string.Format("{0}{1}", tempName, string.Join("/", list.ToArray())));
            return Save(_options.ToArray());
        }

        public void Decode(string[] _tag)
        {
            // Entries are added without clearing gets, and Dictionary.Add throws on a key that is
            // already present. The same id must not appear twice.
            Load(_tag);

            foreach (string option in _options)
            {
                if (option != null)
                {
                    string[] opt = option.Split('=');
                    if (opt[0].Contains("gets"))
                    {
                        string[] temp = opt[1].Split('/');
                        List<string> _temp = new List<string>();
                        _temp.AddRange(temp);

                        foreach (string s in _temp)
                        {
                            string[] t = s.Split(';');
                            // Skips the empty piece that "gets=" with no entries produces.
                            if (!string.IsNullOrEmpty(t[0]))
                            {
                                if (t.Length == 1)
                                {
                                    gets.Add(t[0], 1);
                                }
                                else
                                {
                                    gets.Add(t[0], int.Parse(t[1]));
                                }
                            }
                        }
                    }
                }
            }
        }
    }
}
