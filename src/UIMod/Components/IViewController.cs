namespace UIMod.Components
{
    /// <summary>
    /// A controller that redraws its additions from the game's data. Game handlers call it through
    /// SafeUpdateView once they have drawn.
    /// </summary>
    public interface IViewController
    {
        void UpdateView();
    }
}
