namespace BattleSystem
{
    /// <summary>
    /// Slots of UnitDataSet.image1. 大 is the standing picture loaded from "unit/" (image1[0]).
    /// </summary>
    public class Image1Code
    {
        public enum Scale { 大 }
    }
}
