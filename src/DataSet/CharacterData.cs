/*
 * Records one character's state: the open, captured and end flags, several counters clamped to
 * their ranges, a list of extra IDs and a list of image names. Clamped getters write their clamped
 * value back. List getters either repair each entry in place or build the default list when the
 * list is null. Set and Clone copy the scalars and give the copy its own image list, but the copy
 * shares the exID list with its source.
 */
using System;
using System.Collections.Generic;
using UnityEngine;


namespace DataSet
{
    [Serializable]
    public class CharacterData : ICloneable
    {//キャラ登録
        [SerializeField] int _index; public int index { get { return _index = Math.Min(HDDataSetDef.MAXCHARADATAINDEX, Math.Max(HDDataSetDef.MINCHARADATAINDEX, _index)); } set { _index = value; } }
        [SerializeField] string _id; public string id { get { return _id = _id != null ? _id : HDDataSetDef.NULL; } set { _id = value; } }
        [SerializeField] bool _open; public bool open { get { return _open; } set { _open = value; } }
        [SerializeField] bool _captured; public bool captured { get { return _captured; } set { _captured = value; } }
        [SerializeField] bool _end; public bool end { get { return _end; } set { _end = value; } }
        [SerializeField] int _metamorphosis; public int metamorphosis { get { return _metamorphosis; } set { _metamorphosis = value; } }
        [SerializeField] int _intensification; public int intensification { get { return _intensification; } set { _intensification = value; } }
        [SerializeField] bool _fix; public bool fix { get { return _fix; } set { _fix = value; } }
        [SerializeField] int _dig; public int dig { get { return _dig; } set { _dig = value; } }
        [SerializeField] int _exChanged; public int exChanged { get { return _exChanged; } set { _exChanged = value; } }
        [SerializeField] List<int> _exID;
        /// <summary>
        /// Private, so only this class reaches it; each read clamps the entries into the character
        /// index range, while the default list is filled with MINID.
        /// </summary>
        List<int> exID
        {
            get { if (_exID != null) for (int i = 0; i < _exID.Count; i++)_exID[i] = Math.Min(HDDataSetDef.MAXCHARADATAINDEX, Math.Max(HDDataSetDef.MINCHARADATAINDEX, _exID[i])); else _exID = HDDataSetDef.SetInitialize(HDDataSetDef.CHARACTERDATA_EXID, HDDataSetDef.MINID); return _exID; }
            set { _exID = value; }
        }
        [SerializeField] int _tame; public int tame { get { return _tame = Math.Min(HDDataSetDef.MAXTAME, Math.Max(HDDataSetDef.MINTAME, _tame)); } set { _tame = value; } }
        [SerializeField] int _friend; public int friend { get { return _friend = Math.Min(HDDataSetDef.MAXFRIEND, Math.Max(HDDataSetDef.MINFRIEND, _friend)); } set { _friend = value; } }
        [SerializeField] int _love; public int love { get { return _love = Math.Min(HDDataSetDef.MAXLOVE, Math.Max(HDDataSetDef.MINLOVE, _love)); } set { _love = value; } }
        [SerializeField] int _moved; public int moved { get { return _moved = Math.Min(HDDataSetDef.MAXMOVED, Math.Max(HDDataSetDef.MINMOVED, _moved)); } set { _moved = value; } }
        [SerializeField] List<string> _image;
        public List<string> image
        {
            // On read, null entries become HDDataSetDef.NULL, so callers never get a null element.
            get { if (_image != null) for (int i = 0; i < _image.Count; i++) _image[i] = _image[i] != null ? _image[i] : HDDataSetDef.NULL; else _image = HDDataSetDef.SetInitialize(HDDataSetDef.CHARACTERDATA_IMAGE, HDDataSetDef.NULL); return _image; }
            set { _image = value; }
        }
        public CharacterData()
        {
            _index = HDDataSetDef.MINCHARADATAINDEX;
            _id = HDDataSetDef.NULL;
            _open = false;
            _captured = false;
            _end = false;
            // These counters have no range checks and start at NONINT.
            _metamorphosis = HDDataSetDef.NONINT;
            _intensification = HDDataSetDef.NONINT;
            _fix = false;
            _dig = HDDataSetDef.NONINT;
            _exChanged = HDDataSetDef.NONINT;
            _exID = HDDataSetDef.SetInitialize(HDDataSetDef.CHARACTERDATA_EXID, HDDataSetDef.MINID);
            _tame = HDDataSetDef.MINTAME;
            _friend = HDDataSetDef.MINFRIEND;
            _love = HDDataSetDef.MINLOVE;
            _moved = HDDataSetDef.MINMOVED;
            _image = HDDataSetDef.SetInitialize(HDDataSetDef.CHARACTERDATA_IMAGE, HDDataSetDef.NULL);
        }
        public CharacterData(CharacterData dat)
        {
            Set(dat);
        }
        /// <summary>
        /// Scalars come through the getters and are clamped. _exID receives dat's own list rather
        /// than a copy, so both objects then share it. image is copied into a new list after dat's
        /// getter has replaced any null entries.
        /// </summary>
        public void Set(CharacterData dat)
        {
            _index = dat.index;
            _id = dat.id;
            _open = dat.open;
            _captured = dat.captured;
            _end = dat.end;
            _metamorphosis = dat.metamorphosis;
            _intensification = dat.intensification;
            _fix = dat.fix;
            _dig = dat.dig;
            _exChanged = dat.exChanged;
            _exID = dat.exID;
            _tame = dat.tame;
            _friend = dat.friend;
            _love = dat.love;
            _moved = dat.moved;
            _image = new List<string>(dat.image);
        }

        /// <summary>
        /// After MemberwiseClone the clone shares _exID with this object, and only _image is
        /// copied. That copy reads the raw field, so null entries stay null and a null _image
        /// throws ArgumentNullException.
        /// </summary>
        public object Clone()
        {
            CharacterData clone = (CharacterData)MemberwiseClone();
            clone._image = new List<string>(_image);
            return clone;
        }
    }
}
