/*
 * Supplies the state name strings for companion idle and for its reactions to reels, progress and
 * upgrade.
 */
namespace TelmeRia.Slot.Slot.Slot278.Companion
{
    public interface ISlot278CompanionStateNameProvider
    {
        string Idle { get; }
        string ReactToReels { get; }
        string ReactToProgress { get; }
        string ReactToUpgrade { get; }
    }
}
