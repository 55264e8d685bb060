namespace Common
{
    /// <summary>
    /// EquipType ids named by ItemDrop: ingots are "E11-xx" (MakeIngotID) and keys "E12-xx"
    /// (GetKeyDrop).
    /// </summary>
    public enum equipTypeName
    {
        ingot = 11,
        key = 12,
    }
}
