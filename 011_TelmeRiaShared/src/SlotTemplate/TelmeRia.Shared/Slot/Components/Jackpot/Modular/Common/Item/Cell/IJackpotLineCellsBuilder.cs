/*
 * Builds a LineCells counting line from a sample BitmapTextNode and a ContainerNode.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Item.Cell
{
    using Monosyne.Scene.V3;
    using Slots.Common.ShiftedCounter;

    public interface IJackpotLineCellsBuilder
    {
        LineCells BuildCountingLine(BitmapTextNode sample, ContainerNode container);
    }
}
