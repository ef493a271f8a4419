/*
 * Keys JackpotPanelStructureSubConfig entries by string, so each panel key holds at most one
 * sub-config.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common
{
    using System.Collections.Generic;

    public interface IJackpotPanelNodesCommonStructureConfig
    {
        IDictionary<string, JackpotPanelStructureSubConfig> Panels { get; }
    }
}
