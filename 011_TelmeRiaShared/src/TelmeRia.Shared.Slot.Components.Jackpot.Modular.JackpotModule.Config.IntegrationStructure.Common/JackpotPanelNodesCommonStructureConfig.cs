/*
 * Holds configuration mapping string keys to panel structure entries, each naming a root jackpot
 * panel node and a pattern for its jackpot element nodes.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Common
{
    public class JackpotPanelNodesCommonStructureConfig : IJackpotPanelNodesCommonStructureConfig
    {
        public IDictionary<string, JackpotPanelStructureSubConfig> Panels { get; set; }
    }

    public class JackpotPanelStructureSubConfig
    {
        public string RootJackpotPanel { get; set; }
        public string JackpotElementPattern { get; set; }
    }
}
