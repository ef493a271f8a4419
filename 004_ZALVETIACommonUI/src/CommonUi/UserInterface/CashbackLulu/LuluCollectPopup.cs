/*
 * Wraps a collect popup scene. InitializeComponents finds the nodes by id, CollectButtonClicked
 * forwards subscriptions to the collect button, and the state methods send named events to the
 * popup's animation states and to the button. ShowCollectPopup plays the intro synchronously,
 * while CollectOutro posts the outro with the caller's token and returns a task to await.
 */
namespace ZALVETIA.Common.UI.UserInterface.CashbackLulu
{
    using System;
    using System.Threading;
    using System.Threading.Tasks;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Layout;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Scene.Resources;
    using Slots.Common.Screen;

    [SceneResource("CashbackLulu/Popup/collect.object", AsyncStates.TextureLoading)]
    public class LuluCollectPopup : UiControl
    {
        public static class States
        {
            public const string Hide = "hide";
            public const string Intro = "intro";
            public const string Static = "static";
            public const string Outro = "outro";
            public const string Up = "up";
            public const string Disable = "disable";
        }

        protected ControlNode _collect;
        protected ControlNode _collectStates;
        protected ContainerNode _scaleReward;
        protected ButtonNode _collectBtn;
        protected LinearLayoutGroupNode _prizeLineCoin;

        /// <summary>
        /// The coin layout group inside _scaleReward, exposed so callers can add reward content.
        /// </summary>
        public LinearLayoutGroupNode RewardCoinsHolder => _prizeLineCoin;

        public event Action CollectButtonClicked
        {
            // Attaches directly to the button's Clicked event, so _collectBtn must be set by
            // InitializeComponents before anyone subscribes, or a null reference is thrown.
            add => _collectBtn.Clicked += value;
            remove => _collectBtn.Clicked -= value;
        }

        public LuluCollectPopup(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        public void ShowCollectPopup()
        {
            CollectStates_Intro();
        }

        public Task CollectOutro(CancellationToken cancellationToken)
        {
            return _collectStates.PostStateMachineEventAsync(States.Outro, cancellationToken);
        }

        public void DisableCollectButton()
        {
            // Disables the button by sending the Disable state event to it rather than by setting
            // a property on it.
            CollectBtn_Disable();
        }

        public void CollectStates_Hide()
        {
            _collectStates.StateMachine.SendEvent(States.Hide);
        }

        public void CollectStates_Intro()
        {
            _collectStates.StateMachine.SendEvent(States.Intro);
        }

        public void CollectStates_Static()
        {
            _collectStates.StateMachine.SendEvent(States.Static);
        }

        public void CollectStates_Outro()
        {
            _collectStates.StateMachine.SendEvent(States.Outro);
        }

        public void CollectBtn_Up()
        {
            _collectBtn.StateMachine.SendEvent(States.Up);
        }

        public void CollectBtn_Disable()
        {
            _collectBtn.StateMachine.SendEvent(States.Disable);
        }

        protected override void InitializeComponents()
        {
            // Chained lookups: _collectStates is searched under _collect, the button and reward
            // container under _collectStates, and the coin line under _scaleReward, so each parent
            // must be found first.
            _collect = _sceneObject.FindById<ControlNode>("collect");
            _collectStates = _collect.FindById<ControlNode>("collectStates");
            _scaleReward = _collectStates.FindById<ContainerNode>("scaleReward");
            _collectBtn = _collectStates.FindById<ButtonNode>("collectBtn");
            _prizeLineCoin = _scaleReward.FindById<LinearLayoutGroupNode>("prizeLineCoin");

            base.InitializeComponents();
        }
    }
}
