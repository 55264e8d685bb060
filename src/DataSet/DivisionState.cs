namespace CoreModules
{
    /// <summary>
    /// Values of DivisionData.state. 2 is the "on" state that the division toggles set
    /// (MapSelectorControl and FormationControl.OnSetDivisionState); 3 is "off".
    /// </summary>
    public enum DivisionState
    {
        DEPARTURE_TO_BASE = 2,
    }
}
