/*
 * Describes one effect by id, type, target, power and attribute. Values are normalized when read:
 * power is clamped and id falls back to HDDataSetDef.NULL. Target and attribute pass through
 * MyStringExtensions.NTCheckStr with a table from HDDataSetDef. type is returned as stored.
 */
using LitJson;
using System;

namespace DataSet
{
    [Serializable]
    public class Effect : ICloneable
    {
        [UnityEngine.SerializeField]
        private string _id;

        [UnityEngine.SerializeField]
        private string _type;

        [UnityEngine.SerializeField]
        private string _target;

        [UnityEngine.SerializeField]
        private int _power;

        [UnityEngine.SerializeField]
        private string _attribute;

        public string id
        {
            get { return _id = _id ?? HDDataSetDef.NULL; }
            set { _id = value; }
        }

        public string type
        {
            get { return _type; }
            set { _type = value; }
        }

        public string target
        {
            // The stored field is left unchanged here, and the checked result is recomputed on
            // each read.
            get { return MyStringExtensions.NTCheckStr(_target, HDDataSetDef.STREFFECTTARGET, false); }
            set { _target = value; }
        }

        public int power
        {
            get { return _power = Math.Min(HDDataSetDef.MAXEFFECTPOWER, Math.Max(HDDataSetDef.MINEFFECTPOWER, _power)); }
            set { _power = value; }
        }

        public string attribute
        {
            get { return MyStringExtensions.NTCheckStr(_attribute, HDDataSetDef.STREFFECTATTRIBUTE, false); }
            set { _attribute = value; }
        }

        //*---------コンストラクタ---------*//

        public Effect()
        {
            _id = HDDataSetDef.NULL;
            _type = HDDataSetDef.NULL;
            _target = HDDataSetDef.NULL;
            _power = HDDataSetDef.MINEFFECTPOWER;
            _attribute = HDDataSetDef.NULL;
        }

        public Effect(Effect dat)
        {
            Set(dat);
        }

        public void Set(Effect dat)
        {
            _id = dat.id;
            _type = dat.type;
            // Copying through getters means the new Effect stores the checked target and attribute
            // and the clamped power, not the source's raw fields.
            _target = dat.target;
            _power = dat.power;
            _attribute = dat.attribute;
        }

        public object Clone()
        {
            // Every field is a string or an int, so a shallow copy leaves nothing mutable shared.
            return MemberwiseClone();
        }
    }
}
