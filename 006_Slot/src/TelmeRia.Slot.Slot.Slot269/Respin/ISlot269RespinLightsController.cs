/*
 * Shows respin lights chosen by an int id, and hides them.
 */
namespace TelmeRia.Slot.Slot.Slot269.Respin
{
    public interface ISlot269RespinLightsController
    {
        void ShowLights(int id);
        void HideLights();
    }
}
