/*
 * Plain settings holder giving two node identifiers, one for a cell sample and one for the cell
 * holder.
 */
using System.Runtime.CompilerServices;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Counting
{
    public class JackpotPanelNodesCountingStructureConfig : IJackpotPanelNodesCountingStructureConfig
    {
        public string CellSampleNodeId { get; set; }
        public string CellHolderNodeId { get; set; }
    }
}
