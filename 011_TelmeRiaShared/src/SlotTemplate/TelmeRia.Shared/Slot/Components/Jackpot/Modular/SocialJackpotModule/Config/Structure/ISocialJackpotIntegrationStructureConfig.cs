/*
 * Supplies the string ids of a root node and a player name text node.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure
{
    public interface ISocialJackpotIntegrationStructureConfig
    {
        string RootNodeId { get; }

        string PlayerNameTextNodeId { get; }
    }
}
