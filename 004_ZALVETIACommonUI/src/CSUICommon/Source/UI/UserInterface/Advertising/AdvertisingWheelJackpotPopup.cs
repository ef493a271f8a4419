/*
 * Shows a jackpot coin popup built around the popupStatesAnimJackpot node, with one coin amount
 * and no reward-kind states. SetCoinsAmount writes the amount through ToCommaSeparatedString, and
 * button clicks are forwarded as two callbacks: close, collect and small collect raise
 * CollectClicked, and collect-and-spin raises CollectAndSpinClicked. InitializeComponents resolves
 * the nodes, and OnInitialize starts the background in its collect state before hooking the
 * buttons. The remaining methods send single events to state machines, with awaitable versions for
 * the closing coin and end animations.
 */
namespace ZALVETIA.Common.UI.UserInterface.Advertising
{
    using System;
    using System.Threading.Tasks;
    using ZALVETIA.Common.UI.UserInterface.Popups;
    using Monosyne;
    using Monosyne.Ext;
    using Monosyne.Fsm;
    using Monosyne.Scene.V3;
    using Monosyne.Scene.V3.Widgets;
    using Slots.Common.Scene.Resources;

    [SceneResource("IronSource/RewardPopup/jackpot.object")]
    public class AdvertisingWheelJackpotPopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// The event names here match those of the reward popup minus the reward-kind states, since
        /// this popup has a single coin layout.
        /// </summary>
        public static class States
        {
            public const string Start = "start";
            
            public const string End = "end";
            
            public const string Collect = "collect";
            
            public const string CollectSpin = "collectSpin";

            public const string Up = "up";
            
            public const string Dis = "dis";
            
            public const string CoinsOff = "coinsOff";
            
            public const string CoinsOn = "coinsOn";
        }
        
        /// <summary>
        /// Delegate fields: assigning with = replaces a previous handler, and a null field makes
        /// the matching clicks do nothing.
        /// </summary>
        public Action CollectClicked;
        public Action CollectAndSpinClicked;

        protected ControlNode _popupStatesAnimJackpot;
        protected ControlNode _coinsAnim;
        protected ControlNode _backgroundStates;
        protected BitmapTextNode _coinsAmount;
        protected ButtonNode _closeButton;
        protected ContainerNode _soundPopupJackpot;
        protected ButtonNode _collectButton;
        protected ButtonNode _collectSpinButton;
        protected ButtonNode _smallCollectButton;

        public AdvertisingWheelJackpotPopup(ContainerNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// No popup state is sent before the write, so the layout around the amount is whatever the
        /// scene's current state shows.
        /// </summary>
        public void SetCoinsAmount(long coinsAmount)
        {
            _coinsAmount.TextRenderer.Text = coinsAmount.ToCommaSeparatedString();
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // The base runs first, then the collect background is chosen as the starting state
            // until BackgroundStates_CollectSpin is sent.
            BackgroundStates_Collect();
            
            // Close, collect and small collect all share OnCollectClicked, so subscribers see them
            // as the same action.
            _closeButton.Clicked += OnCollectClicked;
            _collectButton.Clicked += OnCollectClicked;
            _smallCollectButton.Clicked += OnCollectClicked;
            _collectSpinButton.Clicked += OnCollectAndSpinClicked;
        }

        private void OnCollectClicked()
        {
            // The null-conditional call ignores clicks that arrive before a handler is assigned.
            CollectClicked?.Invoke();
        }

        private void OnCollectAndSpinClicked()
        {
            CollectAndSpinClicked?.Invoke();
        }

        /// <summary>
        /// Awaiting coinsOn first makes the end animation start only after that task completes, not
        /// alongside it.
        /// </summary>
        public async Task PlayCoinsEndAnimationAsync()
        {
            await _coinsAnim.PostStateMachineEventAsync(States.CoinsOn);
            await PlayEndAnimationAsync();
        }

        public Task PlayEndAnimationAsync()
        {
            // Awaitable form of the end event; PopupStatesAnimJackpot_End sends the same event
            // without returning a task.
            return _popupStatesAnimJackpot.PostStateMachineEventAsync(States.End);
        }

        public void PopupStatesAnimJackpot_Start()
        {
            _popupStatesAnimJackpot.StateMachine.SendEvent(States.Start);
        }

        public void PopupStatesAnimJackpot_End()
        {
            _popupStatesAnimJackpot.StateMachine.SendEvent(States.End);
        }
        
        public void BackgroundStates_Collect()
        {
            _backgroundStates.StateMachine.SendEvent(States.Collect);
        }

        public void BackgroundStates_CollectSpin()
        {
            _backgroundStates.StateMachine.SendEvent(States.CollectSpin);
        }
        
        /// <summary>
        /// These only send state events; the Clicked subscriptions made in OnInitialize are not
        /// changed by them.
        /// </summary>
        public void CollectButton_Up()
        {
            _collectButton.StateMachine.SendEvent(States.Up);
        }
        
        public void CollectButton_Dis()
        {
            _collectButton.StateMachine.SendEvent(States.Dis);
        }

        public void CollectSpinButton_Up()
        {
            _collectSpinButton.StateMachine.SendEvent(States.Up);
        }
        
        public void CollectSpinButton_Dis()
        {
            _collectSpinButton.StateMachine.SendEvent(States.Dis);
        }

        public void SmallCollectButton_Up()
        {
            _smallCollectButton.StateMachine.SendEvent(States.Up);
        }

        public void SmallCollectButton_Dis()
        {
            _smallCollectButton.StateMachine.SendEvent(States.Dis);
        }

        public void CloseButton_Up()
        {
            _closeButton.StateMachine.SendEvent(States.Up);
        }
        
        public void CloseButton_Dis()
        {
            _closeButton.StateMachine.SendEvent(States.Dis);
        }

        public void CoinsAnim_CoinsOff()
        {
            _coinsAnim.StateMachine.SendEvent(States.CoinsOff);
        }
        
        public void CoinsAnim_CoinsOn()
        {
            _coinsAnim.StateMachine.SendEvent(States.CoinsOn);
        }
        
        protected override void InitializeComponents()
        {
            // coinsAnim is searched from the scene root, while backgroundStates, CoinsAmount,
            // closeButton and the sound node come from popupStatesAnimJackpot and the collect
            // buttons from backgroundStates, so the parents must be resolved first.
            _popupStatesAnimJackpot = _sceneObject.FindById<ControlNode>("popupStatesAnimJackpot");
            _coinsAnim = _sceneObject.FindById<ControlNode>("coinsAnim");
            _backgroundStates = _popupStatesAnimJackpot.FindById<ControlNode>("backgroundStates");
            _coinsAmount = _popupStatesAnimJackpot.FindById<BitmapTextNode>("CoinsAmount");
            _closeButton = _popupStatesAnimJackpot.FindById<ButtonNode>("closeButton");
            _soundPopupJackpot = _popupStatesAnimJackpot.FindById<ContainerNode>("soundPopupJackpot");
            _collectButton = _backgroundStates.FindById<ButtonNode>("CollectButton");
            _collectSpinButton = _backgroundStates.FindById<ButtonNode>("CollectSpinButton");
            _smallCollectButton = _backgroundStates.FindById<ButtonNode>("smallCollectButton");
            
            base.InitializeComponents();
        }
    }
}
