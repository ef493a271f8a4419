/*
 * Reel and line counts plus icon ids for the empty, wild and scatter icons and for
 * WildAnimScatterId and ScatteAnimWildId.
 */
namespace TelmeRia.Shared.Slot.SlotCommon.Slot260
{
    public interface ISlot260RegularConfig
    {
        int ReelCount { get; }
        int LineCount { get; }
        int EmptyIconId { get; }
        int WildId { get; }
        int ScatterId { get; }
        int WildAnimScatterId { get; }
        int ScatteAnimWildId { get; }
    }
}
