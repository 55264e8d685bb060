/*
 * Loads game data and assets from several sources: Resources, AssetBundle files under
 * StreamingAssets, a GameResource folder beside the data folder, and plain files. It also saves
 * and restores objects with BinaryFormatter (optionally gzip-compressed), LitJson and MsgPack.
 * Bundle lookups funnel into LoadFromAssetBundleExecute, which reads from a bundle already mounted
 * in assetBundleDB or opens the bundle file for a single load. Numbered bundle variants _9 down to
 * _0 are tried before the plain bundle, so a higher number takes precedence. Several loaders
 * record the source of their last success in errorLoad, and the sprite helpers build textures from
 * raw image bytes and destroy the sprite they replace.
 */
using UnityEngine;
using System.IO;
using System.Collections.Generic;
using System.Runtime.Serialization.Formatters.Binary;
using Ionic.Zlib;
using MsgPack;
using System.Linq;
using System.Security.Cryptography;
using DG.Tweening;
using TMPro;
using UnityEngine.UI;
using System.Xml.Serialization;
using System.Runtime.Serialization.Json;
using LitJson;
using UnityEngine.EventSystems;

/// <summary>
/// ロード・クラス.
/// </summary>
public class BinaryLoad
{
    /// <summary>
    /// Folder named GameResource next to the application's data folder, used for loose image files
    /// and for LoadType.GameResource text.
    /// </summary>
    public static string dataRootRes
    {
        get { return Path.GetDirectoryName(Application.dataPath) + "/GameResource"; }
    }

    public static string dataRoot
    {
        get { return Application.streamingAssetsPath; }
    }
    public static string dataRootAs
    {
        get { return Application.dataPath + "/GameBundles"; }
    }
    /// <summary>
    /// Prefix of asset names looked up inside bundles, not a disk path; joined with the file's
    /// directory it gives names such as Assets/GameBundles/Data/table.bytes.
    /// </summary>
    public static string dataRootAsA
    {
        get { return "Assets/GameBundles"; }
    }

    public static void DebugLog(string s)
    {
    }

    /// <summary>
    /// CSVファイルを行毎に解析し、それぞれの行をdelegateへ渡します。
    /// </summary>
    public static void LoadCsv(string fn, System.Action<string[]> call)
    {
        // fn must name an existing Resources TextAsset, given without extension as Resources.Load
        // expects, or reading .text fails.
        StringReader sr = new StringReader(Resources.Load<TextAsset>(fn).text);
        while (sr.Peek() != -1)
        {
            string line = sr.ReadLine();
            // Lines beginning with a tab, comma or # are skipped.
            if (line.IndexOf("\t") == 0 || line.IndexOf(",") == 0 || line.IndexOf("#") == 0)
            {
                continue;
            }
            // Tab takes precedence over comma: "a\tb,c" yields ["a","b,c"]. A line with neither
            // separator, including an empty line, produces no call.
            if (line.Contains("\t"))
            {
                string[] b = line.Split('\t');
                call(b);
            }
            else if (line.Contains(","))
            {
                string[] b = line.Split(',');
                call(b);
            }
        }
    }

    static int logLevel = 1;

    // アセットバンドル
    static Dictionary<string, AssetBundle> assetBundleDB = new Dictionary<string, AssetBundle>();

    /// <summary>
    /// Label of the source of the most recent successful load ("AssetBundle", "Resources" or
    /// "Text"); a failed load leaves the previous value in place.
    /// </summary>
    public static string errorLoad = "";

    /// <summary>
    /// 直接ロード
    /// </summary>
    public static byte[] LoadFromPatchToBinary(string fn)
    {
        // Only the file name is kept, so "x/y/a.bytes" is looked up as
        // Assets/GameBundles/patchdata/a.bytes inside patchdata.unity3d; null when the bundle or
        // asset is missing.
        string fre = Path.GetFileName(fn);
        string fpa = dataRoot + "/patchdata.unity3d";
        string fna = dataRootAsA + "/patchdata/" + fre;

        DebugLog("LoadFromPatchToType= " + fna);
        TextAsset bin = LoadFromAssetBundleExecute<TextAsset>(fpa, fna);

        if (bin != null)
        {
            return bin.bytes;
        }
        return null;
    }

    public static T LoadFromPatchToType<T>(string fn) where T : class
    {
        // Same lookup as LoadFromPatchToBinary, returning the asset cast to T instead of its
        // bytes.
        string fre = Path.GetFileName(fn);
        string fpa = dataRoot + "/patchdata.unity3d";
        string fna = dataRootAsA + "/patchdata/" + fre;

        DebugLog("LoadFromPatchToType= " + fna);
        return LoadFromAssetBundleExecute<T>(fpa, fna);
    }

    public static void MountAssetBundle(string assetName)
    {
        string psa = dataRoot + "/" + assetName + ".unity3d";

        // Stores the opened bundle in assetBundleDB under assetName; an already mounted name is
        // not reopened, and a missing file leaves nothing mounted.
        if (!assetBundleDB.ContainsKey(assetName) && File.Exists(psa))
        {
            assetBundleDB[assetName] = AssetBundle.LoadFromFile(psa);
        }
    }

    public static void UnmountAssetBundle(string assetName, bool b)
    {
        // b is passed to AssetBundle.Unload: true also destroys assets already loaded from the
        // bundle, false leaves them alive.
        if (assetBundleDB.ContainsKey(assetName))
        {
            assetBundleDB[assetName].Unload(b);
            assetBundleDB.Remove(assetName);
        }
    }

    public static bool CheckAssetBundleDB(string assetName)
    {
        // Strips directory and extension so a full path such as .../patchdata.unity3d matches the
        // key patchdata.
        return assetBundleDB.ContainsKey(System.IO.Path.GetFileNameWithoutExtension(assetName));
    }

    public static void UnmountAssetBundle(bool b)
    {
        // Iterates over a copy because removing entries while enumerating the dictionary itself
        // would throw.
        foreach (KeyValuePair<string, AssetBundle> iterator in new List<KeyValuePair<string, AssetBundle>>(assetBundleDB))
        {
            iterator.Value.Unload(b);
            assetBundleDB.Remove(iterator.Key);
        }
    }

    /// <summary>
    /// 最終
    /// AssetBundle実行します。
    /// （*.unity3d）
    /// </summary>
    /// <typeparam name="T">Type.</typeparam>
    /// <param name="assetPath">Asset path.</param>
    /// <param name="filePath">File path.</param>
    public static T LoadFromAssetBundleExecute<T>(string assetPath, string filePath) where T : class
    {
        T assetType = null;
        // A mounted bundle is preferred and stays open; otherwise the bundle file is opened just
        // for this load.
        if (CheckAssetBundleDB(assetPath))
        {
            assetType = assetBundleDB[Path.GetFileNameWithoutExtension(assetPath)].LoadAsset(filePath, typeof(T)) as T;
            if (assetType != null)
            {
                errorLoad = "AssetBundle";
            }
        }
        else if (File.Exists(assetPath))
        {
            AssetBundle assetBundle = AssetBundle.LoadFromFile(assetPath);
            if (assetBundle != null)
            {
                assetType = assetBundle.LoadAsset(filePath, typeof(T)) as T;
                if (assetType != null)
                {
                    errorLoad = "AssetBundle";
                }
                // Unloading with false closes the bundle but keeps the asset just loaded, so the
                // returned object stays usable.
                assetBundle.Unload(false);
            }
        }
        // Null when no bundle file exists, the bundle fails to open, or the asset is absent or not
        // of type T.
        return assetType;
    }

    public static byte[] LoadFromAssetBundleToBinary(string fn)
    {
        // Gate: unless the plain bundle for fn's directory holds LANG_US.bytes, no search is made
        // and null is returned.
        if (LoadFromAssetBundleToBinaryAdd(Path.GetDirectoryName(fn) + "/LANG_US.bytes", string.Empty) == null)
        {
            return null;
        }

        byte[] bin = null;

        if (bin == null)
        {
            // For fn "Data/table.bytes" this tries <StreamingAssets>/data_9.unity3d with asset
            // Assets/GameBundles/Data_9/table.bytes, down to _0, then the unsuffixed bundle; the
            // first hit stops further loads.
            for (int n = (int)9; n >= 0; n--)
            {
                if (bin == null) bin = LoadFromAssetBundleToBinaryAdd(fn, "_" + n.ToString());
            }
        }

        //	アセットバンドルからの読み込み
        if (bin == null)
        {
            bin = LoadFromAssetBundleToBinaryAdd(fn, string.Empty);
        }
        return bin;
    }

    public static byte[] LoadFromAssetBundleToBinaryAdd(string fn, string tk = "")
    {
        string fre = Path.GetFileName(fn);
        // The bundle file name lowercases the directory, while the asset name keeps its case; the
        // suffix tk is appended to both.
        string fpa = dataRoot + "/" + Path.GetDirectoryName(fn).ToLower() + tk + ".unity3d";
        string fna = dataRootAsA + "/" + Path.GetDirectoryName(fn) + tk + "/" + fre;

        DebugLog("LoadFromAssetBundleToBinary.Unity3d(" + tk + ")= " + fn);
        TextAsset bin = LoadFromAssetBundleExecute<TextAsset>(fpa, fna);

        if (bin != null)
        {
            return bin.bytes;
        }
        return null;
    }

    public static byte[] LoadFromReadAllBytesToBinary(string path, string fn)
    {
        byte[] bin = null;

        if (bin == null)
        {
            bin = LoadFromReadAllBytesToBinaryAdd(path, fn, string.Empty);
        }
        return bin;
    }

    public static byte[] LoadFromReadAllBytesToBinaryAdd(string path, string fn, string tk = "")
    {
        // Builds path/dir+tk/file, e.g. path "R", fn "img/a.png", tk "" gives R/img/a.png; null
        // when that file is absent.
        string fpa = path + "/" + Path.GetDirectoryName(fn) + tk + "/" + Path.GetFileName(fn);
        byte[] bin = null;
        if (File.Exists(fpa))
        {
            byte[] media_file = File.ReadAllBytes(fpa);
            if (media_file != null)
            {
                bin = media_file;
            }
        }
        return bin;
    }

    public static byte[] LoadFromGameBundlesToBinary(string fn)
    {
        return null;
    }

    public static byte[] LoadFromGameBundlesToBinaryAdd(string fn, string tk = "")
    {
        return null;
    }
    /// <summary>
    /// バイナリロード.
    /// </summary>
    public static byte[] LoadBytes(string fn, LoadType md)
    {
        // Fallback chain: asset bundles, then Resources, then game bundles, then a loose file
        // under StreamingAssets; the first non-null result is returned.
        byte[] ret = LoadFromAssetBundleToBinary(fn);
        if (ret == null)
        {
            ret = LoadFromResourcesToBytes(fn);
        }
        if (ret == null)
        {
            ret = LoadFromGameBundlesToBinary(fn);
        }
        if (ret == null)
        {
            ret = LoadFromReadAllBytesToBinary(dataRoot, fn);
        }
        return ret;
    }

    public static string LoadFromAnyToText(string ph, string fn)
    {
        // Returns null for a missing file, unlike the one-argument overload, which returns an
        // empty string.
        string fpa = ph + "/" + fn;
        if (File.Exists(fpa))
        {
            string ret = File.ReadAllText(fpa);
            if (ret != null)
            {
                DebugLog("LoadFromAnyToText= " + fpa);
                return ret;
            }
        }
        DebugLog("!LoadFromAnyToText= " + fpa);
        return null;
    }

    public static string LoadFromAnyToText(string fn)
    {
        // A missing file yields string.Empty rather than null; errorLoad becomes "Text" only when
        // the file is read.
        if (File.Exists(fn))
        {
            var ret = File.ReadAllText(fn);
            if (ret != null)
            {
                errorLoad = "Text";
            }
            return ret;
        }
        return string.Empty;
    }

    public static string LoadText(string fn, LoadType md)
    {
        TextAsset bin = null;

        // Each LoadType reads one source; GameResource and StreamingAssets read loose files and
        // give an empty string when missing, while Auto, Tempo and Text fall through to null.
        switch (md)
        {
            case LoadType.GameBundles:
                bin = LoadFromGameBundlesToType<TextAsset>(fn);
                if (bin != null) return bin.text;
                break;

            case LoadType.AssetBundle:
                bin = LoadFromAssetBundleToType<TextAsset>(fn);
                if (bin != null) return bin.text;
                break;
            case LoadType.Resources:
                bin = LoadFromResourcesToType<TextAsset>(fn);
                if (bin != null) return bin.text;
                break;
            case LoadType.GameResource:
                return LoadFromAnyToText(dataRootRes + "/" + fn);
            case LoadType.StreamingAssets:
                return LoadFromAnyToText(dataRoot + "/" + fn);
        }
        return null;
    }

    public static T LoadFromAssetBundleToType<T>(string fn) where T : class
    {
        T bin = null;

        if (bin == null)
        {
            // Same _9-to-_0-then-plain precedence as LoadFromAssetBundleToBinary, but without the
            // LANG_US gate.
            for (int n = (int)9; n >= 0; n--)
            {
                if (bin == null) bin = LoadFromAssetBundleToTypeAdd<T>(fn, "_" + n.ToString());
            }
        }

        //	アセットバンドルからの読み込み
        if (bin == null)
        {
            bin = LoadFromAssetBundleToTypeAdd<T>(fn, string.Empty);
        }

        return bin;
    }

    public static T LoadFromAssetBundleToTypeAdd<T>(string fn, string tk = "") where T : class
    {
        string fre = Path.GetFileName(fn);
        string fpa = dataRoot + "/" + Path.GetDirectoryName(fn).ToLower() + tk + ".unity3d";
        string fna = dataRootAsA + "/" + Path.GetDirectoryName(fn) + tk + "/" + fre;

        return LoadFromAssetBundleExecute<T>(fpa, fna);
    }

    public static T LoadFromGameBundlesToType<T>(string fn) where T : class
    {
        T bin = null;

        if (bin == null)
        {
            for (int n = (int)9; n >= 0; n--)
            {
                if (bin == null) bin = LoadFromGameBundlesToTypeAdd<T>(fn, "_" + n.ToString());
            }
        }

        //	アセットバンドルからの読み込み
        if (bin == null)
        {
            bin = LoadFromGameBundlesToTypeAdd<T>(fn, string.Empty);
        }
        return bin;
    }

    public static T LoadFromGameBundlesToTypeAdd<T>(string fn, string tk = "") where T : class
    {
        return null;
    }

    /// <summary>
    /// Loads from resources to type.
    /// </summary>
    /// <returns>The from resources to type.</returns>
    /// <param name="fileName">File name.</param>
    /// <typeparam name="T">Textureもしくは、AssetBundleのtype名を使用</typeparam>
    public static T LoadFromResourcesToType<T>(string fileName) where T : class
    {
        // Resources.Load takes a path without extension, so "ui/icon.png" is requested as
        // "ui/icon"; the as-cast gives null for a missing asset or one of another type.
        T assetType = Resources.Load(Path.ChangeExtension(fileName, null), typeof(T)) as T;
        if (assetType != null)
        {
            errorLoad = "Resources";
        }
        return assetType;
    }

    public static byte[] LoadFromResourcesToBytes(string fileName)
    {
        byte[] bina = null;
        TextAsset bin = LoadFromResourcesToType<TextAsset>(fileName);
        if (bin != null)
        {
            bina = bin.bytes;
        }
        return bina;
    }

    public static T Load<T>(string fn) where T : class
    {        
        T bin = null;
        if (bin == null)
        {
            // Resources are tried before asset bundles, so a Resources asset shadows a bundled one
            // at the same path.
            bin = LoadFromResourcesToType<T>(fn);
        }

        if (bin == null)
        {
            bin = LoadFromAssetBundleToType<T>(fn);            
        }

        return bin;
    }

    public static T Load<T>(string fn, LoadType md) where T : class
    {
        DebugLog("Load(" + fn + ")= " + md.ToString());
        T bin = null;
        if (bin == null)
        {
            bin = LoadFromResourcesToType<T>(fn);
        }

        if (bin == null)
        {
            bin = LoadFromAssetBundleToType<T>(fn);
        }

        return bin;
    }

    static Sprite[] spritesCh = null;
    static string spritesChName = string.Empty;

    public static Sprite LoadSpriteMultiple(string fp, string fn)
    {
        // Both names lose their extension to match Resources paths and sprite names.
        string fenp = Path.ChangeExtension(fp, null);
        string fenn = Path.ChangeExtension(fn, null);
        DebugLog("Load(" + fenp + ")=" + fenn);
        if (spritesChName != fenp)
        {
            spritesCh = Resources.LoadAll<Sprite>(fenp);
        }
        // Returns the first sprite whose name equals fn without extension, or null if none
        // matches.
        return System.Array.Find(spritesCh, sprite => sprite.name.Equals(fenn));
    }

    public static AudioClip AudioLoad(string fn, LoadType md)
    {
        AudioClip bin = null;
        if (bin == null)
        {
            // Resources first, then asset bundles, as in Load<T>.
            bin = LoadFromResourcesToType<AudioClip>(fn);
        }
        if (bin == null)
        {
            bin = LoadFromAssetBundleToType<AudioClip>(fn);
        }
        return bin;
    }

    public static AudioClip AudioLoad(string fn)
    {
        AudioClip bin = null;
        if (bin == null)
        {
            bin = LoadFromResourcesToType<AudioClip>(fn);
        }
        if (bin == null)
        {
            bin = LoadFromAssetBundleToType<AudioClip>(fn);
        }
        return bin;
    }

    public static T LoadResources<T>(string fn) where T : class
    {
        T bin = null;
        if (bin == null)
        {
            bin = LoadFromResourcesToType<T>(fn);
        }
        return bin;
    }

    /// <summary>
    /// バイナリロード.
    /// </summary>
    public static object LoadFromBinaryFile(string path)
    {
        // Deserializes the single object written by SaveToBinaryFile; null when the file is
        // missing.
        if (File.Exists(path))
        {
            FileStream fileStream = new FileStream(path, FileMode.Open, FileAccess.Read);
            BinaryFormatter bf = new BinaryFormatter();
            object obj = bf.Deserialize(fileStream);
            fileStream.Close();
            DebugLog("LoadFromBinaryFile(" + path + ")+ " + obj);
            return obj;
        }
        return null;
    }

    public static T LoadFromBinaryFile<T>(string path) where T : class
    {
        if (File.Exists(path))
        {
            object obj;
            using (var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                var bf = new BinaryFormatter();
                obj = bf.Deserialize(fileStream);
            }
            DebugLog("LoadFromBinaryFile(" + path + ")+ " + obj);
            // The cast throws InvalidCastException if the stored object is not a T.
            return (T)obj;
        }
        return null;
    }

    public static T LoadFromBinaryFileZip<T>(string path) where T : class
    {
        if (File.Exists(path))
        {
            object obj;
            using (var fileStream = new FileStream(path, FileMode.Open, FileAccess.Read))
            {
                // Reads the gzip stream written by SaveToBinaryFileZip; a file saved uncompressed
                // with SaveToBinaryFile does not decode here.
                using (GZipStream stream = new GZipStream(fileStream, CompressionMode.Decompress))
                {
                    var bf = new BinaryFormatter();
                    obj = bf.Deserialize(stream);
                }
            }
            return (T)obj;
        }
        return null;
    }

    public static object LoadFromAssetBundleFile(string path, string fn)
    {
        string fre = Path.GetFileName(fn);
        // Same bundle and asset naming as LoadFromAssetBundleToBinaryAdd with no suffix.
        string fpa = dataRoot + "/" + Path.GetDirectoryName(fn).ToLower() + ".unity3d";
        string fna = dataRootAsA + "/" + Path.GetDirectoryName(fn) + "/" + fre;

        object obj = null;
        TextAsset bin = LoadFromAssetBundleExecute<TextAsset>(fpa, fna);

        if (bin != null)
        {
            TextAsset source = UnityEngine.Object.Instantiate(bin) as TextAsset;

            MemoryStream stream = new MemoryStream(source.bytes);
            BinaryFormatter bf = new BinaryFormatter();
            obj = bf.Deserialize(stream);
            stream.Close();
            DebugLog("LoadFromAssetBundleFile(" + path + ")+ " + obj);
        }
        return obj;
    }

    /// <summary>
    /// バイナリ保存.
    /// </summary>
    public static void SaveToBinaryFile(object obj, string path)
    {
        // FileMode.Create replaces any existing file.
        using (var fileStream = new FileStream(path, FileMode.Create, FileAccess.Write))
        {
            var bf = new BinaryFormatter();
            bf.Serialize(fileStream, obj);
        }
    }

    public static void SaveToBinaryFileZip(object obj, string path)
    {
        using (var fileStream = new FileStream(path, FileMode.Create, FileAccess.Write))
        {
            // The gzip stream is disposed before the file stream, so the compressed tail is
            // written before the file closes.
            using (GZipStream stream = new GZipStream(fileStream, CompressionMode.Compress))
            {
                var bf = new BinaryFormatter();

                bf.Serialize(stream, obj);
            }
        }
    }

    /// <summary>
    /// バイナリロード.
    /// </summary>
    public static object LoadFromBinaryResources(string path)
    {
        // A TextAsset must exist at path (without extension); otherwise the as-cast gives null and
        // reading .bytes throws.
        MemoryStream stream = new MemoryStream((Resources.Load(path) as TextAsset).bytes);
        BinaryFormatter bf = new BinaryFormatter();
        object obj = bf.Deserialize(stream);

        stream.Close();
        DebugLog("LoadFromBinaryResources(" + obj + ")= " + path);
        return obj;
    }

    public static T LoadFromBinaryResources<T>(string path) where T : class
    {
        MemoryStream stream = new MemoryStream((Resources.Load(path) as TextAsset).bytes);
        BinaryFormatter bf = new BinaryFormatter();
        object obj = bf.Deserialize(stream);

        stream.Close();
        DebugLog("LoadFromBinaryResources(" + path + ")+ " + obj);
        return (T)obj;
    }

    public static void SaveToJson(object obj, string path)
    {
        string json = JsonMapper.ToJson(obj);
        // Overwrites any existing file.
        File.WriteAllText(path, json);
    }

    public static T LoadFromJson<T>(string path) where T : class
    {
        // Null when the file is missing.
        if (File.Exists(path))
        {
            string json = File.ReadAllText(path);
            return JsonMapper.ToObject<T>(json);
        }
        return null;
    }

    public static List<T> LoadFromJsonList<T>(string path) where T : class
    {
        // No existence check here: a missing file makes ReadAllText throw.
        string json = File.ReadAllText(path);
        return JsonMapper.ToObject<List<T>>(json);
    }

    public static List<T> ReadDataSet<T>(string s)
    {
        // Reads StreamingAssets/data/<s>.bytes as a gzip-compressed BinaryFormatter list; null if
        // the file is absent.
        return BinaryLoad.LoadFromBinaryFileZip<List<T>>(Application.streamingAssetsPath + "/data/" + s + ".bytes");
    }

    public static List<T> ReadDataSet<T>()
    {
        // The file name comes from T: ReadDataSet<Item>() reads data/Item.bytes.
        return BinaryLoad.LoadFromBinaryFileZip<List<T>>(Application.streamingAssetsPath + "/data/" + typeof(T).Name + ".bytes");
    }

    public static T LoadJson<T>(LoadType md)
    {
        // The file name is derived from T, e.g. T = Config gives Config.json, looked up in the
        // source chosen by md.
        string fn = typeof(T).Name + ".json";
        DebugLog("LoadJson= " + fn);

        string json = null;

        switch (md)
        {
            case LoadType.GameBundles:
                TextAsset jsn = LoadFromGameBundlesToType<TextAsset>(fn);
                json = (jsn != null) ? jsn.text : null;
                break;

            case LoadType.AssetBundle:
                TextAsset jsna = LoadFromAssetBundleToType<TextAsset>(fn);
                json = (jsna != null) ? jsna.text : null;
                break;
            case LoadType.Resources:
                TextAsset jsnr = LoadFromResourcesToType<TextAsset>(fn);
                json = (jsnr != null) ? jsnr.text : null;
                break;
            default:
                json = null;
                break;
        }

        // With no text found, default(T) is returned, which is null for reference types.
        T obj = default(T);
        if (json != null)
        {
            obj = JsonMapper.ToObject<T>(json);
        }
        return obj;
    }

    public static List<T> LoadJsonList<T>(LoadType md)
    {
        string fn = typeof(T).Name + ".json";
        DebugLog("LoadJson= " + fn);

        string json = null;

        switch (md)
        {
            case LoadType.GameBundles:
                TextAsset jsn = LoadFromGameBundlesToType<TextAsset>(fn);
                json = (jsn != null) ? jsn.text : null;
                break;

            case LoadType.AssetBundle:
                TextAsset jsna = LoadFromAssetBundleToType<TextAsset>(fn);
                json = (jsna != null) ? jsna.text : null;
                break;
            case LoadType.Resources:
                TextAsset jsnr = LoadFromResourcesToType<TextAsset>(fn);
                json = (jsnr != null) ? jsnr.text : null;
                break;
            default:
                json = null;
                break;
        }
        // Missing text yields an empty list rather than null, so callers can iterate without a
        // check.
        if (json == null)
        {
            return new List<T>();
        }
        return JsonMapper.ToObject<List<T>>(json);
    }

    public static void SaveToMsgPack(object obj, string path)
    {
        // Writes the bytes packed by ObjectPacker, replacing any existing file.
        var bytes = new ObjectPacker().Pack(obj);
        File.WriteAllBytes(path, bytes);
        DebugLog("SaveToMsgPack(" + path + ")+ " + obj);
    }

    public static T LoadFromMsgPack<T>(string path) where T : class
    {
        // ReadAllBytes throws if the file is missing.
        var bytes = File.ReadAllBytes(path);
        var obj = new ObjectPacker().Unpack<T>(bytes);
        DebugLog("LoadFromMsgPack(" + path + ")+ " + obj);
        return obj;
    }

    public static Texture2D LoadTexture(string path, LoadType md)
    {
        byte[] bin = null;

        // asset「*.bytes」
        bin = null;
        if (bin == null)
        {
            // First looks for a .bytes image in asset bundles (path "ui/bg" becomes "ui/bg.bytes",
            // subject to the LANG_US gate), then for a loose file under GameResource.
            bin = LoadFromAssetBundleToBinary(path + ".bytes");
        }
        // jpg,png
        if (bin == null)
        {
            string ext = ".png";
            // .jpg wins when both exist; otherwise .png is tried, and a missing .png leaves bin
            // null.
            if (System.IO.File.Exists(dataRootRes + "/" + path + ".jpg")) ext = ".jpg";
            bin = LoadFromReadAllBytesToBinary(dataRootRes, path + ext);
        }
        if (bin != null)
        {

            // The 2x2 size is a placeholder; LoadImage resizes the texture to the decoded PNG or
            // JPG.
            Texture2D tex2d = new Texture2D(2, 2, TextureFormat.ARGB32, false);
            tex2d.LoadImage(bin);
            tex2d.anisoLevel = 0;
            tex2d.filterMode = FilterMode.Bilinear;
            // Passing true for makeNoLongerReadable uploads the texture and drops its CPU-side
            // copy, so scripts can no longer read or edit its pixels.
            tex2d.Apply(true, true);
            return tex2d;
        }

        return null;
    }
    /// <summary>
    /// png,jpg→2Dスプライト
    /// </summary>
    public static Sprite LoadSprite(string path)
    {
        // Centred pivot and 100 pixels per unit.
        return LoadSprite(path, 0.5f, 0.5f, LoadType.Auto, 100f);
    }

    public static Sprite LoadSprite(string path, float pw, float ph, LoadType md = LoadType.Auto)
    {
        // This overload always uses 1 pixel per unit.
        return LoadSprite(path, pw, ph, LoadType.Auto, 1);
    }

    public static Sprite LoadSprite(string path, float pw, float ph, LoadType md, float pp)
    {
        Texture2D tex = LoadTexture(path, md);
        if (tex != null)
        {
            // The sprite covers the whole texture; pw and ph are the pivot as fractions of its
            // size, e.g. 0.5, 0.5 for the centre.
            Sprite spr = Sprite.Create(tex, new Rect(0.0f, 0.0f, tex.width, tex.height), new Vector2(pw, ph), pp);

            string fn = System.IO.Path.GetFileNameWithoutExtension(path);
            // Naming the sprite after the file lets updatePng2Sprite and updatePng2Image tell
            // whether the requested image is already shown.
            spr.name = fn;
            return spr;
        }
        return null;
    }

    /// <summary>
    /// 指定した2Dスプライトをロードする.
    /// </summary>
    [System.Obsolete("LoadSpriteを使ってください")]
    public static Sprite loadPng2Sprite(string path, float pw, float ph, LoadType md)
    {
        return LoadSprite(path, pw, ph, md, 1);
    }

    /// <summary>
    /// 指定した2Dスプライトを更新する. スロット画像切替等に.
    /// </summary>
    public static void updatePng2Sprite(SpriteRenderer sr, string image, float pw, float ph, LoadType md)
    {
        // Four cases: no sprite and a name loads it; a sprite and an empty name destroys it; a
        // different file name destroys and reloads; the same name keeps the current sprite.
        if (sr.sprite == null)
        {
            if (!string.IsNullOrEmpty(image))
            {
                sr.sprite = LoadSprite(image, pw, ph, md, 1);
            }
        }
        else
        {
            if (string.IsNullOrEmpty(image))
            {
                UnityEngine.Object.Destroy(sr.sprite);
                sr.sprite = null;
            }
            else if (Path.GetFileNameWithoutExtension(image) != sr.sprite.name)
            {
                UnityEngine.Object.Destroy(sr.sprite);
                sr.sprite = LoadSprite(image, pw, ph, md, 1);
            }
        }
    }

    /// <summary>
    /// 指定した2Dスプライトを更新する. スロット画像切替等に.
    /// </summary>
    public static void updatePng2Image(UnityEngine.UI.Image sr, string image, float pw, float ph, LoadType md)
    {
        // Same four cases as updatePng2Sprite, applied to a UI Image.
        if (sr.sprite == null)
        {
            if (!string.IsNullOrEmpty(image)) sr.sprite = LoadSprite(image, pw, ph, md);
        }
        else
        {
            if (string.IsNullOrEmpty(image))
            {
                UnityEngine.Object.Destroy(sr.sprite);
                sr.sprite = null;
            }
            else if (Path.GetFileNameWithoutExtension(image) != sr.sprite.name)
            {
                UnityEngine.Object.Destroy(sr.sprite);
                sr.sprite = LoadSprite(image, pw, ph, md);
            }
        }
    }

    public static void LoadImageUpdate(UnityEngine.UI.Image im, string path)
    {
        string na = Path.GetFileNameWithoutExtension(path);
        // A sprite with another name is destroyed before loading; a matching name keeps the
        // current sprite and skips the load.
        if (im.sprite != null && im.sprite.name != na)
        {
            UnityEngine.Object.Destroy(im.sprite);
            im.sprite = null;
        }
        if (im.sprite == null)
        {
            Sprite sp = Load<Sprite>(path);
            // Setting the name to the file name keeps the next comparison consistent.
            if (sp != null) sp.name = na;
            im.sprite = sp;
        }
    }

    /// <summary>
    /// Selects the source in LoadText, LoadJson and LoadJsonList.
    /// </summary>
    public enum LoadType
    {
        GameBundles,
        AssetBundle,
        Resources,
        GameResource,
        StreamingAssets,
        Auto,
        Tempo,
        Text,
    }
}
