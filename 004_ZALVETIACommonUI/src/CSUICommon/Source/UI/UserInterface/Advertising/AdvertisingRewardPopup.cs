/*
 * Shows a reward popup for one of several reward kinds. Each Set*Reward method first switches the
 * PopupStates node to the matching state, then either writes a coin amount or adds a
 * caller-supplied icon to the holder for that kind. Button clicks become two public callbacks:
 * close, collect and small collect raise CollectClicked, while collect-and-spin raises
 * CollectAndSpinClicked. Node references are resolved in InitializeComponents, and OnInitialize
 * sets the starting background state and hooks the buttons. The other methods each send one event
 * to a named state machine, either without waiting or, for the closing animations, as awaitable
 * tasks.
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
    using Slots.Common.Screen;

    [SceneResource("IronSource/RewardPopup/scene.object")]
    public class AdvertisingRewardPopup : PopupV3Layout<Unit>
    {
        /// <summary>
        /// These strings are sent verbatim as state machine events, so each one is tied to an event
        /// name in the scene data.
        /// </summary>
        public static class States
        {
            public const string Start = "start";
            
            public const string End = "end";
            
            public const string Coins = "coins";
            
            public const string Chest = "chest";

            public const string Reward = "reward";
            
            public const string Craft = "craft";
            
            public const string Hourly = "hourly";
            
            public const string Collect = "collect";
            
            public const string CollectSpin = "collectSpin";

            public const string Up = "up";
            
            public const string Dis = "dis";
            
            public const string CoinsOff = "coinsOff";
            
            public const string CoinsOn = "coinsOn";
        }
        
        /// <summary>
        /// Public delegate fields, not events: assigning with = replaces any earlier handler, and
        /// while a field is null its clicks do nothing.
        /// </summary>
        public Action CollectClicked;
        public Action CollectAndSpinClicked;

        protected ControlNode _popupStatesAnim;
        protected ControlNode _coinsAnim;
        protected ContainerNode _soundPopupWin;
        protected ControlNode _popupStates;
        protected ControlNode _backgroundStates;
        protected ContainerNode _rewardHolder;
        protected ContainerNode _chestHolder;
        protected BitmapTextNode _coinsAmount;
        protected ContainerNode _craftHolder;
        protected ButtonNode _closeButton;
        protected ButtonNode _collectButton;
        protected ButtonNode _collectSpinButton;
        protected ButtonNode _smallCollectButton;

        public AdvertisingRewardPopup(ContainerNode rootNode)
            : base(rootNode)
        {
        }

        /// <summary>
        /// Coin and hourly rewards write to the same CoinsAmount text, formatted by
        /// ToCommaSeparatedString; only the popup state sent before the write differs.
        /// </summary>
        public void SetCoinsReward(long coinsAmount)
        {
            PopupStates_Coins();

            _coinsAmount.TextRenderer.Text = coinsAmount.ToCommaSeparatedString();
        }

        public void SetChestReward(UiControl chestIcon)
        {
            PopupStates_Chest();
            // The holder is not cleared first, so calling this twice adds a second icon next to
            // the first.
            _chestHolder.AddChild(chestIcon);
        }

        public void SetCraftBoxReward(UiControl craftBoxIcon)
        {
            PopupStates_Craft();
            _craftHolder.AddChild(craftBoxIcon);
        }

        public void SetOtherReward(UiControl rewardIcon)
        {
            PopupStates_Reward();
            _rewardHolder.AddChild(rewardIcon);
        }

        /// <summary>
        /// Same text node as SetCoinsReward, but it selects the hourly state instead of the coins
        /// state.
        /// </summary>
        public void SetHourlyReward(long coinsAmount)
        {
            PopupStates_Hourly();

            _coinsAmount.TextRenderer.Text = coinsAmount.ToCommaSeparatedString();
        }

        /// <summary>
        /// The base runs first; the background then starts in the collect state until
        /// BackgroundStates_CollectSpin is called.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();
            BackgroundStates_Collect();
            
            // Three buttons share one handler, so a subscriber to CollectClicked cannot tell a
            // close from a collect.
            _closeButton.Clicked += OnCollectClicked;
            _collectButton.Clicked += OnCollectClicked;
            _smallCollectButton.Clicked += OnCollectClicked;
            _collectSpinButton.Clicked += OnCollectAndSpinClicked;
        }

        private void OnCollectClicked()
        {
            // The null-conditional call means a click before any handler is assigned is ignored.
            CollectClicked?.Invoke();
        }

        private void OnCollectAndSpinClicked()
        {
            CollectAndSpinClicked?.Invoke();
        }

        /// <summary>
        /// The end animation starts only after the coinsOn task completes, so the two play one
        /// after the other rather than together.
        /// </summary>
        public async Task PlayCoinsEndAnimationAsync()
        {
            await _coinsAnim.PostStateMachineEventAsync(States.CoinsOn);
            await PlayEndAnimationAsync();
        }

        /// <summary>
        /// Returns the task for the end event on the outer animation node, whereas
        /// PopupStatesAnim_End sends the same event with nothing to await.
        /// </summary>
        public Task PlayEndAnimationAsync()
        {
            return _popupStatesAnim.PostStateMachineEventAsync(States.End);
        }

        public void PopupStatesAnim_Start()
        {
            _popupStatesAnim.StateMachine.SendEvent(States.Start);
        }

        public void PopupStatesAnim_End()
        {
            _popupStatesAnim.StateMachine.SendEvent(States.End);
        }

        /// <summary>
        /// These only change the state; the Set*Reward methods call them and also fill in the
        /// content.
        /// </summary>
        public void PopupStates_Coins()
        {
            _popupStates.StateMachine.SendEvent(States.Coins);
        }

        public void PopupStates_Chest()
        {
            _popupStates.StateMachine.SendEvent(States.Chest);
        }
        
        public void PopupStates_Reward()
        {
            _popupStates.StateMachine.SendEvent(States.Reward);
        }
        
        public void PopupStates_Craft()
        {
            _popupStates.StateMachine.SendEvent(States.Craft);
        }
        
        public void PopupStates_Hourly()
        {
            _popupStates.StateMachine.SendEvent(States.Hourly);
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
        /// These only send state events; the Clicked handlers attached in OnInitialize stay
        /// attached whichever state is sent.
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
        
        /// <summary>
        /// Lookups are chained: PopupStates is found inside popupStatesAnim, backgroundStates and
        /// the holders inside PopupStates, and the three collect buttons inside backgroundStates,
        /// so each parent must be resolved before its children. The fields are set before
        /// base.InitializeComponents runs.
        /// </summary>
        protected override void InitializeComponents()
        {
            _popupStatesAnim = _sceneObject.FindById<ControlNode>("popupStatesAnim");
            _coinsAnim = _sceneObject.FindById<ControlNode>("coinsAnim");
            _soundPopupWin = _sceneObject.FindById<ContainerNode>("SoundPopupWin");
            _popupStates = _popupStatesAnim.FindById<ControlNode>("PopupStates");
            _backgroundStates = _popupStates.FindById<ControlNode>("backgroundStates");
            _rewardHolder = _popupStates.FindById<ContainerNode>("rewardHolder");
            _chestHolder = _popupStates.FindById<ContainerNode>("chestHolder");
            _coinsAmount = _popupStates.FindById<BitmapTextNode>("CoinsAmount");
            _craftHolder = _popupStates.FindById<ContainerNode>("craftHolder");
            _closeButton = _popupStates.FindById<ButtonNode>("closeButton");
            _collectButton = _backgroundStates.FindById<ButtonNode>("CollectButton");
            _collectSpinButton = _backgroundStates.FindById<ButtonNode>("CollectSpinButton");
            _smallCollectButton = _backgroundStates.FindById<ButtonNode>("smallCollectButton");
            
            base.InitializeComponents();
        }
    }
}
