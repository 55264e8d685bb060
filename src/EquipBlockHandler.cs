/*
 * Fills one row of the equipment list from an item record: name, remaining count, buy price or
 * sale value, the four stats, rarity icon and an eject button. EquiplistHandler calls Set for each
 * visible row. What the row shows depends on that class's static modeType, where 2 switches the
 * row to sale figures. After drawing, the ItemController that Start requires is asked to refresh
 * its view.
 */
using UnityEngine;
using UnityEngine.UI;
using CoreSystem;
using UIMod.Components;
using UIMod.Extensions;
using UIMod.Unity.Extensions;

public class EquipBlockHandler : ComponentsBase {
	[System.NonSerialized]public DataSet.ItemDataSet data;
	[SerializeField][SetComponent("Panel/top/name")]          private valueControl _name;
	[SerializeField][SetComponent("Panel/top/max")]           private valueControl _max;
	[SerializeField][SetComponent("Panel/top/price")]         private valueControl _price;
	[SerializeField][SetComponent("Panel/bottom/equips")]     private valueControl _equips;
	[SerializeField][SetComponent("Panel/bottom/sale")]       private valueControl _sale;
	[SerializeField][SetComponent("Panel/bottom/rare")]       private valueControl _rare;
	[SerializeField][SetComponent("Panel/top/cost")]          private valueControl _cost;
	[SerializeField][SetComponent("Panel/bottom/sta/pow")]    private valueControl _pow;
 	[SerializeField][SetComponent("Panel/bottom/sta/def")]    private valueControl _def;
 	[SerializeField][SetComponent("Panel/bottom/sta/spd")]    private valueControl _spd;
 	[SerializeField][SetComponent("Panel/bottom/sta/wis")]    private valueControl _wis;
	[SerializeField][SetComponent("Panel/disable")]           private GameObject _disable;
	[SerializeField][SetComponent("Panel")]                   private GameObject _Panel;
	[SerializeField][SetComponent("Panel/top/ejectButton")]	  private GameObject _ejectButton;
	[SerializeField]private coreButtonEvent _removeEq;
	[SerializeField]private GameObject _IShowInfo;
	int _standby;
	
	void Start () {
		this.RequireComponent<ItemController>();
	}
	
	void Update () {
		
	}
	public void SetCheckmark(int n){
		
	}
	
	public void SetVisible(bool b){
		_Panel.SetActive(b);
	}

	public void Set(DataSet.ItemDataSet d, bool b){
		// Redraws only when the record changes or b forces it, so repeated calls with the same
		// item do nothing; a null record leaves the row as it was.
		if (d != null && ((data != d) || b)){
			data = d;
			DataDaraw();
		}
	}

	public void DataDaraw()
	{
		if(data == null)return;
		_name.text = data.name;
		// Remaining count is max minus equips; it turns red when every owned copy is equipped, for
		// example max 3 and equips 3.
		_max.value1 = data.max-data.equips;
		if ((data.max-data.equips == 0) && (data.equips > 0))
		_max.color = Color.red;
		else
		_max.color = Color.white;
		
		_max.max1 = data.limit;
		
		_equips.value1 = data.equips;
		
		if (EquiplistHandler.modeType == 2)
		{
			if (data.sale)
			{
				// Sale quantity is the remaining count capped at CountPer, raised to 1 when
				// nothing remains, and each unit is worth a quarter of price. With price 100, max
				// 5, equips 2 and CountPer 10, n is 3 and the sale shows 100 / 4 * 3 = 75.
				int n = ((data.max - data.equips) >= EquipmentControl.CountPer) ? EquipmentControl.CountPer : (data.max - data.equips) ;
				n = (n == 0)?1:n;
				_sale.value1 = data.price / 4 * n;
			}
			else
			{
				_sale.value1 = 0;
			}
		}
		else
		{
			// Buy quantity is the room left below limit, capped at CountPer; limit 99, max 95 and
			// CountPer 10 give n 4. Once max reaches limit, n is 0 and the price shows 0.
			int n = ((data.limit - data.max) >= EquipmentControl.CountPer) ? EquipmentControl.CountPer : (data.limit - data.max) ;
			_price.value1 = data.price * n;
		}
		
		_sale.gameObject.SetActive(EquiplistHandler.modeType == 2);
		_price.gameObject.SetActive(EquiplistHandler.modeType != 2);
		
		// status slots 0 to 3 feed _pow, _def, _spd and _wis in that order, so the array needs at
		// least four entries.
		_pow.value1 = data.status[0].power;
		_def.value1 = data.status[1].power;
		_spd.value1 = data.status[2].power;
		_wis.value1 = data.status[3].power;
		
		_rare.value1 = data.rare;
		
		_rare.SetImage(ExValue.itemImage[data.equipType.id]);
		// Eject is offered only in modes 0 to 2, and never for kEquipment or kEffectTmr items.
		_ejectButton.SetActive(((EquiplistHandler.modeType <= 2) && (data.equipType.id != (int)equipList.kEquipment) && !(data.equipType.id == (int)equipList.kEffectTmr)));

		// Runs after every field is written so the controller sees the new values; the
		// ItemController is the one Start requires.
		GetComponent<ItemController>().SafeUpdateView();
	}

	public void OnUnitInfoView(coreButtonEventData e)
	{
		// Does nothing if the target object has no IShowInfo component or no record has been set
		// yet.
		IShowInfo otherController = _IShowInfo.GetComponent<IShowInfo>();
		if (data != null && otherController != null){
			otherController.InfomationDrawData(data);
		}
	}

	public void ReSet(){
		gameObject.SetActive(false);
	}
	public void OnRejectAllUnitEquipEquip(coreButtonEventData ev){
		// Forwards to _removeEq with this row's GameObject and the buttonIndex of its
		// coreExpanderEventBase, so the listener can tell which row was pressed.
		_removeEq.Invoke(new coreButtonEventData(gameObject, (base.GetComponent<coreExpanderEventBase>() as coreExpanderEventBase).buttonIndex));	
	}
}
