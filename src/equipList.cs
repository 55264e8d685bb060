/// <summary>
/// EquipType ids that the item list treats apart from equipment: kEquipment is the ingot used to
/// buy equipment (ItemDataSet.cost, shown even at zero stock) and kEffectTmr the usable items
/// (EquipmentControl.OnUsedItem). Neither can be removed from units.
/// </summary>
public enum equipList
{
	kEquipment = 11,
	kEffectTmr = 12,
}
