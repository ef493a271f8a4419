/*
 * Turns the social jackpot's anticipation on and off by posting state machine events to its root
 * node. The root node is found by the configured id inside the panel's main container, at every
 * call.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation
{
    using TelmeRia.Shared.Slot.Components.Jackpot;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.UI;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
    using Monosyne.Scene.V3;

    /// <summary>Turns the social jackpot's anticipation on the panel on and off (the states of its root node).</summary>
    public class DefaultSocialJackpotItemAnticipationController : ISocialJackpotItemAnticipationController
    {
        /// <summary>
        /// The event names posted to the root node's state machine: Enable sends AnticipationState
        /// and Disable sends DefaultState.
        /// </summary>
        private const string AnticipationState = "anticipation";
        private const string DefaultState = "default";

        private readonly JackpotCommonPanelUiHolder _panelUiHolder;
        private readonly ISocialJackpotIntegrationStructureConfig _structureConfig;

        public NamedJackpot Type { get; }

        public DefaultSocialJackpotItemAnticipationController(JackpotCommonPanelUiHolder panelUiHolder, ISocialJackpotIntegrationStructureConfig structureConfig, NamedJackpot type)
        {
            _panelUiHolder = panelUiHolder;
            _structureConfig = structureConfig;
            Type = type;
        }

        public void Enable()
        {
            GetRootNode()?.PostStateMachineEvent(AnticipationState);
        }

        public void Disable()
        {
            GetRootNode()?.PostStateMachineEvent(DefaultState);
        }

        /// <summary>
        /// The node is looked up at every call rather than cached, so a panel built later is still
        /// found. When the container or the node is missing, Enable and Disable do nothing.
        /// </summary>
        private ContainerNode GetRootNode()
        {
            return _panelUiHolder.GetMainContainer()?.FindById<ContainerNode>(_structureConfig.RootNodeId);
        }
    }
}
