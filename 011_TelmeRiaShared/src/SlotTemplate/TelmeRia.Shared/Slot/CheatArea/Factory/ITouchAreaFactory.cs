/*
 * Declares one factory method that returns an AbstractTouchArea.
 */
namespace TelmeRia.Shared.Slot.CheatArea.Factory
{
    using TelmeRia.Slot.CheatArea.Area;

    public interface ITouchAreaFactory
    {
        AbstractTouchArea GetCheatArea();
    }
}
