namespace CoreModules
{
    /// <summary>
    /// Values of DivisionData.dominion. A player division has 1 (DivisionData.RemovePlayerUnit
    /// and SetUnitPlayer set it), which makes its dominions 0.
    /// </summary>
    public enum DominionType
    {
        NORMAL = 1,
    }
}
