namespace BattleSystem
{
    /// <summary>
    /// Slots of UnitData.title: C is the first title and D the second, shown in that order as in
    /// UnitInfoHandler (title[0].name + title[1].name).
    /// </summary>
    public class TitleCode
    {
        public enum Rank { C, D }
    }
}
