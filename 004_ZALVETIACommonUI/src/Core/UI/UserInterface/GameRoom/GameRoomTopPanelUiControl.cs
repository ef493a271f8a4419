/*
 * Wraps the top panel nodes it receives from the main scene control rather than looking them up
 * itself. Public click events forward subscriptions straight to the buttons. CloseButtonClicked
 * also subscribes to a private NavigatedBack event, so the same handler runs on a close click or
 * when OnNavigatedBack is called from the owner's back navigation. SetCoinsAmount records the
 * shown balance, which becomes the starting point of the flying-coins counting animation.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using ZALVETIA.Common.UserInterface.Challenges;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Helpers;

namespace ZALVETIA.Common.UI.UserInterface.GameRoom
{
    public class GameRoomTopPanelUiControl
    {
        private const string Up = "up";
        private const string UpDis = "up_dis";

        #region Event handling
        /// <summary>
        /// The add and remove accessors pass handlers directly to the button, so this class keeps
        /// no handlers for this event.
        /// </summary>
        public event Action InfoButtonClicked
        {
            add { _infoButton.Clicked += value; }
            remove { _infoButton.Clicked -= value; }
        }
        
        public event Action StoreButtonClicked
        {
            add { _storeButton.Clicked += value; }
            remove { _storeButton.Clicked -= value; }
        }
        
        /// <summary>
        /// Each handler is added to both the button and NavigatedBack, and removal takes it off
        /// both, so subscribers must add and remove the same delegate.
        /// </summary>
        public event Action CloseButtonClicked
        {
            add
            {
                _closeButton.Clicked += value;
                NavigatedBack += value;
            }

            remove
            {
                _closeButton.Clicked -= value;
                NavigatedBack -= value;
            }
        }
        #endregion

        #region Fields
        
        private readonly BitmapTextNode _tokenAmount;
        private readonly BitmapTextNode _coinsAmount;
        private readonly ButtonNode _infoButton;
        private readonly ButtonNode _closeButton;
        private readonly ButtonNode _storeButton;
        private readonly ControlNode _flyingCoinsNode;
        private readonly ControlNode _topPanel;
        
        /// <summary>
        /// The animation does not update this value, so a second animation counts from the same
        /// start unless SetCoinsAmount is called in between.
        /// </summary>
        private double _coinsValue;

        #endregion

        #region Properties

        public ControlNode TopPanelNode => _topPanel;

        #endregion

        #region Ctor

        public GameRoomTopPanelUiControl(BitmapTextNode tokenAmount, BitmapTextNode coinsAmount, ButtonNode infoButton, ButtonNode closeButton, ButtonNode storeButton, ControlNode flyingCoinsNode, ControlNode topPanel)
        {
            this._tokenAmount = tokenAmount;
            this._coinsAmount = coinsAmount;
            this._infoButton = infoButton;
            this._closeButton = closeButton;
            this._storeButton = storeButton;
            this._flyingCoinsNode = flyingCoinsNode;
            this._topPanel = topPanel;
        }

        #endregion

        #region Methods

        public void SetTokensAmount(int amount)
        {
            _tokenAmount.TextRenderer.Text = amount.ToCommaSeparatedString();
        }

        public void SetCoinsAmount(long amount)
        {
            _coinsAmount.TextRenderer.Text = amount.ToCommaSeparatedString();
            _coinsValue = amount;
        }

        /// <summary>
        /// Returns a completed task at once if the node has no "animation" state. Otherwise it
        /// counts from _coinsValue to _coinsValue + winAmount over the state's enter-action
        /// duration, truncated to whole milliseconds (for example 1000 to 1250 over 1500 ms), while
        /// posting the "animation" event.
        /// </summary>
        public Task StartFlyingCoinsAnimationAsync(double winAmount, CancellationToken token)
        {
            const string stateId = "animation";
            var flyingCoinsState = _flyingCoinsNode.StateMachine.FindStateById(stateId);
            if (flyingCoinsState == null)
            {
                return Task.CompletedTask;
            }
            
            var countingDuration = (int) flyingCoinsState.EnterAction.DurationInMilliseconds;

            var coinsCountingTask = new CountingAnimator(_coinsValue, _coinsValue + winAmount, _coinsAmount, "{0}")
            {
                CountingDuration = countingDuration
            }.StartAsync();

            var flyingCoinsTask = _flyingCoinsNode.PostStateMachineEventAsync(stateId, token);

            // The counting task gets no token of its own; cancellation reaches it only through
            // WithCancellation on the combined task.
            return Task.WhenAll(coinsCountingTask, flyingCoinsTask).WithCancellation(token);
        }
        
        #endregion

        #region Navigation

        /// <summary>
        /// Private, so it is raised only by OnNavigatedBack and subscribed to only through
        /// CloseButtonClicked.
        /// </summary>
        private event Action NavigatedBack;

        internal void OnNavigatedBack()
        {
            NavigatedBack?.Invoke();
        }

        #endregion

        #region State switching

        /// <summary>
        /// Changes visibility directly, without sending any event to the panel's state machine.
        /// </summary>
        public void ToggleTopPanel(bool visible)
        {
            _topPanel.Visible = visible;
        }
        
        public void DisableStoreButton()
        {
            _storeButton.StateMachine.SendEvent(UpDis);
        }

        public void EnableStoreButton()
        {
            _storeButton.StateMachine.SendEvent(Up);
        }
        
        /// <summary>
        /// true disables the info button and false enables it, by setting the Disabled property
        /// instead of sending a state event.
        /// </summary>
        public void DisabledInfoButton(bool state)
        {
            _infoButton.Disabled = state;
        }
        
        #endregion
        
    }
}
