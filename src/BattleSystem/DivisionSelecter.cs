/*
 * Fills a Dropdown with the enemy divisions for the difficulty chosen in BS. It also shows the
 * selected division's six unit slots as text, using levels from the division data and base stats
 * from the unit data.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;
namespace BattleSystem
{
  public class DivisionSelecter :MonoBehaviour
  {
    public Text diviText;
    public BattleSelecter BS;
    void Start () {
      Init();
    }
    public void Init () {
      // The difficulty has to be stored before loading, because it forms part of the dataset name.
      GameDatas.Instance.userData.gameData.difficulty = BS.D1;
      GetComponent<Dropdown>().options.Clear();
      BS.divisionDataSet = BinaryLoad.ReadDataSet<DataSet.DivisionDataSet>("DivisionDataSet_"+GameDatas.Instance.userData.gameData.difficulty);
      BS.unitDataSet = BinaryLoad.ReadDataSet<DataSet.UnitDataSet>();
      // Entries below index 10 are not offered, so dropdown option i maps to dataset entry i + 10.
      for (int n = 10;n < BS.divisionDataSet.Count;n++) {
        GetComponent<Dropdown>().options.Add(new Dropdown.OptionData(string.Format("[{0:000}]{1}",BS.divisionDataSet[n].index,BS.divisionDataSet[n].unique)));
      }
      GetComponent<Dropdown>().RefreshShownValue();
      diviText.GetComponent<Text>().text = GetDivisionUnitList(10);
    }
    public void OnValueChanged (int result) {
      // BS.enemys keeps the option index, not the dataset index.
      BS.enemys = result;
      diviText.GetComponent<Text>().text = GetDivisionUnitList(result + 10);
    }
    /// <summary>部隊情報文</summary>
    string GetDivisionUnitList (int no) {
      string text = "[" + no.ToString("000") + "] " + BS.divisionDataSet[no].unique + "(" + BS.divisionDataSet[no].name + ")\n";
      var list = new List<string>();
      for (int n = 0;n < 6;n++) {
        if (BS.divisionDataSet[no].divs[n].id == string.Empty)  {
          // An empty slot adds two line breaks, so it takes as many lines as a filled slot.
          list.Add(string.Format("　{0:00}.\n\n",n));
        } else {
          // Base stats are looked up in the unit dataset by the slot's unit id.
          var ud = BS.unitDataSet.Find(a=>a.id == BS.divisionDataSet[no].divs[n].id);
          list.Add(string.Format("　{0:00}.{1}(ID:{2})\n",n,BS.divisionDataSet[no].divs[n].name,BS.divisionDataSet[no].divs[n].id));
	        list.Add(string.Format("　　Lv.{0} HP:{1}  {2}/{3}/{4}/{5}\n",BS.divisionDataSet[no].divs[n].level,ud.basic.hp,ud.basic.pow,ud.basic.def,ud.basic.spd,ud.basic.wis));
        }
      }
      return text + string.Join("",list.ToArray());
    }
  }
}
