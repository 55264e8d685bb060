/*
 * Holds a game's save state as a string-keyed dictionary of boxed values, plus byte blobs and
 * identifying strings, and moves it between memory and files. The nested GameDatasDatas is the
 * part written to disk. The outer class wraps it, forwards its fields through properties, and
 * keeps a snapshot in its own backup field, which is copied into the inner object only for saving
 * and moved back out after loading. Typed getters read single values by key. The generic Set/Get
 * pairs store whole objects under typeof(T).Name as JSON text, MessagePack bytes, BinaryFormatter
 * bytes or clones, so one type name has one key and must be read back through the same pair that
 * wrote it.
 */
using System.Collections.Generic;
using UnityEngine;
using System.Linq;
using System;
[Serializable]
public class GameDatasData : ICloneable {
	[Serializable]
	public class GameDatasDatas : ICloneable {
		public Dictionary<string,object> flg	= null;
		/// <summary>
		/// Carries the outer object's snapshot only across saveData and loadData; loadData sets it
		/// back to null once the snapshot is moved out.
		/// </summary>
		public byte[] backup	= null;
		public byte[] image		= null;
		public byte[] attache	= null;
		public string gameSeriale	= string.Empty;
		public string eqCode	= string.Empty;
		public string productName	= string.Empty;

		public GameDatasDatas() {
			flg	= new Dictionary<string,object>();
			backup	= null;
			image	= null;
			attache	= null;
			gameSeriale	= string.Empty;
			eqCode	= string.Empty;
			productName	= string.Empty;
		}
		
		/// <summary>
		/// Null and primitive flag values are copied by value; every other value must implement
		/// ICloneable or the cast throws. Strings pass that test and come back as the same
		/// instance. Byte arrays get their own copies, and the string fields are shared because
		/// strings are immutable.
		/// </summary>
		public object Clone() {
			GameDatasDatas cp	= new GameDatasDatas();
			foreach( KeyValuePair<string,object> t in this.flg ) {
				if( t.Value == null || t.Value.GetType().IsPrimitive == true ) {
					cp.flg.Add(t.Key,t.Value);
				}
				else {
					cp.flg.Add(t.Key,((ICloneable)t.Value).Clone());
				}
			}
			cp.backup	= this.backup == null ? null : (byte[])this.backup.Clone();
			cp.image	= this.image == null ? null : (byte[])this.image.Clone();
			cp.attache	= this.attache == null ? null : (byte[])this.attache.Clone();
			cp.gameSeriale	= this.gameSeriale;
			cp.eqCode		= this.eqCode;
			cp.productName	= this.productName;
			return cp;
		}
		public void SetSeriale(string s,string n) {
			gameSeriale	= s;
			eqCode		= n;
		}
	}
	

	/// <summary>
	/// loadData and loadDataN replace this whole object, so a dictionary obtained earlier through
	/// flg no longer belongs to this instance afterwards.
	/// </summary>
	public GameDatasDatas	m_datas = null;
	/// <summary>
	/// Snapshot of the flag dictionary written by Stor and read by Restor; it stays null until Stor
	/// runs or a loaded file carries one.
	/// </summary>
	public byte[] backup	= null;
	public Dictionary<string,object> flg {
		get {
			return this.m_datas.flg;
		}
	}
	public byte[] image {
		get {
			return this.m_datas.image;
		}
		set {
			this.m_datas.image  = value;
		}
	}
	public string gameSeriale {
		get {
			return this.m_datas.gameSeriale;
		}
		set {
			this.m_datas.gameSeriale  = value;
		}
	}
	public string eqCode {
		get {
			return this.m_datas.eqCode;
		}
		set {
			this.m_datas.eqCode  = value;
		}
	}
	public string productName {
		get {
			return this.m_datas.productName;
		}
		set {
			this.m_datas.productName  = value;
		}
	}
	public int Count {
		get {
			return this.m_datas.flg.Count;
		}
	}
	public GameDatasData() {
		this.m_datas = new GameDatasDatas();
	}
	/// <summary>
	/// Serializes only the flag dictionary, not the blobs or strings; every stored value must be
	/// serializable by BinaryFormatter or Serialize throws.
	/// </summary>
	public void Stor() {
		using( var ms = new System.IO.MemoryStream() ) {
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			bf.Serialize( ms , this.m_datas.flg );
			ms.Position = 0;
			this.backup	= ms.ToArray();
		}
	}
	/// <summary>
	/// Needs a prior Stor or a loaded backup, since a null array makes the MemoryStream constructor
	/// throw. It swaps in a new dictionary object, so references taken earlier from flg still show
	/// the values from before the restore.
	/// </summary>
	public void Restor() {
		using( var ms = new System.IO.MemoryStream( this.backup ) ) {
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			ms.Position = 0;
			this.m_datas.flg = (Dictionary<string,object>)bf.Deserialize( ms );
		}
	}
	
	/// <summary>
	/// A missing key gives 0, 0f or null. A present value boxed as another type makes the unboxing
	/// cast throw, e.g. a long stored under "hp" fails GetInt("hp").
	/// </summary>
	public int GetInt( string name ) {
		if ( this.m_datas.flg.ContainsKey( name ) ) {
			return (int)this.m_datas.flg[name];
		}
		return 0;
	}
	public float GetFloat( string name ) {
		if ( this.m_datas.flg.ContainsKey( name ) ) {
			return (float)this.m_datas.flg[name];
		}
		return 0.0f;
	}
	public string GetString( string name ) {
		if ( this.m_datas.flg.ContainsKey( name ) ) {
			return (string)this.m_datas.flg[name];
		}
		return null;
	}
	/// <summary>
	/// Get-or-insert: on an empty store GetInt("lv", 1) stores 1 under "lv" and returns 1. The
	/// default must itself be a boxed int, or the cast throws after it has already been stored.
	/// </summary>
	public int GetInt( string name , object value ) {
		if ( this.m_datas.flg.ContainsKey( name ) ) {
			return (int)this.m_datas.flg[name];
		}
		this.m_datas.flg[name] = value;
		return (int)value;
	}
	public float GetFloat( string name , object value ) {
		if ( this.m_datas.flg.ContainsKey( name ) ) {
			return (float)this.m_datas.flg[name];
		}
		this.m_datas.flg[name] = value;
		return (float)value;
	}
	public string GetString( string name , object value ) {
		if ( this.m_datas.flg.ContainsKey( name ) ) {
			return (string)this.m_datas.flg[name];
		}
		this.m_datas.flg[name] = value;
		return (string)value;
	}
	public void DelData( string name ) {
		if ( this.m_datas.flg.ContainsKey( name ) ) {
			this.m_datas.flg.Remove( name ); 
		}
	}
	public void SetData( string name , object value ) {
		this.m_datas.flg[name] = value;
	}
	/// <summary>
	/// Both SetObject overloads add an entry only when the type name is absent and never replace
	/// one; SetData(name, value) overwrites.
	/// </summary>
	public void SetObject<T>() where T : class {
		if ( !this.m_datas.flg.ContainsKey( typeof(T).Name ) ) {
			this.m_datas.flg[typeof(T).Name] = System.Activator.CreateInstance<T>();
		}
	}
	public void SetObject<T>(T obj) where T : class {
		if ( !this.m_datas.flg.ContainsKey( typeof(T).Name ) ) {
			this.m_datas.flg[typeof(T).Name] = obj;
		}
	}
	/// <summary>
	/// Stores and returns the object itself, so edits to it are seen by later GetObject calls and
	/// by Stor.
	/// </summary>
	public T GetObject<T>() where T : class {
		if ( !this.m_datas.flg.ContainsKey( typeof(T).Name ) ) {
			this.m_datas.flg[typeof(T).Name] = System.Activator.CreateInstance<T>();
		}
		return (T)this.m_datas.flg[typeof(T).Name];
	}
	public void DelObject<T>() where T : class {
		if ( this.m_datas.flg.ContainsKey( typeof(T).Name ) ) {
			this.m_datas.flg.Remove( typeof(T).Name );
		}
	}
	/// <summary>
	/// The attachment slot holds one serialized object; each call overwrites it.
	/// </summary>
	public void SetAttache( object obj ) {
		using( var ms = new System.IO.MemoryStream() ) {
			System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
			bf.Serialize( ms , obj );
			this.m_datas.attache = ms.ToArray();
		}
	}
	/// <summary>
	/// With no attachment yet, a new T is created, serialized into the slot and returned. Otherwise
	/// each call returns a freshly deserialized copy, so edits persist only through SetAttache.
	/// </summary>
	public T GetAttache<T>() where T : class {
		T obj = default(T);
		if ( this.m_datas.attache == null ) {
			obj = System.Activator.CreateInstance<T>();
			using( var ms = new System.IO.MemoryStream() ) {
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				bf.Serialize( ms , obj );
				this.m_datas.attache = ms.ToArray();
			}
		}
		else {
			using( var ms = new System.IO.MemoryStream( this.m_datas.attache ) ) {
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				ms.Position = 0;
				obj = (T)bf.Deserialize( ms );
			}
		}
		return obj;
	}
	public void SetJson<T>(T obj) where T : class {
		string name	= typeof(T).Name;
		if ( name != null ) {
			string json	= JsonUtility.ToJson( obj , true );
			this.m_datas.flg[name] = json;
		}
	}
	/// <summary>
	/// A present key is parsed into a new instance on every call. A missing key stores the JSON of
	/// a default T and returns that same default object.
	/// </summary>
	public T GetJson<T>() where T : class {
		string name	= typeof(T).Name;
		if ( !this.m_datas.flg.ContainsKey( name ) ) {
			T obj			= System.Activator.CreateInstance<T>();
			string json		= JsonUtility.ToJson( obj , true );
			this.m_datas.flg[name] = json;
			return obj;
		}
		return JsonUtility.FromJson<T>((string)this.m_datas.flg[name]);
	}
	public void SetPack<T>(T obj) where T : class {
		string name	= typeof(T).Name;
		if ( name != null ) {
			MsgPack.ObjectPacker packer	= new MsgPack.ObjectPacker();
			var bytes	= packer.Pack( obj );
			this.m_datas.flg[name] = bytes;
		}
	}
	/// <summary>
	/// T must implement ICloneable; the stored clone is detached from obj.
	/// </summary>
	public void SetCopy<T>(T obj) where T : class {
		string name	= typeof(T).Name;
		if ( name != null ) {
			this.m_datas.flg[name] = ((ICloneable)obj).Clone();
		}
	}
	/// <summary>
	/// Mirrors GetJson with MessagePack bytes; the stored value must be a byte array, or the cast
	/// throws.
	/// </summary>
	public T GetPack<T>() where T : class {
		string name	= typeof(T).Name;
		if ( !this.m_datas.flg.ContainsKey( name ) ) {
			MsgPack.ObjectPacker packer	= new MsgPack.ObjectPacker();
			T obj			= System.Activator.CreateInstance<T>();
			var bytes		= packer.Pack( obj );
			this.m_datas.flg[name] = bytes;
			return obj;
		}
		MsgPack.ObjectPacker unpacker	= new MsgPack.ObjectPacker();
		return unpacker.Unpack<T>((byte[])this.m_datas.flg[name]);
	}
	/// <summary>
	/// On a missing key the stored instance itself is returned, so edits to it change the store.
	/// Once the key exists, only clones are returned.
	/// </summary>
	public T GetCopy<T>() where T : class {
		string name	= typeof(T).Name;
		if ( !this.m_datas.flg.ContainsKey( name ) ) {
			this.m_datas.flg[name] = System.Activator.CreateInstance<T>();
			return (T)this.m_datas.flg[name];
		}
		return (T)(((ICloneable)this.m_datas.flg[name]).Clone());
	}
	public void SetBinary<T>(T obj) where T : class {
		string name	= typeof(T).Name;
		if ( name != null ) {
			using( System.IO.MemoryStream ms = new System.IO.MemoryStream() ) {
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				bf.Serialize( ms , obj );
				ms.Position = 0;
				this.m_datas.flg[name]	= ms.ToArray();
				
			}
		}
	}
	/// <summary>
	/// A missing key stores the serialized bytes of a new T and returns that instance. A
	/// zero-length stored array returns null. Any other array is deserialized into a new copy.
	/// </summary>
	public T GetBinary<T>() where T : class {
		string name	= typeof(T).Name;
		T obj = default(T);
		if ( !this.m_datas.flg.ContainsKey( name ) ) {
			obj = System.Activator.CreateInstance<T>();
			using( System.IO.MemoryStream ms = new System.IO.MemoryStream() ) {
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				bf.Serialize( ms , obj );
				this.m_datas.flg[name] = ms.ToArray();
			}
		}
		else if ( ((byte[])this.m_datas.flg[name]).Length > 0 ) {
			using( var ms = new System.IO.MemoryStream( (byte[])this.m_datas.flg[name] ) ) {
				System.Runtime.Serialization.Formatters.Binary.BinaryFormatter bf = new System.Runtime.Serialization.Formatters.Binary.BinaryFormatter();
				ms.Position = 0;
				obj = (T)bf.Deserialize( ms );
			}
		}
		return obj;
	}
	/// <summary>
	/// SetData&lt;T&gt; and GetData&lt;T&gt; go through the BinaryFormatter path.
	/// </summary>
	public void SetData<T>(T obj) where T : class {
		this.SetBinary<T>( obj );
	}
	public T GetData<T>() where T : class {
		return GetBinary<T>();
	}
	/// <summary>
	/// Returns whether nm existed before the call, and writes ob when it was absent or cl is true.
	/// For example, with an existing key and cl false it returns true and leaves the value alone.
	/// </summary>
	public bool tryData( string nm , object ob , bool cl ) {
		bool ret	= this.m_datas.flg.ContainsKey(nm);
		if( !ret || cl == true ) {
			this.m_datas.flg[nm]	= ob;
		}
		return ret;
	}
	
	/// <summary>
	/// The snapshot is moved out of the loaded object. If the file held none, this.backup keeps its
	/// earlier value.
	/// </summary>
	public void loadData(string name) {
		this.m_datas	= BinaryLoad.LoadFromBinaryFileZip<GameDatasDatas>(name);
		if( this.m_datas.backup != null ) {
			this.backup	= this.m_datas.backup;
			this.m_datas.backup = null;
		}
	}
	/// <summary>
	/// A null backup leaves whatever m_datas.backup already held. After saving, the snapshot stays
	/// set inside m_datas.
	/// </summary>
	public void saveData(string name) {
		if( this.backup != null ) {
			this.m_datas.backup	= this.backup;
		}
		BinaryLoad.SaveToBinaryFileZip(this.m_datas,name);
	}
	/// <summary>
	/// Reads the uncompressed file. The as cast yields null for any other type, and the next line
	/// then throws NullReferenceException.
	/// </summary>
	public void loadDataN(string name) {
		this.m_datas	= BinaryLoad.LoadFromBinaryFile(name) as GameDatasDatas;
		if( this.m_datas.backup != null ) {
			this.backup	= this.m_datas.backup;
			this.m_datas.backup = null;
		}
	}
	public void saveDataN(string name) {
		if( this.backup != null ) {
			this.m_datas.backup	= this.backup;
		}
		BinaryLoad.SaveToBinaryFile(this.m_datas,name);
	}
	/// <summary>
	/// MemberwiseClone copies the references, then m_datas and backup are replaced by deep copies
	/// so the clone shares no mutable state.
	/// </summary>
	public object Clone() {
		GameDatasData cp	= (GameDatasData)this.MemberwiseClone();
		cp.m_datas	= (GameDatasDatas)this.m_datas.Clone();
		cp.backup	= this.backup == null ? null : (byte[])this.backup.Clone();
		return cp;
	}
}
