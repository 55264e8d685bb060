namespace UIMod.Components
{
    /// <summary>
    /// The game screen a root controller sits on. Division and item panels place their tooltips and
    /// allow healing by it.
    /// </summary>
    public enum ControllerMode
    {
        Map,
        Infirmary,
        Army,
        Equipment
    }
}
