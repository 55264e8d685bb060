/*
 * Drives the battle screen's division header. It shows division names from a RegistCode and
 * tactics labels looked up in the tactics data that Start loads. It also sets keyboard navigation
 * from the config button: it points right to the player tactics button while that button is
 * visible and to the enemy skill button otherwise.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
namespace BattleSystem
{
  public class DivisionText :MonoBehaviour
  {
    public Text pdiviNameText;
    public Text ediviNameText;
    public Text pdiviTacticsText;
    public Text ediviTacticsText;
    public BattleCalc bc;
    public GameObject tacticsPlayer;
    public GameObject tacticsEnemys;
    public GameObject config;
    public Button winSkip;
    public Button enemySkill;
    public Button divData;
    public List<GameObject> plate;
    private List<DataSet.TacticsDataSet> tacticsData;
    private DataSet.TacticsDataSet tds;
    void Start () {
      tacticsData = BinaryLoad.ReadDataSet<DataSet.TacticsDataSet>();
    }
    public void SetDivisionName (RegistCode reg) {
      pdiviNameText.text = reg.name.pDivi;
      ediviNameText.text = reg.name.eDivi;
    }
    public void TacticsEnemyButtonActive (bool sw) {
      tacticsEnemys.SetActive(sw);
    }
    public void SetDivisionTacticsName (TacticsCode tac) {
      // Depends on Start having already loaded tacticsData.
      tds = tacticsData.Find(a=>a.id == tac.id);
      // A powered value of 0 means the player side; any other value means the enemy side.
      if ( tac.powered == 0 ) {
        pdiviTacticsText.text = "Lv."+tac.level+" "+tds.name;
        plate[0].SetActive(true);
      } else {
        ediviTacticsText.text = "Lv."+tac.level+" "+tds.name;
        plate[1].SetActive(true);
      }
      SetNavigation();
    }
    public void DelDivisionTacticsName (int d) {
      if ( d == 0 ) {
        // Hiding comes before SetNavigation because SetNavigation reads tacticsPlayer.activeSelf.
        tacticsPlayer.SetActive(false);
        bc.battleDivision[0].tactics.Init();
      } else { tacticsEnemys.SetActive(false); }
      SetNavigation();
      CoreModalControl.Instance.SetSelect(config);
    }
    /// <summary>隊列設定の設定</summary>
    public void SetNavigation () {
      if (tacticsPlayer.activeSelf) {
        // Navigation is a struct, so it is copied, changed and then assigned back.
        var tp0 = config.GetComponent<Button>().navigation;
        tp0.selectOnRight = tacticsPlayer.GetComponent<Button>();
        config.GetComponent<Button>().navigation = tp0;
      } else {
        var tp1 = config.GetComponent<Button>().navigation;
        tp1.selectOnRight = enemySkill.GetComponent<Button>();
        config.GetComponent<Button>().navigation = tp1;
      }
    }
    public void Hide () {
      gameObject.SetActive(false);
    }
    public void Show () {
      gameObject.SetActive(true);
    }
  }
}
