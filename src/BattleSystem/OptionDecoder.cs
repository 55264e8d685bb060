/*
 * Shared base for the tag codes. Load splits a token array into the tag word and its options, and
 * Save joins tokens with spaces.
 */
using System.Collections.Generic;
using UnityEngine;

namespace BattleSystem
{
    public abstract class OptionDecoder
    {
        protected string _tagCode;
        protected List<string> _options;

        protected OptionDecoder()
        {
            _options = new List<string>();
        }

        protected void Load(string[] tag)
        {
            // tag must have at least one element. The remaining tokens are appended to _options,
            // which Load does not clear.
            _tagCode = tag[0];
            for (int x = 1; x < tag.Length; x++)
            {
                _options.Add(tag[x]);
            }
        }

        protected string Save(string[] tag)
        {
            return string.Join(" ", tag);
        }
    }
}
