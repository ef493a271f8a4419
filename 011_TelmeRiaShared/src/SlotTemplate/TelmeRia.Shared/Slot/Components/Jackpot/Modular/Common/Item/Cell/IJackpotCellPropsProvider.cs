/*
 * Returns a CellPropsProvider from the Slots.Common.ShiftedCounter namespace through one method.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Cell
{
    using Slots.Common.ShiftedCounter;

    public interface IJackpotCellPropsProvider
    {
        CellPropsProvider GetCellPropsProvider();
    }
}
