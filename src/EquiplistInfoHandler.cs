/*
 * Shows the detail panel for one item: name, comment, type, rarity, four stats, its cost line and
 * up to two attached skills. The item is cached in _datas so OnCallUpdareDraw can repaint it.
 * InfomationDrawData is the entry point EquiplistHandler uses when the selection changes.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using UIMod.Components;
using UIMod.Unity.Extensions;

public class EquiplistInfoHandler : ComponentsBase, ICallUpdareDraw {
	DataSet.ItemDataSet _datas;
	[SerializeField][SetComponent("panel/name")]         private valueControl _name;
	[SerializeField][SetComponent("panel/comment")]      private valueControl _comment;
	[SerializeField][SetComponent("panel/sta2/special")] private valueControl _special;
	[SerializeField][SetComponent("panel/sta2/divine")]  private valueControl _divine;
	[SerializeField][SetComponent("panel/sta2/type")]    private valueControl _type;
	[SerializeField][SetComponent("panel/sta2/rare")]    private valueControl _rare;
	[SerializeField][SetComponent("panel/sta2/res")]     private valueControl _res;

	[SerializeField][SetComponent("panel/sta/pow")]      private valueControl _pow;
 	[SerializeField][SetComponent("panel/sta/def")]      private valueControl _def;
 	[SerializeField][SetComponent("panel/sta/spd")]      private valueControl _spd;
 	[SerializeField][SetComponent("panel/sta/wis")]      private valueControl _wis;
 	[SerializeField][SetComponent("panel/skills")]       private valueControl _skill;
 	[SerializeField][SetComponent("panel")]       private GameObject _panel;

	void Start () {
		this.RequireComponent<ItemInfoController>();
	}

	void Update () {
		
	}

	public void OnCallUpdareDraw()
	{
		DrawData(_datas);
	}
	public void DrawData(DataSet.ItemDataSet u)
	{
		// Null hides the panel and clears the cache, so later redraws keep it hidden.
		if (u == null){
			_datas = null;
			_panel.SetActive(false);
			return;
		}

		_panel.SetActive(true);
		_datas = u;
		_name.text = u.name;	
		_name.SetImage(_datas.image[0]);
		_comment.Set(u.comment);

		// The type label is looked up in the exvalues table by putting t before the type name.
		_type.text = TextResource.Get("exvalues","t"+u.equipType.name);
		_type.SetImage(ExValue.itemImage[u.equipType.id]);
		_rare.Set(u.rare);
		_pow.value1 = u.status[0].power;
		_def.value1 = u.status[1].power;
		_spd.value1 = u.status[2].power;
		_wis.value1 = u.status[3].power;
		if (_userData.resourceType != null && u.rare > 2){
			_res.text = _userData.resourceType[u.rare-1].name;
			_res.SetActive(true);
		}
		else{
			_res.SetActive(false);
		}
		// With a cost item, the label shows its name, the amount needed (cost[1] times CountPer)
		// and the owned count clamped at 0. For example, cost[1] 2, CountPer 10 and max 15 give
		// name 20/15.
		if (u.cost[0] != -1){
			DataSet.ItemDataSet cost = _userData.itemDatas[u.cost[0]];
			_res.text = string.Format("{0} {1}/{2}", cost.name, u.cost[1]*EquipmentControl.CountPer,((cost.max >= 0)?cost.max:0));
		}
		// This last call decides visibility: _res shows only for items that have a cost item.
		_res.SetActive(!(u.cost[0]==-1));
		_skill.text = string.Empty;
		// Only the first two attach slots are read; a slot without an id adds nothing, and each
		// skill ends with a newline.
		for (int n = 0; n < 2 ; n++)
		{
			var g = _datas.attach[n];
			if (g.id == null)continue;
			_skill.text += (UnitInfoHandler.GetDrawSkill(g,4) + "\n");
		}
	}
	public void InfomationDrawData(object u)
	{
		// The cast throws InvalidCastException for any non-null object that is not an ItemDataSet.
		DrawData((DataSet.ItemDataSet)u);
	}
}
