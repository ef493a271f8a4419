/*
 * Starts and stops the jackpot icon animations.
 */
namespace TelmeRia.Slot.Slot.Slot275.Jackpot
{
    internal interface ISlot275JackpotIconsController
    {
        void StartAnimations();
        void StopAnimations();
    }
}
