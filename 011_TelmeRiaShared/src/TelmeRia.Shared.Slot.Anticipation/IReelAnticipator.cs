/*
 * Starts and ends an anticipation through two void calls that take no arguments.
 */
namespace TelmeRia.Shared.Slot.Anticipation
{
    public interface IReelAnticipator
    {
        void StartAnticipation();

        void EndAnticipation();
    }
}
