/*
 * Plain settings holder with a single string naming the text node for the jackpot amount.
 */
using System.Runtime.CompilerServices;

namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Static
{
    public class JackpotPanelNodesStaticTextStructureConfig : IJackpotPanelNodesStaticTextStructureConfig
    {
        public string JackpotAmountText { get; set; }
    }
}
