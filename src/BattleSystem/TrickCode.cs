/*
 * Carries the settings for a trick cut-in (a power value plus parallel text and file lists) and
 * converts them to and from option strings through OptionDecoder's _options, Save and Load.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using CoreSystem;
using BattleSystem;

namespace BattleSystem {
    public class TrickCode : OptionDecoder {

        public int powered;

        public List<string> text;
        public List<string> file;

        public TrickCode() { text = new List<string>(); file = new List<string>(); }

        public void View() {
        }

        /// <summary>
        /// Rebuilds _options from scratch so each call yields one trickCutin marker and three
        /// key=value entries, with list items joined by '/'. For example, text ["a","b"] becomes
        /// "text=a/b". Items must not contain '/' to come back unchanged from Decode.
        /// </summary>
        public string Encode() {

            _options.Clear();

            _options.Add("trickCutin");
            _options.Add(string.Format("powered={0}", powered));
            _options.Add(string.Format("text={0}", string.Join("/", text.ToArray())));
            _options.Add(string.Format("file={0}", string.Join("/", file.ToArray())));

            return Save(_options.ToArray());
        }

        public void Decode(string[] _tag) {
            Load(_tag);

            // The "trickCutin" marker has no '=' and contains none of the keys, so it is passed
            // over. Keys are matched with Contains, and "powered" is tested first.
            foreach (var temp in _options) {
                if (temp != null) {
                    string[] key = temp.Split('=');

                    if (key[0].Contains("powered")) {
                        powered = int.Parse(key[1]);
                    }

                    else if (key[0].Contains("text")) {

                        // Replaces the whole list, so "text=a/b" gives ["a","b"] and an empty
                        // value gives one empty string.
                        text = key[1].Split('/').ToList();
                       
                    }
                    else if (key[0].Contains("file")) {
                        file = key[1].Split('/').ToList();
                    }
                }
            }
        }

    }
}
