/*
 * Debug table viewer over game state. OnSetPage picks a page, and OnChange clears the four Text
 * fields and rebuilds one dump. Pages 0 to 4 list, as fixed-width rows, enemy units, enemy
 * divisions, active map bases, player units assigned to a division, and player divisions. Page 5
 * writes system and map values, dialog queue texts and screen flags. Rows spill across three Text
 * fields of 100 rows each, and any other page leaves every field empty.
 */
using DataSet;
using UnityEngine;
using UnityEngine.UI;

public class DebugMapDivHander : MonoBehaviour
{
	[SerializeField]
	Text _text0;
	[SerializeField]
	Text _text1;
	[SerializeField]
	Text _text2;
	[SerializeField]
	Text _infotext;

	/// <summary>
	/// The page last chosen by OnSetPage; the default 0 selects the enemy unit page.
	/// </summary>
	int _page;
	// Use this for initialization
	void Start()
	{
		_text0.text = string.Empty;
		_text1.text = string.Empty;
		_text2.text = string.Empty;
		_infotext.text = string.Empty;
	}

	// Update is called once per frame
	void Update()
	{

	}

	public void OnSetPage(int n)
	{
		_page = n;
		this.OnChange();
	}

	/// <summary>
	/// Pads or cuts s to exactly ten characters by appending ten ideographic spaces (U+3000) and
	/// keeping the first ten. For example, "abc" becomes "abc" plus seven spaces, and a
	/// twelve-character name loses its last two. A null s gives ten spaces, since null concatenates
	/// as empty.
	/// </summary>
	public string GetSpace(string s)
	{
		s= s+"\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000";
		return s.Substring(0,10);
	}
	public void OnChange()
	{
		_text0.text = string.Empty;
		_text1.text = string.Empty;
		_text2.text = string.Empty;
		_infotext.text = string.Empty;
		// Counts rows: rows 0–99 go under the header in _text0, 100–199 go to _text1 and 200–299
		// go to _text2. Later rows are still formatted but not shown, so 350 entries display 300.
		int count = 0;
		switch(_page)
		{
		case 0:
			_text0.text = "index unique\u3000\u3000\u3000\u3000\u3000\u3000\u3000 locat standby\n";
			foreach(var a in GameDatas.Instance.userData.UnitData.enemy)
			{
				string s = string.Format("{0,5} {1} {2,5} {3,7}\n",a.index,GetSpace(a.unique),a.location,a.standby);
				if(count < 100)
				{
					_text0.text += s;
				}
				else if(count < 200)
				{
					_text1.text += s;
				}
				else if(count < 300)
				{
					_text2.text += s;
				}
				count++;
			}
			break;
		case 1:
			_text0.text = "index unique\u3000\u3000\u3000\u3000\u3000\u3000\u3000 domin posit standby reinf sta [ai /pr /epr] divs\n";
			foreach(var a in GameDatas.Instance.userData.Divisions.enemy)
			{
				string s = string.Format("{0,5} {1} {2,5} {3,5} {4,7} {5,5} {6,3} ",a.index,GetSpace(a.unique),a.dominion,a.position,a.GetStandby(),a.reinforcements,a.state);
				s += string.Format("[{0,3}/{1,3}/{2,3}] ",a.enemyDivision.ai,a.progress,a.enemyDivision.progress);
				s += string.Format("[{0},{1},{2},{3},{4},{5}]\n",a.divs[0],a.divs[1],a.divs[2],a.divs[3],a.divs[4],a.divs[5]);
				if(count < 100)
				{
					_text0.text += s;
				}
				else if(count < 200)
				{
					_text1.text += s;
				}
				else if(count < 300)
				{
					_text2.text += s;
				}
				count++;
			}
			break;
		case 2:
			_text0.text = "index name\u3000\u3000\u3000\u3000\u3000\u3000\u3000\u3000 domin condi divs\n";
			foreach(MapBaseDataSet a in GameDatas.Instance.userData.fieldMap.GetActiveMapBase())
			{
				string s = string.Format("{0,5} {1} {2,5} {3,5} [{4},{5},{6},{7},{8},{9},{10},{11},{12},{13}]\n",a.id,GetSpace(a.name),a.dominion,a.condition
					,a.corps[0],a.corps[1],a.corps[2],a.corps[3],a.corps[4],a.corps[5],a.corps[6],a.corps[7],a.corps[8],a.corps[9]);
				if(count < 100)
				{
					_text0.text += s;
				}
				else if(count < 200)
				{
					_text1.text += s;
				}
				else if(count < 300)
				{
					_text2.text += s;
				}
				count++;
			}
			break;
		case 3:
			_text0.text = "index unique\u3000\u3000\u3000\u3000\u3000\u3000\u3000 locat divis standby\n";
			foreach(var a in GameDatas.Instance.userData.UnitData.player)
			{
				// Only units whose division is not -1 are listed or counted.
				if(a.division != -1)
				{
					string s = string.Format("{0,5} {1} {2,5} {3,5} {4,7}",a.index,GetSpace(a.unique),a.location,a.division,a.standby);
					string[] skls = a.GetSkillAll().ToArray();
					// Reads skill entries 20 to 33 as seven name/value pairs, such as skls[20]
					// with skls[21], and skips pairs with an empty name. The skill list must have
					// at least 34 entries.
					for(int i=20;i<34;i+=2)
					{
						if(!string.IsNullOrEmpty(skls[i]))
						{
							s+=string.Format("{0}[{1}] ",skls[i],skls[i+1]);
						}
					}
					s+="\n";
					if( count < 100)
					{
						_text0.text += s;
					}
					else if(count < 200)
					{
						_text1.text += s;
					}
					else if(count < 300)
					{
						_text2.text += s;
					}
					count++;
				}
			}
			break;
		case 4:
			_text0.text = "index unique\u3000\u3000\u3000\u3000\u3000\u3000\u3000 domin posit standby sta divs\n";
			foreach(var a in GameDatas.Instance.userData.Divisions.player)
			{
				string s = string.Format("{0,5} {1} {2,5} {3,5} {4,7} {5,3} ",a.index,GetSpace(a.unique),a.dominion,a.position,a.GetStandby(),a.state);
				s += string.Format("[{0},{1},{2},{3},{4},{5}]\n",a.divs[0],a.divs[1],a.divs[2],a.divs[3],a.divs[4],a.divs[5]);
				if(count < 100)
				{
					_text0.text += s;
				}
				else if(count < 200)
				{
					_text1.text += s;
				}
				else if(count < 300)
				{
					_text2.text += s;
				}
				count++;
			}
			break;
		case 5:
			{
				// Page 5 is free text written to _text0 alone, without the 100-row split.
				string s = string.Empty;
				s+= string.Format("SystemInfo={0}\n",GameDatas.Instance.systemData.systemInfo);
				s+= string.Format("SystemInfo2={0}\n",GameDatas.Instance.systemData.systemInfo2);
				s+= string.Format("fieldMap.selectID={0}\n",GameDatas.Instance.userData.fieldMap.selectID);
				s+= string.Format("fieldMap.selectBgm={0}\n",GameDatas.Instance.userData.fieldMap.selectBgm);
				foreach(var data in GameDatas.Instance.userData.DialogQueue)
				{
					s+= string.Format("userData.DialogQueue={0}\n",data.text);
				}
				foreach(var data in GameDatas.Instance.systemData.defaultScreenSet.screenFlag)
				{
					s+= string.Format("defaultScreenSet.screenFlag={0}\n",data);
				}
				_text0.text = s;
			}
			break;
		default:
			break;
		}
	}
}
