/*
 * Implements anticipation with start and end calls that do nothing.
 */
namespace TelmeRia.Shared.Slot.Anticipation
{
    public class NullReelAnticipator : IReelAnticipator
    {
        public void StartAnticipation()
        { }

        public void EndAnticipation()
        { }
    }
}
