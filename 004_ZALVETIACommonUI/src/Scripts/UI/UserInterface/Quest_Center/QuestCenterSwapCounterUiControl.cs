/*
 * Drives the swap counter of the quest center popup. It relays the buy button's click as
 * SwapBuyButtonClicked, shows the swap count as text, and steers three nested state machines plus
 * the button's own. The methods at the top map intent onto raw state events; for example,
 * EnableSwapState hides the buy button and enables the icon, while DisableSwapState does the
 * reverse. Only the intro can be awaited; show, outro and hide send their events and return. All
 * nodes are found under _swapStates by InitializeComponents, which has to finish before any method
 * here is used.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter
{
    [SceneResource("QuestCenter/MainPopup/swapCounter.object", AsyncStates.Optional)]
    public class QuestCenterSwapCounterUiControl : UiControl
    {
        #region Protected Fields

        protected ControlNode _swapStates;
        protected ControlNode _swapIconStates;
        protected BitmapTextNode _swapAmount;
        protected ControlNode _swapBtnStates;
        protected ButtonNode _swapBtn;

        #endregion

        #region Public Events

        public event Action SwapBuyButtonClicked;

        #endregion

        public QuestCenterSwapCounterUiControl(AbstractNode rootNode)
            : base(rootNode)
        { }

        protected override void OnInitialize()
        {
            base.OnInitialize();
            // Uses _swapBtn, which InitializeComponents assigns, so this subscription depends on
            // that lookup having run first.
            _swapBtn.Clicked += () =>
            {
                SwapBuyButtonClicked?.Invoke();
            };
        }

        public void SetSwapAmount(long amount)
        {
            // Takes a long, so counts beyond int range print in full, e.g. 3000000000 gives
            // "3000000000".
            _swapAmount.TextRenderer.Text = amount.ToString();
        }

        #region Public Methods

        /// <summary>
        /// Posts the intro event by literal name, which matches States.IntroSwapCounter, so callers
        /// can await it with their own token.
        /// </summary>
        public Task IntroSwapCounterAsync(CancellationToken token)
        {
            return _swapStates.PostStateMachineEventAsync("introSwapCounter", token);
        }

        public void ShowSwapCounter()
        {
            SwapStates_ShowSwapCounter();
        }

        public void OutroSwapCounter()
        {
            SwapStates_OutroSwapCounter();
        }

        public void HideSwapCounter()
        {
            SwapStates_HideSwapCounter();
        }

        /// <summary>
        /// Pairs a button hide with an icon enable; DisableSwapState is its mirror, so the buy
        /// button is shown only while the icon is disabled.
        /// </summary>
        public void EnableSwapState()
        {
            SwapBtnStates_HideBtn();
            SwapIconStates_IconEnable();
        }

        public void DisableSwapState()
        {
            SwapBtnStates_ShowBtn();
            SwapIconStates_IconDisable();
        }

        /// <summary>
        /// Unlike EnableSwapState and DisableSwapState, these two touch only the button node and
        /// leave the icon state as it is.
        /// </summary>
        public void EnableSwapButton()
        {
            SwapBtnStates_ShowBtn();
        }

        public void DisableSwapButton()
        {
            SwapBtnStates_HideBtn();
        }

        #endregion

        #region Generated STATEMACHINE Methods

        /// <summary>
        /// The first five names go to _swapStates, IconEnable and IconDisable to _swapIconStates,
        /// ShowBtn and HideBtn to _swapBtnStates, and Up to _swapBtn.
        /// </summary>
        public static class States
        {
            public const string HideSwapCounter = "hideSwapCounter";
            public const string IntroSwapCounter = "introSwapCounter";
            public const string ShowSwapCounter = "showSwapCounter";
            public const string StaticSwapCounter = "staticSwapCounter";
            public const string OutroSwapCounter = "outroSwapCounter";
            public const string IconEnable = "iconEnable";
            public const string IconDisable = "iconDisable";
            public const string ShowBtn = "showBtn";
            public const string HideBtn = "hideBtn";
            public const string Up = "up";
        }

        public void SwapStates_HideSwapCounter()
        {
            _swapStates.StateMachine.SendEvent(States.HideSwapCounter);
        }

        public void SwapStates_IntroSwapCounter()
        {
            _swapStates.StateMachine.SendEvent(States.IntroSwapCounter);
        }

        public void SwapStates_ShowSwapCounter()
        {
            _swapStates.StateMachine.SendEvent(States.ShowSwapCounter);
        }

        public void SwapStates_StaticSwapCounter()
        {
            _swapStates.StateMachine.SendEvent(States.StaticSwapCounter);
        }

        public void SwapStates_OutroSwapCounter()
        {
            _swapStates.StateMachine.SendEvent(States.OutroSwapCounter);
        }

        public void SwapIconStates_IconEnable()
        {
            _swapIconStates.StateMachine.SendEvent(States.IconEnable);
        }

        public void SwapIconStates_IconDisable()
        {
            _swapIconStates.StateMachine.SendEvent(States.IconDisable);
        }

        public void SwapBtnStates_ShowBtn()
        {
            _swapBtnStates.StateMachine.SendEvent(States.ShowBtn);
        }

        public void SwapBtnStates_HideBtn()
        {
            _swapBtnStates.StateMachine.SendEvent(States.HideBtn);
        }

        public void SwapBtn_Up()
        {
            _swapBtn.StateMachine.SendEvent(States.Up);
        }

        #endregion

        #region Protected Methods

        protected override void InitializeComponents()
        {
            this._swapStates = _sceneObject.FindById<ControlNode>("swapStates");
            this._swapIconStates = _swapStates.FindById<ControlNode>("swapIconStates");
            this._swapAmount = _swapStates.FindById<BitmapTextNode>("swapAmount");
            this._swapBtnStates = _swapStates.FindById<ControlNode>("swapBtnStates");
            // _swapBtn is searched under _swapBtnStates rather than _swapStates, so that node must
            // be assigned on the line before.
            this._swapBtn = _swapBtnStates.FindById<ButtonNode>("swapBtn");
            base.InitializeComponents();
        }

        #endregion
    }
}
