namespace TelmeRia.Slot.Slot.Slot154.BreakingTiles
{
    /// <summary>The timing of the breaking tiles: the delay between two broken tiles and the flight to the progress bar (ms).</summary>
    public interface IBreakingTilesParameters
    {
        int Delay { get; }

        int FlyDuration { get; }
    }
}
