/*
 * Shows the player's units as a scrolling list that can be filtered and sorted, and keeps the
 * filter state in a SwitchDatas instance. Filter buttons call OnSetFilters, which stores the
 * chosen position. OnCallUpdareDraw then rebuilds unitData through GetDrawUnitData and tells the
 * list expander the new row count. The expander calls OnSetDrawData for each row and
 * OnSetNavigation for the keyboard links, and both read the unitData from the last redraw. Start
 * must run first so the race and job buttons carry labels whose positions match the SSTRTYPE and
 * job-name lists the filters use.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using CoreSystem;

using DataSet;
using SkillConfig;

public class UnitlistHandler : ComponentsBase , ICallUpdareDraw , ICoreListExpander
{
	[SerializeField,SetComponent("ListPanel")] protected coreListExpander _coreListExpander;
	[NonSerialized]public List<DivisionData> data;

	/// <summary>
	/// OnSelect updates both from the pressed row. The index is a row position in unitData, so in
	/// the division layout it also counts the null padding rows.
	/// </summary>
	public int selectIndex = 0;
	public UnitData selectUnit = null;

	[SerializeField,SetComponent("./InfoUnitPrefab") ] protected GameObject _showInfo;
	[SerializeField]protected GameObject _DropTarget;

	/// <summary>
	/// Each unit's barrack value is compared with this number, and only units whose barrack matches
	/// enter the list.
	/// </summary>
	[SerializeField]protected int _isBarracks;

	/// <summary>
	/// The positions match the names handled in OnSetFilters: 0 division, 1 category, 2 job, 3 sort
	/// direction, 4 race, 5 divine group, 6 sort key.
	/// </summary>
	[SerializeField,SetComponent("uiWindow05/Top/Button{0}",7)]protected SideSelectorButton[] _Button;

	// [TextSelect]findType = Unit Skill Weapon
	[SerializeField,SetComponent("uiWindow05/Down/FindButton")]protected SideSelectorButton _FindButton;

	// findText = workword
	[SerializeField,SetComponent("uiWindow05/Down/InputField")]protected InputField _InputField;


	[SerializeField,SetComponent("Count")] protected valueControl _Count;

	// Count is TotalSupply(max)
	[SerializeField] protected bool _RevCount;


	[SerializeField]protected coreButtonEvent _OnClick;
	[SerializeField]protected coreButtonEvent _OnSubmit;

	[SerializeField] protected bool _LockButton;

	/// <summary>
	/// Each field holds one button's selected position. For races, jobs and divine groups, 0 means
	/// no filtering and a value N matches entry N-1. For divisions, 0 keeps all units, 1 keeps
	/// unassigned units and 2 keeps assigned ones.
	/// </summary>
	public class SwitchDatas {
		public int isDivs;   // Division
		public int isCates;  // Manual Recruitment
		public int isJobs;   // Job
		public int isSorts;  // Sort
		public int isSortTypes;  // Sort

		public int isTypes;  // race
		public int isDivines; // divine protection group
		public int findType; // FindType
		public SwitchDatas() {
			isDivs = 0;
			isCates = 0;
			isJobs = 0;
			isSorts = 0;
			isSortTypes = 0;
			isTypes = 0;
			isDivines = 0;
			findType = 0;
		}
	}
	/// <summary>
	/// SetSwitchDatas stores the caller's object itself rather than a copy, so later button changes
	/// are written into that same instance.
	/// </summary>
	[SerializeField]protected SwitchDatas _switchDatas = new SwitchDatas();
	public coreButtonEvent OnUnitSet;
	protected List<UnitData> unitData;

	public static List<string> SSTRTYPE;
	/// <summary>
	/// Each entry is used both as a text-resource key for the race button labels and as the exact
	/// string compared with UnitData.type.
	/// </summary>
	static UnitlistHandler()
	{
		SSTRTYPE = new List<string>
		{
			"亜人", "魔獣", "精霊", "妖怪", 
			"悪魔", "不死", "造魔", "竜族", 
			"蟲族", "人間", "神族", "混沌", 
			"異邦", "英霊", "英雄"
		};
	}

	[SerializeField] protected AudioClip _soundSetCheck;

	void Start() {
		_coreListExpander.SetInit(this);

		// Position 0 gets its own label, which FindType treats as no filter, so race i sits at
		// button position i+1.
		List<string> s = new List<string>();
		s.Add(TextResource.Get("scene_equipment","unitlist01"));
		for (int sc=0 ; sc<SSTRTYPE.Count ; sc++) {
			s.Add(TextResource.Get("exvalues", SSTRTYPE[sc]));
		}
		_Button[4].SetTextSelect(s.ToArray());

		// The job button uses the same layout: position 0 is the unfiltered entry and job i sits
		// at i+1.
		s.Clear();
		s.Add(TextResource.Get("scene_equipment","unitlist02"));
		for (int sc=0 ; sc<HDDataSetDef.STRJOBNAME.Count ; sc++) {
			s.Add(TextResource.Get("exvalues", HDDataSetDef.STRJOBNAME[sc]));
		}
		_Button[2].SetTextSelect(s.ToArray());
	}

	void Update()
	{
	}

	/// <summary>
	/// A null argument keeps the current settings, but the scroll position is still reset and the
	/// stored selections are pushed back to the buttons; the list is not redrawn here.
	/// </summary>
	public void SetSwitchDatas( SwitchDatas s ){
		if (s!=null) {
			_switchDatas = s;
		}
		_coreListExpander.ResetListPosition();
		_Button[0].SetSelect( _switchDatas.isDivs );
		_Button[2].SetSelect( _switchDatas.isJobs );
		_Button[3].SetSelect( _switchDatas.isSorts );
		_Button[4].SetSelect( _switchDatas.isTypes );
		_Button[5].SetSelect( _switchDatas.isDivines );
		_Button[6].SetSelect( _switchDatas.isSortTypes );
		_FindButton.SetSelect( _switchDatas.findType );
	}
	/// <summary>
	/// s is the name of the button that fired and f is its selected position, truncated to int. An
	/// unknown name changes nothing, but the sound still plays and the list still redraws.
	/// </summary>
	public void OnSetFilters( string s , float f )
	{
		switch (s) {
			case "Button0": _switchDatas.isDivs = (int)f; break;
			case "Button1": _switchDatas.isCates = (int)f; break;
			case "Button2": _switchDatas.isJobs = (int)f; break;
			case "Button3": _switchDatas.isSorts = (int)f; break;
			case "Button4": _switchDatas.isTypes = (int)f; break;
			case "Button5": _switchDatas.isDivines = (int)f; break;
			case "Button6": _switchDatas.isSortTypes = (int)f; break;
			case "FindButton": _switchDatas.findType = (int)f; break;
		}
		SoundManager5.Instance.PlaySystem (_soundSetCheck);
		_coreListExpander.ResetListPosition();
		OnCallUpdareDraw();
	}


	/// <summary>
	/// A value of 1 keeps units outside any division (division -1) and 2 keeps assigned units; 0 or
	/// any other value keeps all units.
	/// </summary>
	protected bool FindDivision (UnitData u) {
		switch (_switchDatas.isDivs) {
			case 0: return true;
			case 1: return u.division == -1;
			case 2: return u.division != -1;
		}
		return true;
	}
	protected bool FindCategory (UnitData u) {
		if (_switchDatas.isCates==1) {
			if (u.category==0) return true;
		} else {
			if (u.category != 0) return true;
		}
		return  false;
	}
	/// <summary>
	/// For example, isTypes 3 compares u.type with SSTRTYPE[2].
	/// </summary>
	protected bool FindType (UnitData u) {
		if (_switchDatas.isTypes == 0) return true;
		return u.type==SSTRTYPE[ _switchDatas.isTypes-1 ] ;
	}
	/// <summary>
	/// For example, isJobs 1 keeps units whose job is 0.
	/// </summary>
	protected bool FindJob (UnitData u) {
		if (_switchDatas.isJobs == 0) return true;
		return u.job == (_switchDatas.isJobs-1) ;
	}
	/// <summary>
	/// Searches for the input field text as a case-insensitive substring. An empty field lets every
	/// unit through and an unknown findType rejects every unit. Mode 0 searches the unit name, 1
	/// every skill string, 2 equipment type labels and names, and 3 tribe labels.
	/// </summary>
	protected bool Finded (UnitData u){
		if (string.IsNullOrEmpty(_InputField.text)) return true;
		switch (_switchDatas.findType ){
		default: return false;
		case 0:
			if (u.unique.ToLower().Contains(_InputField.text.ToLower()) ) { return true;}
			break;
		case 1:
			// List.Find returns null when no skill contains the text, and IsNullOrEmpty treats
			// that null as no match.
			if (!string.IsNullOrEmpty(u.GetSkillAll().Find((a)=> a.ToLower().IndexOf(_InputField.text.ToLower()) != -1 ))) {return true;}
			break;
		case 2:
			return EqtypeToFindDatasR(u, _InputField.text);
		case 3:
			if (TribeToFindData(u).ToLower().IndexOf(_InputField.text.ToLower()) != -1)
			{
				return true;
			}
			break;
		}
		return false;
	}
	/// <summary>
	/// Joins the localized label of each tribe with ";" so that one IndexOf covers all of them. A
	/// search text that contains ";" can therefore match across two neighbouring labels.
	/// </summary>
	private string TribeToFindData( UnitData u)
	{
		var str = string.Empty;
		for (var i = 0; i < u.tribe.Length; i++)
		{
			var d1 = TextResource.Get("exvalues", u.tribe[i].ToString());
			str += d1 + ";";
		}
		return str;
	}

	/// <summary>
	/// Builds the localized label of every equipment type, using keys made by putting "t" in front
	/// of the type name.
	/// </summary>
	private List<string> EqtypeToFindData()
	{
		var ret = new List<string>();
		foreach (var s in HDDataSetDef.STREQUIPTYPENAME)
		{
			var str = TextResource.Get("exvalues", "t" + s);
			ret.Add(str);
		}
		return ret;
	}
	/// <summary>
	/// Returns the position of the first equipment type whose localized label contains f, ignoring
	/// case, or -1 when no label does.
	/// </summary>
	private int EqtypeToFindDatas (string f)
	{
		for (int i = 0; i < HDDataSetDef.STREQUIPTYPENAME.Count; i++)
		{
			if (TextResource.Get("exvalues", "t" + HDDataSetDef.STREQUIPTYPENAME[i]).ToLower().IndexOf(f.ToLower()) != -1)
			{
				return i;
			}
		}


		return -1;
	}
	// ユニットがもっている装備に、検索した装備「タクシス」があるかどうか
	private bool EqtypeToFindDatasR(UnitData u, string f)
	{
		var s = string.Empty;
		for (var i = 0; i < u.equip.Count; i++)
		{
			// EqtypeToFindDatasと同様に番号をgetしている
			var x = u.equip[i].equipID;
			// Empty slots (equipID -1) are skipped. Any other ID indexes STREQUIPTYPENAME
			// directly, so both the type label and the item name become searchable.
			if (x != -1)
			{
				s += TextResource.Get("exvalues", "t" + HDDataSetDef.STREQUIPTYPENAME[x]) + ";";
				s += u.equip[i].name + ";";
			}
		}
		return s.ToLower().IndexOf(f.ToLower()) != -1;
	}

	protected bool FindDivine( UnitData u ){
		if( _switchDatas.isDivines == 0 ) return true;
		foreach( int i in u.divine ){
			if( i == (_switchDatas.isDivines-1) ) return true;
		}
		return false;
	}

	/// <summary>
	/// A unit must pass every filter to be kept. The result is either the fixed division grid or a
	/// plain sorted list.
	/// </summary>
	protected List<UnitData> GetDrawUnitData()
	{
		var app = GameDatas.Instance.userData.UnitData.player;
		var hs = app.FindAll((a)=> {
			return a.barrack == _isBarracks
				&& FindDivision(a)
				&& FindType(a)
				&& FindJob(a)
				&& FindDivine (a)
				&& Finded (a);
		});
		// The division layout has 10 divisions, each with 6 location slots plus a null separator,
		// for 70 rows in total. Empty slots stay null and OnSetDrawData hides them. If two units
		// share a division and location, the later one in hs takes the slot.
		if (_switchDatas.isDivs==2){
			var dhs = new List<UnitData>();
			if (_switchDatas.isSorts==0) {
				for (int i=0;i<10;i++) {
					for (int j=0;j<6;j++) {
						UnitData uh = null;
						foreach(var c in hs) {
							if (c.division==i && c.location==j) {
								uh = c;
							}
						}
						dhs.Add(uh);
					}
					dhs.Add(null);
				}
			} else {
				// When isSorts is not 0, divisions are listed from 9 down to 0, while slots inside
				// each division still run from 0 to 5.
				for (int i=9;i>=0;i--) {
					for (int j=0;j<6;j++) {
						UnitData uh = null;
						foreach(var c in hs) {
							if (c.division==i && c.location==j) {
								uh = c;
							}
						}
						dhs.Add(uh);
					}
					dhs.Add(null);
				}
			}
			return dhs;
		} else {
			return GetSortsItems(hs,_switchDatas.isSorts,_switchDatas.isSortTypes);
		}
	}

	/// <summary>
	/// n chooses the sort key and b the direction: 0 is ascending and any other value descending. n
	/// 0, or any value outside 1 to 10, sorts by index. Keys 4 to 7 read the first four entries of
	/// GetStatus. OrderBy is stable, so tied units keep their order from hs.
	/// </summary>
	public List<UnitData> GetSortsItems(List<UnitData> hs, int b , int n) {
		switch (n) {
		default: if (b==0){ return hs.OrderBy ( (a)=>a.index ).ToList();} else { return hs.OrderByDescending ( (a)=>a.index ).ToList();}
		case 1: if (b==0){ return hs.OrderBy ( (a)=>a.unique ).ToList();} else { return hs.OrderByDescending ( (a)=>a.unique ).ToList();}
		case 2: if (b==0){ return hs.OrderBy ( (a)=>a.rank ).ToList();} else { return hs.OrderByDescending ( (a)=>a.rank ).ToList();}
		case 3: if (b==0){ return hs.OrderBy ( (a)=>a.level ).ToList();} else { return hs.OrderByDescending ( (a)=>a.level ).ToList();}
		case 4: if (b==0){ return hs.OrderBy ( (a)=>a.GetStatus()[0] ).ToList();} else { return hs.OrderByDescending ( (a)=>a.GetStatus()[0] ).ToList();}
		case 5: if (b==0){ return hs.OrderBy ( (a)=>a.GetStatus()[1] ).ToList();} else { return hs.OrderByDescending ( (a)=>a.GetStatus()[1] ).ToList();}
		case 6: if (b==0){ return hs.OrderBy ( (a)=>a.GetStatus()[2] ).ToList();} else { return hs.OrderByDescending ( (a)=>a.GetStatus()[2] ).ToList();}
		case 7: if (b==0){ return hs.OrderBy ( (a)=>a.GetStatus()[3] ).ToList();} else { return hs.OrderByDescending ( (a)=>a.GetStatus()[3] ).ToList();}
		case 8: if (b==0){ return hs.OrderBy ( (a)=>a.cost ).ToList();} else { return hs.OrderByDescending ( (a)=>a.cost ).ToList();}
		case 9: if (b==0){ return hs.OrderBy ( (a)=>a.Payment(0) ).ToList();} else { return hs.OrderByDescending ( (a)=>a.Payment(0) ).ToList();}
		case 10: if (b==0){ return hs.OrderBy ( (a)=>a.valor ).ToList();} else { return hs.OrderByDescending ( (a)=>a.valor ).ToList();}
		}
	}

	/// <summary>
	/// n -1 or a null padding row hides the block and returns before any events are wired. A unit
	/// with standby 0 has its block and drag locked, and its button locked too; _LockButton locks
	/// the button for every unit.
	/// </summary>
	public virtual void OnSetDrawData(GameObject g,int n,bool b){
		g.SetActive(true);
		var sub = g.GetComponent<SingleUnitBlockHandler>();
		if (n==-1) {
			sub.SetVisible(false);
			return;
		}
		if (unitData[n]==null) {
			sub.SetVisible(false);
			return;
		}
		sub.Set(unitData[n],b);
		sub._showInfo = this._showInfo;
		sub.SetBlockLock( unitData[n].standby == 0 );
		sub.SetDivisionLock( unitData[n].division );
		sub.SetTypeLock( unitData[n].job );
		if (_LockButton){
			sub.SetButtonLock(true);
		} else {
			sub.SetButtonLock( unitData[n].standby == 0 );
		}
		sub.SetDrugLock(unitData[n].standby == 0);

		var buttonEvent = g.GetComponent<coreButtonExpander>();
		buttonEvent.buttonIndex = n;
		// The click and submit events are handed over only when they have persistent listeners.
		if ( _OnClick.GetPersistentEventCount() > 0 )
			buttonEvent.SetClick( _OnClick );
		if ( _OnSubmit.GetPersistentEventCount() > 0 )
			buttonEvent.SetOnSubmit( _OnSubmit  );

		var drugEvent = g.GetComponent<coreDrugExpander>();
		if ( drugEvent != null ) {
			drugEvent.SetDropTarget( this._DropTarget );
		}
		sub.SetVisible(true);
	}

	/// <summary>
	/// When nothing is selected yet, the first block gets the selection; otherwise the expander
	/// restores its current selection.
	/// </summary>
	public virtual void OnSetNavigation(GameObject[] g) {
		Selectable[] cg = NavigationSetters.ConvertArray( g );
		NavigationSetters.SetterSelectable(cg, 7);
		NavigationSetters.SideSetterSelectable(cg , _coreListExpander.navigation );
		if ( this._coreListExpander.SelectSelectable == null) {
			_coreListExpander.SetSelect (cg [0]);
		} else {
			_coreListExpander.SetSelect ();
		}
	}

	/// <summary>
	/// Rebuilds the list from the filters and then updates the counter text. With _RevCount it
	/// shows the number of units with barrack 1. Otherwise it fills two values: units with barrack
	/// 0 inside a division, and units with barrack 0 outside one.
	/// </summary>
	public void OnCallUpdareDraw(){
		unitData = GetDrawUnitData();
		_coreListExpander.SetDataCount( unitData.Count );

		if (_RevCount) {
            // 在章数（外出除外）
			_Count.text = 
				string.Format(TextResource.Get("scene_equipment","unitlist03"), _userData.UnitData.player.Where( (a)=>a.barrack==1).Count() );
		} else {
			// Player is dispatched - Division List(0-6)
			_Count.text = string.Format(TextResource.Get("scene_equipment","unitlist04") ,
			_userData.UnitData.player.Where( (a)=>
				a.barrack==0 && a.division != -1
			).Count() ,
			_userData.UnitData.player.Where( (a)=>
				a.barrack==0 && a.division == -1
			).Count () );
		}
	}
	/// <summary>
	/// Stores the row's unit data and index so other handlers can read them later.
	/// </summary>
	public void OnSelect ( coreButtonEventData ev ) {
		this.selectUnit = ev.selectTarget.GetComponent<SingleUnitBlockHandler>().data;
		this.selectIndex = ev.buttonIndex;
	}

	/// <summary>
	/// n indexes the expander's row buffer, not unitData.
	/// </summary>
	public GameObject GetUnit( int n ) {
		return _coreListExpander.buff[n];
	}
}
