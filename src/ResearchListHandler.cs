/*
 * Builds and draws the 5×5 research grid for one page. SetupMatrixData selects the page toggle and
 * builds a 25-slot list indexed by each entry's row, linking every filled cell to its filled
 * neighbours. The redraw callback first opens neighbours of entries marked IsNextOpen, then draws
 * the cells, the lab level and which page toggles are available. SetLevelUp runs the entry's
 * function through ResearchMatrixFunctions and adds its experience to the lab. GetData and GetExp
 * index the same 25-slot list.
 */
using System.Collections.Generic;
using CoreSystem;
using DataSet;
using UIMod.Components;
using UIMod.Extensions;
using UIMod.Unity.Extensions;
using UnityEngine;
using UnityEngine.UI;

public class ResearchListHandler : ComponentsBase, ICallUpdareDraw {
  [SerializeField, SetComponent("top/level")]
  private valueControl _level;
  [SerializeField, SetComponent("top/levelbar")]
  private valueControl _levelbar;
  [SerializeField, SetComponent("top/pages/Toggle{0}", 9)]
  private Toggle[] _Toggle;

  /// <summary>
  /// Cell i displays the entry whose row equals i.
  /// </summary>
  [SerializeField, SetComponent("matrix/Res{0}", 25)]
  private ResUnitHandler[] _Res;
  [SerializeField, SetComponent("matrix")]
  private coreSelectedEventExpander _reciever;

  private List<matrixDatas> _datas;

  /// <summary>
  /// Each direction holds a neighbour's index into the 25-slot list, or -1 when there is no filled
  /// cell that way.
  /// </summary>
  public class matrixDatas {
    public int right;
    public int left;
    public int down;
    public int up;
    public ResearchMatrixSet data;

    public matrixDatas() {
      this.right = -1;
      this.left = -1;
      this.down = -1;
      this.up = -1;
      this.data = null;
    }
  }

  #region ゲームシーケンス

  // Use this for initialization
  private void Start() {
    this.RequireComponent<ResearchListController>();
  }

  // Update is called once per frame
  void Update() {
  }

  /// <summary>
  /// 条件を満たすページのボタンを有効にする。
  /// </summary>
  public void SetPageOpen() {
    Conditions.ResearchMatrixConditions conditions = new Conditions.ResearchMatrixConditions();
    // Each of the 9 page toggles is enabled only when its page's condition holds.
    for (int i = 0; i < 9; ++i) {
      this._Toggle[i].interactable = conditions.GetConditions(i);
    }
  }

  /// <summary>
  /// 描画処理　レベル
  /// </summary>
  public void DrawDataLevel() {
    // Ten experience points make one level. For example, labExp 37 shows level 4 with the bar at
    // 7.
    this._level.value1 = this._userData.forceData.labExp / 10 + 1;
    this._levelbar.value1 = this._userData.forceData.labExp % 10;
  }

  /// <summary>
  /// 描画処理
  /// </summary>
  public void DrawData(List<matrixDatas> d) {
    // With a null list, the previous drawing is kept.
    if (d == null) {
      return;
    }
    this._datas = d;
    for (int i = 0; i < 25; ++i) {
      // An empty slot hides its cell and gives it button index -1.
      if (d[i] != null) {
        this._Res[i].Set(d[i].data);
        this._Res[i].SetActive(true, i);
      } else {
        this._Res[i].SetActive(false, i);
      }
    }
    var pare = NavigationSetters.ConvertArray<Selectable, ResUnitHandler>(this._Res);
    // Cells are linked for navigation as rows of 5, then the outer edges are tied to the
    // receiver's navigation.
    NavigationSetters.SetterSelectable(pare, 5);

    NavigationSetters.SideSetterSelectable(pare, this._reciever.navigation);
  }

  /// <summary>
  /// コールバック
  /// </summary>
  public void OnCallUpdareDraw() {
    // Neighbours are opened before drawing, so newly opened cells already appear open.
    // SetupMatrixData must have run first.
    this.SetMatrixEnable(this._datas);
    this.DrawData(this._datas);
    this.DrawDataLevel();
    this.SetPageOpen();
  }

  /// <summary>
  /// 引数のページのデータ一覧を返す
  /// </summary>
  private List<ResearchMatrixSet> GetPage(int n) {
    var res = new List<ResearchMatrixSet>();
    foreach (var item in this._userData.ResearchMatrixData) {
      if (item.page == n) {
        res.Add(item);
      }
    }
    return res;
  }

  /// <summary>
  /// マトリクスデータの作成
  /// データを使って、上下左右のセルの設定を行う
  /// </summary>
  public void SetupMatrixData(int n) {
    // n selects one of the 9 toggles and must be between 0 and 8.
    this._Toggle[n].isOn = true;
    this._datas = this.SetMatrixData(n);
  }
  /// <summary>
  /// データの設定
  /// </summary>
  private List<matrixDatas> SetMatrixData(int n) {
    var mat = new List<matrixDatas>();
    for (int i = 0; i < 25; ++i) {
      mat.Add(null);
    }

    foreach (var data in this.GetPage(n)) {
      var mate = new matrixDatas();
      // Neighbours come from the row index in a 5-wide grid. For example, row 9 gives right -1,
      // left 8, down 14 and up 4; row 20 gives left -1, down -1 and up 15.
      mate.right = (data.row % 5 == 4) ? -1 : data.row + 1;
      mate.left = (data.row % 5 == 0) ? -1 : data.row - 1;
      mate.down = (data.row >= 20) ? -1 : data.row + 5;
      mate.up = (data.row <= 4) ? -1 : data.row - 5;
      mate.data = data;
      // If two entries on a page share a row, the later one replaces the earlier.
      mat[data.row] = mate;
    }

    // This second pass clears links that point at empty slots, so SetMatrixEnable never reaches a
    // null cell.
    foreach (var item in mat) {
      if (item != null) {
        if (item.right != -1 && mat[item.right] == null) {
          item.right = -1;
        }
        if (item.left != -1 && mat[item.left] == null) {
          item.left = -1;
        }
        if (item.down != -1 && mat[item.down] == null) {
          item.down = -1;
        }
        if (item.up != -1 && mat[item.up] == null) {
          item.up = -1;
        }
      }
    }
    return mat;
  }
  /// <summary>
  /// オープン判定
  /// </summary>
  public void SetupMatrixEnable() {
    this.SetMatrixEnable(this._datas);
  }
  /// <summary>
  /// オープン判定
  /// </summary>
  private void SetMatrixEnable(List<matrixDatas> mat) {
    foreach (var item in mat) {
      if (item != null) {
        // An entry flagged IsNextOpen opens each linked neighbour. Flags are only ever set to
        // true.
        if (item.data.IsNextOpen) {
          if (item.right != -1) {
            mat[item.right].data.open = true;
          }
          if (item.left != -1) {
            mat[item.left].data.open = true;
          }
          if (item.down != -1) {
            mat[item.down].data.open = true;
          }
          if (item.up != -1) {
            mat[item.up].data.open = true;
          }
        }
      }
    }
  }
  #endregion
  public void SetLevelUp(int n) {
    // Only open, incomplete entries are handled. The entry's function name is called with the
    // entry as its argument, then its exp is added to labExp.
    if (this._datas[n].data.open && this._datas[n].data.IsComp == false) {
      this._function.callFunction(this._datas[n].data.GetFunction(), new object[] { this._datas[n].data }, null);
      this._userData.forceData.labExp += this._datas[n].data.exp;
    }
  }
  /// <summary>
  /// 指定したマトリクスの上がる経験値を返す
  /// </summary>
  public int GetExp(int n) {
    // An empty slot gives 0. GetData, by contrast, expects a filled slot.
    if (this._datas[n] != null) {
      return this._datas[n].data.exp;
    }
    return 0;
  }
  /// <summary>
  /// 指定したマトリクスのデータを渡す
  /// </summary>
  public ResearchMatrixSet GetData(int n) {
    return this._datas[n].data;
  }

  private Conditions.ResearchMatrixFunctions _function = new Conditions.ResearchMatrixFunctions();
}
