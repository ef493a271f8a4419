namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure
{
    /// <summary>
    /// The social jackpot's nodes on the jackpot panel: its root node and the text node of the winning player's name.
    /// </summary>
    public class SocialJackpotIntegrationStructureConfig : ISocialJackpotIntegrationStructureConfig
    {
        public string RootNodeId { get; set; }

        public string PlayerNameTextNodeId { get; set; }
    }
}
