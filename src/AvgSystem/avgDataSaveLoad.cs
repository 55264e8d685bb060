/*
 * Saves and loads whole object graphs with BinaryFormatter, either to a file path or from a
 * TextAsset's bytes under Resources. Loads return an untyped object that callers must cast.
 */
using UnityEngine;
using System.IO;
using System.Runtime.Serialization.Formatters.Binary;


namespace AvgSystem{
	public class avgDataSaveLoad {
		
		public object LoadFromBinaryFile( string path ){
			FileStream file = new FileStream( path, FileMode.Open, FileAccess.Read );
			object data = new BinaryFormatter().Deserialize( file );
			file.Close();
			return data;
		}
		public void SaveToBinaryFile( object obj , string path ){
			// FileMode.Create replaces any existing file at the path.
			FileStream file = new FileStream( path , FileMode.Create, FileAccess.Write);
			new BinaryFormatter().Serialize(file, obj );
			file.Close();
		}
		
		
		public object LoadFromBinaryResources( string path ){
			TextAsset txtasset;
			MemoryStream memory;
			// The path is relative to a Resources folder and has no extension; a missing asset
			// gives null here, so reading bytes throws.
			txtasset = Resources.Load(path) as TextAsset;
			memory = new MemoryStream(txtasset.bytes);
			object data = new BinaryFormatter().Deserialize( memory );
			memory.Close();
			return data;
		}
		
	}
}
