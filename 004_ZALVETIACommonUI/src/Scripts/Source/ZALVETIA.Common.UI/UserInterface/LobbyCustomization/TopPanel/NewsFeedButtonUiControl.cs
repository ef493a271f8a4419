/*
 * Wraps the news feed button and an unread indicator holder. The indicator is a
 * BubbleNotificationsUiControl built on demand through the injected factory and added under the
 * holder node. Hiding clears everything in that holder.
 */
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Screen;
using Slots.Common.Scene.Resources;
using System;
using System.Threading;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.LobbyCustomization.TopPanel
{
    [SceneResource("LobbyCustomization/Top/newsFeedButton.object")]
    public class NewsFeedButtonUiControl : UiControl
    {
        public static class States
        {
            public const string Up = "up";
        }

        public event Action NewsFeedButtonClick
        {
            add => _newsFeedBtn.Clicked += value;
            remove => _newsFeedBtn.Clicked -= value;
        }

        private readonly IUiControlFactory _uiControlFactory;

        public NewsFeedButtonUiControl(AbstractNode rootNode, IUiControlFactory uiControlFactory) : base(rootNode)
        {
            _uiControlFactory = uiControlFactory;
        }

        /// <summary>
        /// Each call creates and adds a new bubble, so two calls without a hide in between leave
        /// two children. If the awaited creation throws, AddChild is not reached and nothing is
        /// added.
        /// </summary>
        public async Task ShowUnreadIndicatorAsync(CancellationToken cancellationToken)
        {
            var container = _newsFeedNotificationsHolder;
            var notifications = await _uiControlFactory.CreateAndInitializeAsync<BubbleNotificationsUiControl>(cancellationToken);
            container.AddChild(notifications);
        }

        /// <summary>
        /// Removes every child of the holder, not just bubbles added by ShowUnreadIndicatorAsync.
        /// </summary>
        public void HideUnreadIndicator()
            => _newsFeedNotificationsHolder.RemoveAllChildren();

        public void NewsFeedBtn_Up()
        {
            _newsFeedBtn.StateMachine.SendEvent("up");
        }

        protected ButtonNode _newsFeedBtn;
        protected ControlNode _newsFeedNotificationsHolder;

        protected override void InitializeComponents()
        {
            _newsFeedBtn = _sceneObject.FindById<ButtonNode>("newsFeedBtn");
            _newsFeedNotificationsHolder = _sceneObject.FindById<ControlNode>("newsFeedNotificationsHolder");
            base.InitializeComponents();
        }
    }
}
