/*
 * Plays the social jackpot's increase or decrease animation by posting an event to its root node's
 * state machine. The node is found by the configured id inside the panel's main container.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.ChangeValue
{
    using TelmeRia.Shared.Slot.Components.Jackpot;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.UI;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
    using Monosyne.Scene.V3;

    /// <summary>Plays the social jackpot's rise or fall on the panel when the bet moves it to a higher or lower pool.</summary>
    public class DefaultSocialJackpotItemChangeValueController : ISocialJackpotItemChangeValueController
    {
        /// <summary>
        /// The two event names. Which one plays is decided by whoever calls Increase or Decrease,
        /// not by this class.
        /// </summary>
        private const string IncreaseState = "increase";
        private const string DecreaseState = "decrease";

        private readonly JackpotCommonPanelUiHolder _panelUiHolder;
        private readonly ISocialJackpotIntegrationStructureConfig _structureConfig;
        private readonly NamedJackpot _type;

        public DefaultSocialJackpotItemChangeValueController(JackpotCommonPanelUiHolder panelUiHolder, ISocialJackpotIntegrationStructureConfig structureConfig, NamedJackpot type)
        {
            _panelUiHolder = panelUiHolder;
            _structureConfig = structureConfig;
            _type = type;
        }

        public void Increase()
        {
            GetRootNode()?.PostStateMachineEvent(IncreaseState);
        }

        public void Decrease()
        {
            GetRootNode()?.PostStateMachineEvent(DecreaseState);
        }

        /// <summary>
        /// The node is found anew on each call. If the main container or the root node is absent,
        /// the ?. chain yields null and the call posts nothing.
        /// </summary>
        private ContainerNode GetRootNode()
        {
            return _panelUiHolder.GetMainContainer()?.FindById<ContainerNode>(_structureConfig.RootNodeId);
        }
    }
}
