namespace BattleSystem
{
    /// <summary>
    /// Slots of UnitDataSet.effects and UnitDataSet.sounds (two entries each).
    /// </summary>
    public class UnitCode
    {
        public enum effecttiming { 攻撃時, 防御時 }
        public enum soundtiming { 攻撃時, 防御時 }
    }
}
