using System;

/// <summary>
/// Json変換ユーティリティ
/// </summary>
public class JsonMapper {
	/// <summary>
	/// floatデータのやりとりを可能にします
	/// </summary>
    static JsonMapper()
    {
		// floatのシリアライズ時の挙動を変更します
		LitJson.JsonMapper.RegisterExporter((float obj,LitJson.JsonWriter writer) => {
			// Floats are written through the double overload, so float fields can be serialized.
			writer.Write(Convert.ToDouble(obj));
		});
		// floatのデシリアライズ時の挙動を変更します
		LitJson.JsonMapper.RegisterImporter((double input) => {
			// Numbers with a fraction arrive as double; this narrows them back for float fields,
			// and precision beyond float is lost.
			return Convert.ToSingle(input);
		});
		// longのデシリアライズ時の挙動を変更します、intからlongに入れる
		LitJson.JsonMapper.RegisterImporter((int input) => {
			// Small integers arrive as int; this widens them so long fields can be filled.
			return Convert.ToInt64(input);
		});	
    }

    /// <summary>
    /// オブジェクト化
    /// </summary>
    /// <param name="json"></param>
    /// <typeparam name="T"></typeparam>
    /// <returns></returns>
    public static T ToObject<T>(string json){
        return LitJson.JsonMapper.ToObject<T>(json);
    }

    /// <summary>
    /// Json化
    /// </summary>
    /// <param name="obj"></param>
    /// <returns></returns>
    public static string ToJson(object obj){
        return LitJson.JsonMapper.ToJson(obj);
    }
}
