/*
 * Supplies one string used for the jackpot amount text.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.JackpotModule.Config.IntegrationStructure.Static
{
    public interface IJackpotPanelNodesStaticTextStructureConfig
    {
        string JackpotAmountText { get; }
    }
}
