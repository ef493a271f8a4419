/*
 * Plays a social jackpot win on the panel. It first sets or clears the winner's name in the player
 * name text node, then posts the win event to the root node's state machine. The current player's
 * win and a nameless other win clear the name; a named other win shows it. Every method returns an
 * already completed task, so awaiting it does not wait for the animation.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Win
{
    using System.Threading;
    using System.Threading.Tasks;
    using TelmeRia.Shared.Slot.Components.Jackpot;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.Common.Panel.UI;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Config.Structure;
    using Monosyne.Scene.V3;

    /// <summary>
    /// Plays a win of the social jackpot on the panel: the current player's, or another player's (with the winner's name
    /// in the player name text, when the server gives it).
    /// </summary>
    public class DefaultSocialJackpotItemWinController : ISocialJackpotItemWinController
    {
        /// <summary>
        /// "win" is posted for the current player's win; "other_win" is posted for any other
        /// player's win, with or without a name.
        /// </summary>
        private const string CurrentUserWinState = "win";
        private const string AnotherUserWinState = "other_win";

        private readonly JackpotCommonPanelUiHolder _panelUiHolder;
        private readonly ISocialJackpotIntegrationStructureConfig _structureConfig;
        private readonly NamedJackpot _type;

        public DefaultSocialJackpotItemWinController(JackpotCommonPanelUiHolder panelUiHolder, ISocialJackpotIntegrationStructureConfig structureConfig, NamedJackpot type)
        {
            _panelUiHolder = panelUiHolder;
            _structureConfig = structureConfig;
            _type = type;
        }

        public Task CurrentUserWinAsync(CancellationToken token)
        {
            SetPlayerName(null);
            GetRootNode()?.PostStateMachineEvent(CurrentUserWinState);
            return Task.CompletedTask;
        }

        public Task AnotherUserWinWithoutNameAsync(CancellationToken token)
        {
            SetPlayerName(null);
            GetRootNode()?.PostStateMachineEvent(AnotherUserWinState);
            return Task.CompletedTask;
        }

        public Task AnotherUserWinAsync(string userName, CancellationToken token)
        {
            SetPlayerName(userName);
            GetRootNode()?.PostStateMachineEvent(AnotherUserWinState);
            return Task.CompletedTask;
        }

        private void SetPlayerName(string userName)
        {
            // The text node is searched under the root node. With no container, root or text node
            // the name step is skipped, but the calling method still posts its event.
            var playerNameText = GetRootNode()?.FindById<BitmapTextNode>(_structureConfig.PlayerNameTextNodeId);
            if (playerNameText == null)
            {
                return;
            }

            // A null or empty name sets the text to "" and hides it. A name such as "Player1" is
            // written and made visible.
            playerNameText.Text = userName ?? string.Empty;
            playerNameText.Visible = !string.IsNullOrEmpty(userName);
        }

        private ContainerNode GetRootNode()
        {
            return _panelUiHolder.GetMainContainer()?.FindById<ContainerNode>(_structureConfig.RootNodeId);
        }
    }
}
