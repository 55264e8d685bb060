/*
 * Holds the map's terrain and its list of clickable points, and answers screen and transform
 * queries about them. SetControlComponents gathers the MapBaseHandler transforms under Positions
 * into Pointers, without duplicates and ordered by object name read as an integer. Start then
 * gives each pointer's handler the user's field map, registers this map with the scene's MapView
 * and applies terrain settings for the current quality level, which FixedUpdate keeps in step
 * afterwards. Lookups by id compare a pointer's GameObject name with id.ToString(), so names
 * double as ids.
 */
using CoreSystem;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 
/// メインマップ
/// 
/// </summary>
public class MainMapBase : ComponentsBase
{
    /// <summary>
    /// 
    /// </summary>
    [SerializeField]
    private Terrain m_Terrain;
    /// <summary>
    /// どこのマップかの判定
    /// </summary>
    public string MapName;
    /// <summary>
    /// カメラアングル最小位置
    /// </summary>
    public Vector3 viewLimitMin;
    /// <summary>
    /// カメラアングル最大位置
    /// </summary>
    public Vector3 viewLimitMax;
    /// <summary>
    /// 全体ポイント
    /// </summary>
    public Transform[] Positions;
    /// <summary>
    /// 実際に押せる座標
    /// </summary>
    public Transform[] Pointers;
    /// <summary>
    /// 今の座標
    /// </summary>
    public int SelectRow = 1;
    public int SelectColumn = 1;

    public List<string> Selects = new List<string>();

    /// <summary>
    /// 
    /// </summary>
    public override void ResetControlComponents()
    {
    }

    /// <summary>
    /// 
    /// </summary>
    public override void SetControlComponents()
    {
        // Pointers is rebuilt from scratch here, replacing whatever was assigned in the inspector.
        List<Transform> listPointer = new List<Transform>();
        // 子要素動的に謎ったり
        foreach (var item in Positions)
        {
            // 親要素から
            if (item != null)
            {
                // GetComponentsInChildren also returns a handler on item itself and, by default,
                // only active ones; the Contains check drops transforms reached through more than
                // one Positions entry.
                MapBaseHandler[] mapBaseHandlers = item.GetComponentsInChildren<MapBaseHandler>();
                foreach (var p in mapBaseHandlers)
                {
                    // 重複しない要素のみ
                    if (!listPointer.Contains(p.transform))
                    {
                        listPointer.Add(p.transform);
                    }
                }
            }
        }
        // ゲームオブジェクト名でソート
        listPointer.Sort((Transform a, Transform b) => { return (int.Parse(a.name) - int.Parse(b.name)); });
        // The sort above orders by numeric value, so "2" comes before "10"; a name that is not an
        // integer makes int.Parse throw and Pointers is left as it was.
        this.Pointers = listPointer.ToArray();
    }

    void Awake()
    {
    }

	// Use this for initialization
	protected void Start ()
	{
        var FMS = GameDatas.Instance.userData.fieldMap;
        foreach (var item in this.Pointers)
        {
            // Every pointer must carry a MapBaseHandler, or GetComponent returns null and this
            // call throws.
            item.GetComponent<MapBaseHandler>().SetData(FMS);
        }

        // 親クラスをビュー上にセット
        FindObjectOfType<MapView>().SetMainMapBase(this);

        this.TerrainQuality = QualitySettings.GetQualityLevel();
        SetQualityMap(this.TerrainQuality);

    }
	
	// Update is called once per frame
	void Update ()
	{
	}

    void FixedUpdate()
    {
        // Polled each physics step so a quality change made at runtime re-tunes the terrain.
        if(this.TerrainQuality != QualitySettings.GetQualityLevel())
        {
            this.TerrainQuality = QualitySettings.GetQualityLevel();
            SetQualityMap(this.TerrainQuality);
        }
    }

    /// <summary>
    /// 画質に応じてTerrerain情報を変更する？
    /// </summary>
    public void SetQualityMap(int n)
    {
        // Example: level 4 gives heightmapPixelError 5 and basemapDistance 400; a level outside 0
        // to 8 leaves the terrain as it was.
        switch(n)
        {
            case 0:
            case 1:
            case 2:
                this.m_Terrain.heightmapPixelError = 15;
                this.m_Terrain.basemapDistance = 300;
                break;
            case 3:
            case 4:
            case 5:
                this.m_Terrain.heightmapPixelError = 5;
                this.m_Terrain.basemapDistance = 400;
                break;
            case 6:
            case 7:
            case 8:
                this.m_Terrain.heightmapPixelError = 1;
                this.m_Terrain.basemapDistance = 600;
                break;
        }
    }

    /// <summary>
    /// 道のりの色を変える
    /// </summary>
    /// <param name="atk">1 攻略済み / 0 まだ / -1 不可視</param>
    public void SetLinesColor(List<int> atk)
    {
        foreach ( var item in this.Pointers)
        {
            item.GetComponent<MapBaseHandler>().SetLinesColor(atk);
        }
    }
    /// <summary>
    /// テレーンのサイズを返す
    /// </summary>
    public Vector2 GetTerrainSize()
    {
        return new Vector2(this.m_Terrain.terrainData.size.x, this.m_Terrain.terrainData.size.z);
    }
    /// <summary>
    /// ｚ軸から制限いれるときに
    /// </summary>
    public Vector4 GetTerrainSizeLimit()
    {
        // Half extents as symmetric bounds around zero in (minX, maxX, minZ, maxZ) order: a 1000
        // by 800 terrain gives (-500, 500, -400, 400).
        float a = this.m_Terrain.terrainData.size.x / 2.0f;
        float b = this.m_Terrain.terrainData.size.z / 2.0f;
        return new Vector4(-a,a,-b,b);
    }
    /// <summary>
    /// 座標系のゲームオブジェクトから座標を返します
    /// </summary>
    public Vector3[] GetScreenPositions()
    {
        List<Vector3> positions = new List<Vector3>();
        foreach (var item in Pointers)
        {
            if (item != null)
            {
                // Needs a camera tagged MainCamera; points behind it come back with a negative z.
                Vector3 v = Camera.main.WorldToScreenPoint(item.position);
                positions.Add(v);
            }
        }

        if (positions.Count > 0)
        {
            return positions.ToArray();
        }

        // Returns null rather than an empty array when there is no non-null pointer, so callers
        // must check.
        return null;
    }

    /// <summary>
    /// Screenの座標を取得 ID
    /// </summary>
    /// <param name="id">シーン送り時に使ったFieldNameを使用</param>
    public Vector3 GetScreenPosition(int id)
    {
        foreach (var item in Pointers)
        {
            if (item != null)
            {
                // The first pointer whose name equals the id's decimal text wins, e.g. id 12
                // matches the object named "12".
                if (item.gameObject.name == id.ToString())
                {
                    // Like GetScreenPositions, this projects the world position.
                    Vector3 position = item.position;
                    return Camera.main.WorldToScreenPoint(position);
                }
            }
        }
        // An unknown id yields (0,0,0) rather than an error.
        return new Vector3();
    }

    /// <summary>
    /// transfom Ref 
    /// </summary>
    /// <param name="id"></param>
    /// <returns></returns>
    public Transform GetPointer(int id)
    {
        foreach (var item in Pointers)
        {
            if (item != null)
            {
                if (item.gameObject.name == id.ToString())
                {
                    return item;
                }
            }
        }
        // An unknown id yields null.
        return null;
    }
    /// <summary>
    /// スタート位置を返す
    /// </summary>
    /// <returns></returns>
    public Transform GetPointerStart()
    {
        // The lowest-numbered pointer after sorting; throws if Pointers is empty.
        return this.Pointers[0];
    }
    /// <summary>
    /// マップベースハンドラを返す
    /// </summary>
    /// <returns></returns>
    public List<MapBaseHandler> GetPointerToMapBase()
    {
        List<MapBaseHandler> datas = new List<MapBaseHandler>();
        foreach(var item in Pointers)
        {
            // Unlike the lookups above there is no null check; a pointer without a handler adds a
            // null entry.
            datas.Add(item.GetComponent<MapBaseHandler>());
        }
        return datas;
    }
    /// <summary>
    /// 画質情報
    /// </summary>
    int TerrainQuality = 4;
}
