/*
 * Declares one method that creates an IJackpotControl.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Factory
{
    public interface IJackpotControlFactory
    {
        IJackpotControl CreateControl();
    }
}
