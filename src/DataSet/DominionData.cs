namespace DataSet
{
    /// <summary>
    /// Map dominion codes, as in MapBaseDataSet.dominion: 0 is unoccupied (未占領), 1 is the player
    /// (自軍) and any other value an enemy force.
    /// </summary>
    public static class DominionData
    {
        public static class Dominion
        {
            public const int Wilderness = 0;
            public const int PlayerTerritory = 1;
        }
    }
}
