/*
 * Brings a component to the front and later returns it to the back.
 */
namespace TelmeRia.Slot.Components
{
    public interface IDrawOrderController
    {
        void BringToFront();
        void ReturnToBack();
    }
}
