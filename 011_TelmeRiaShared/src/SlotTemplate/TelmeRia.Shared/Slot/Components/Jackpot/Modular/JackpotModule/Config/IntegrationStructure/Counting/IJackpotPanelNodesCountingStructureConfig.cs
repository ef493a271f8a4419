/*
 * Supplies the string node ids of a cell sample and of the node that holds the cells.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Counting
{
    public interface IJackpotPanelNodesCountingStructureConfig
    {
        string CellSampleNodeId { get; }

        string CellHolderNodeId { get; }
    }
}
