namespace TelmeRia.Shared.Slot.Components.AnimMultiReelEngine
{
    using Monosyne.Actions.Interval;

    /// <summary>
    /// This order is important, because first direction is switching off engines, 
    /// and another switching on. This resolves all wipes.
    /// </summary>
    public interface IAnimMultiReelEngine
    {
        AbstractIntervalAction DisableAnimEngine { get; }

        AbstractIntervalAction EnableAnimEngine { get; }
    }
}
