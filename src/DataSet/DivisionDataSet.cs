/*
 * Holds one division's record as stored in data files, which DivisionDataControl.ReadDataSet turns
 * into DivisionData. Each numeric getter clamps its field into the HDDataSetDef range and writes
 * the clamped value back. Each string getter swaps null for HDDataSetDef.NULL, so reading a
 * property normalizes the stored data. Set copies through those getters but reads the three list
 * fields raw. Both Set and Clone give the copy its own lists, with cloned DiviData entries.
 */
using System.Collections.Generic;
using System;
using CoreSystem;

namespace DataSet
{
	[System.Serializable]
	public class DivisionDataSet : System.ICloneable
	{
		[UnityEngine.SerializeField]
		private int _index;
		/// <summary>
		/// A stored value outside NONINDEX to MAXINDEX reads as the nearer bound, and that bound is
		/// saved back into the field.
		/// </summary>
		public int index {
			get {
				return _index = Math.Min( HDDataSetDef.MAXINDEX, Math.Max(HDDataSetDef.NONINDEX, _index) );
			}
			set {
				_index = value;
			}
		}


		[UnityEngine.SerializeField]
		private string _id;
		public string id {
			get {
				return _id = _id != null ? _id : HDDataSetDef.NULL;
			}
			set {
				_id = value;
			}
		}

		[UnityEngine.SerializeField]
		private string _name;
		public string name {
			get {
				return _name = _name != null ? _name : HDDataSetDef.NULL; 
			}
			set {
				_name = value;
			}
		}

		/// <summary>
		/// Holds one string per text mode, picked by TextResource.IndexMode. The constructor makes
		/// three entries, so IndexMode must be 0 to 2.
		/// </summary>
		[UnityEngine.SerializeField]
		private List<string> _unique;
		public string unique {
			get {
				return _unique[TextResource.IndexMode];
			}
			set {
				_unique[TextResource.IndexMode] = value;
			}
		}

		[UnityEngine.SerializeField]
		private string _troops;
		public string troops{
			get{
				return _troops = _troops != null ? _troops : HDDataSetDef.NULL;
			}
			set{
				_troops = value;
			}
		}

		[UnityEngine.SerializeField]
		private int _dominion;
		public int dominion {
			get {
				return _dominion = Math.Min( HDDataSetDef.MAXDOMINION, Math.Max(HDDataSetDef.MINDOMINION, _dominion) );
			}
			set {
				_dominion = value;
			}
		}

		[UnityEngine.SerializeField]
		private int _leader;
		public int leader {
			get {
				return _leader = Math.Min( HDDataSetDef.MAXLEADER, Math.Max(HDDataSetDef.NONLEADER, _leader) );
			}
			set {
				_leader = value;
			}
		}

		[UnityEngine.SerializeField]
		private int _role;
		public int role {
			get {
				return _role = Math.Min( HDDataSetDef.MAXROLE, Math.Max(HDDataSetDef.MINROLE, _role) );
			}
			set {
				_role = value;
			}
		}

		[UnityEngine.SerializeField]
		private int _move;
		public int move {
			get {
				return _move = Math.Min( HDDataSetDef.MAXMOVE, Math.Max(HDDataSetDef.MINMOVE, _move) );
			}
			set {
				_move = value;
			}
		}

		[UnityEngine.SerializeField]
		private int _ai;
		public int ai {
			get {
				return _ai = Math.Min( HDDataSetDef.MAXAI, Math.Max(HDDataSetDef.MINAI, _ai) );
			}
			set {
				_ai = value;
			}
		}

		[UnityEngine.SerializeField]
		private int _reinforcements;
		public int reinforcements {
			get {
				return _reinforcements 
					= Math.Min(HDDataSetDef.MAXREINFORCEMENTS, Math.Max(HDDataSetDef.NONREINFORCEMENTS, _reinforcements ));
			}
			set {
				_reinforcements = value;
			}
		}


		[UnityEngine.SerializeField]
		private string _bgm;
		public string bgm {
			get {
				return _bgm = _bgm != null ? _bgm : HDDataSetDef.NULL;
			}
			set {
				_bgm = value;
			}
		}

		[UnityEngine.SerializeField]
		private string _bg;
		public string bg {
			get {
				return _bg = _bg != null ? _bg : HDDataSetDef.NULL;
			}
			set {
				_bg = value;
			}
		}

		[UnityEngine.SerializeField]
		private int _force;
		public int force {
			get {
				return _force = Math.Min( HDDataSetDef.MAXFORCE, Math.Max(HDDataSetDef.MINFORCE, _force) ); 
			}
			set {
				_force = value;
			}
		}

		[UnityEngine.SerializeField]
		private int _progress;
		public int progress {
			get {
				return _progress = Math.Min( HDDataSetDef.MAXPROGRESS, Math.Max(HDDataSetDef.MINPROGRESS, _progress) );
			}
			set {
				_progress = value;
			}
		}

		[UnityEngine.SerializeField]
		private List<DiviData> _divs;
		/// <summary>
		/// Created with DIVISIONDATASET_DIVS entries on the first read when the field is null.
		/// </summary>
		public List<DiviData> divs {
			get{
				if (_divs == null) {
					_divs = HDDataSetDef.SetInitialize<DiviData>( HDDataSetDef.DIVISIONDATASET_DIVS );
				}
				return _divs;
			}
			set{
				_divs = value;
			}
		}

		[UnityEngine.SerializeField]
		private int _script;
		public int script {
			get {
				return _script = Math.Min( HDDataSetDef.MAXINDEX, Math.Max(HDDataSetDef.NONINDEX, _script) );
			}
			set {
				_script = value;
			}
		}


		[UnityEngine.SerializeField]
		private List<string> _image1;
		/// <summary>
		/// Replaces any null entries with NULL on every read, and creates the list when it is
		/// missing.
		/// </summary>
		public List<string> image1 {
			get{
				if (_image1 != null) {
					for (int i = 0; i < _image1.Count; i++) {
						_image1 [i] = _image1 [i] != null ? _image1 [i] : HDDataSetDef.NULL;
					}
				}
				else {
					_image1 = HDDataSetDef.SetInitialize<string>( HDDataSetDef.DIVISIONDATASET_IMAGE1, HDDataSetDef.NULL);
				}
				return _image1;
			}
			set{
				_image1 = value;
			}
		}
		//================================================

		public DivisionDataSet()
		{
			_index = HDDataSetDef.NONINDEX; _id = HDDataSetDef.NULL; _name = HDDataSetDef.NULL; 
			_unique = HDDataSetDef.SetInitialize<string>( 3, String.Empty ); _troops = HDDataSetDef.NULL; _dominion = HDDataSetDef.MINDOMINION; _leader = HDDataSetDef.NONLEADER; _role = HDDataSetDef.MINROLE; _move = HDDataSetDef.MINMOVE; 
			// _force starts at NONINT, which the force getter clamps into MINFORCE to MAXFORCE
			// when it is read.
			_ai = HDDataSetDef.AIATT; _reinforcements = HDDataSetDef.NONREINFORCEMENTS; _bgm = HDDataSetDef.NULL; _bg = HDDataSetDef.NULL; _force = HDDataSetDef.NONINT; 
			_progress = HDDataSetDef.MINPROGRESS; _divs = HDDataSetDef.SetInitialize<DiviData>( HDDataSetDef.DIVISIONDATASET_DIVS ); _script = HDDataSetDef.NONINDEX; _image1 = HDDataSetDef.SetInitialize<string>( HDDataSetDef.DIVISIONDATASET_IMAGE1, HDDataSetDef.NULL);
		}

		public DivisionDataSet(DivisionDataSet dat)
		{
			Set(dat);
		}

		public void Set(DivisionDataSet dat)
		{
			// Scalars are read through the getters, so the copy gets clamped, non-null values even
			// when dat's fields were out of range. dat's own stored fields are normalized as a
			// side effect.
			_index 			= dat.index;
			_id 			= dat.id;
			_name 			= dat.name;
			// Lists are read from dat's raw fields, so the getters' lazy creation does not apply
			// and these fields must be non-null here.
			_unique 		= new List<string> (dat._unique);
			_troops 		= dat.troops;
			_dominion 	= dat.dominion;
			_leader 		= dat.leader;
			_role 			= dat.role;
			_move 			= dat.move;
			_ai 			= dat.ai;
			_reinforcements = dat.reinforcements;
			_bgm 			= dat.bgm;
			_bg 			= dat.bg;
			_force 		= dat.force;
			_progress 	= dat.progress;

			_divs 		= new List<DiviData> ();
			foreach (DiviData item in dat._divs) {
				_divs.Add (item.Clone () as DiviData);
			}

			_script = dat.script;
			_image1 = new List<string> (dat._image1);
		}

		public System.Object Clone()
		{
			// The strings are immutable, so sharing them is fine. The lists are copied so the
			// clone owns them, _unique included.
			DivisionDataSet clone = (DivisionDataSet)this.MemberwiseClone();

			// The clone gets its own DiviData objects from each entry's Clone, not the original's
			// references.
			clone._divs = new List<DiviData> ();
			foreach (DiviData item in _divs) {
				clone._divs.Add (item.Clone () as DiviData);
			}

			clone._image1 = new List<string> (_image1);
			clone._unique = new List<string> (_unique);

			return clone;
		}
	}
}
