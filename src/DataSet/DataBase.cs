namespace DataSet
{
    public static class DataBase
    {
        /// <summary>
        /// Unit standby value of a division waiting at its base, free to sortie (as MapControl's
        /// GetStandby(0)).
        /// </summary>
        public static int baseStateKind = 0;
    }
}
