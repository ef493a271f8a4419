/*
 * Controls the teaser's activation tooltip, which shows per-type cashback activation content and a
 * button that leads to payment. Visibility tracking comes from the base class: OnInitialize
 * registers the show state, so entering show raises true and leaving it raises false. The regular
 * and leprechaun activation buttons both raise the same GoToPaymentPageButtonClicked event.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.Cashback;
using Slots.Common.Scene.Resources;
using System;
using System.Threading.Tasks;

namespace ZALVETIA.Common.UI.UserInterface.Cashback
{
    //this class for tooltip in Teaser
    [SceneResource("Cashback/Teaser/activationTooltip.object")]
    public class ActivationTooltipUiControl: CashbackTooltipControlBase
    {
        /// <summary>
        /// Event names sent to the tooltip, activation and content state machines, and to the
        /// buttons.
        /// </summary>
        public static class States
        {
            public const string Default = "default";
            public const string Show = "show";
            public const string Hide = "hide";
            public const string Regular = "regular";
            public const string Leprechaun = "leprechaun";
            public const string PayBack = "pay_back";
            public const string MaxWin = "max_win";
            public const string XlWins = "xl_wins";
            public const string Up = "up";
        }

        public event Action GoToPaymentPageButtonClicked;

        public ActivationTooltipUiControl(AbstractNode rootNode) : base(rootNode)
        {
        }

        /// <summary>
        /// Posts show and awaits the post. The visibility flag changes in the base-class handler
        /// when the state is entered, not here.
        /// </summary>
        public async Task ShowAsync()
        {
            await _tooltip.PostStateMachineEventAsync(States.Show);
        }

        /// <summary>
        /// Sends hide only while the show state has been entered and not yet left. Otherwise it
        /// sends default directly.
        /// </summary>
        public void Hide()
        {
            if (_isTooltipVisible)
                Tooltip_Hide();
            else
                Tooltip_Default();
        }

        /// <summary>
        /// Leprechaun switches only the activation node and leaves tooltipContent's variant
        /// unchanged. Unknown, and any type not listed, sends nothing.
        /// </summary>
        public void SetTooltipContent(CashbackType type)
        {
            switch (type)
            {
                case CashbackType.PayBack:
                    TooltipActivation_Regular();
                    TooltipContent_PayBack();
                    break;
                case CashbackType.MaxWin:
                    TooltipActivation_Regular();
                    TooltipContent_MaxWin();
                    break;
                case CashbackType.XLWins:
                    TooltipActivation_Regular();
                    TooltipContent_XlWins();
                    break;
                case CashbackType.Leprechaun:
                    TooltipActivation_Leprechaun();
                    break;
            }
        }

        protected override void OnInitialize()
        {
            base.OnInitialize();

            // This must be the same state id that ShowAsync posts, otherwise the visibility flag
            // and event never change.
            SubscribeTooltipAnimations(_tooltip, States.Show);

            // Both buttons raise one event, so callers handle the payment step the same way for
            // either variant.
            _btnActivateReg.Clicked += () => { GoToPaymentPageButtonClicked?.Invoke(); };
            _btnActivateLep.Clicked += () => { GoToPaymentPageButtonClicked?.Invoke(); };
        }

        #region State changing methods

        public void Tooltip_Default() => _tooltip.StateMachine.SendEvent(States.Default);
        public void Tooltip_Show() => _tooltip.StateMachine.SendEvent(States.Show);
        public void Tooltip_Hide() => _tooltip.StateMachine.SendEvent(States.Hide);
        public void TooltipActivation_Regular() => _tooltip_activation.StateMachine.SendEvent(States.Regular);
        public void TooltipActivation_Leprechaun() => _tooltip_activation.StateMachine.SendEvent(States.Leprechaun);
        public void TooltipContent_PayBack() => _tooltipContent.StateMachine.SendEvent(States.PayBack);
        public void TooltipContent_MaxWin() => _tooltipContent.StateMachine.SendEvent(States.MaxWin);
        public void TooltipContent_XlWins() => _tooltipContent.StateMachine.SendEvent(States.XlWins);
        public void BtnActivateReg_Up() => _btnActivateReg.StateMachine.SendEvent(States.Up);
        public void BtnActivateLep_Up() => _btnActivateLep.StateMachine.SendEvent(States.Up);

        #endregion

        #region Variables

        protected ControlNode _tooltip;
        protected ControlNode _tooltip_activation;
        protected ControlNode _tooltipContent;

        protected ButtonNode _btnActivateReg;
        protected ButtonNode _btnActivateLep;

        #endregion

        #region Initialize components

        /// <summary>
        /// Lookups cascade: tooltip_activation is found inside tooltip, and its content and both
        /// buttons are found inside tooltip_activation.
        /// </summary>
        protected override void InitializeComponents()
        {
            _tooltip = _sceneObject.FindById<ControlNode>("tooltip");
            _tooltip_activation = _tooltip.FindById<ControlNode>("tooltip_activation");
            _tooltipContent = _tooltip_activation.FindById<ControlNode>("tooltipContent");

            _btnActivateReg = _tooltip_activation.FindById<ButtonNode>("BtnActivateReg");
            _btnActivateLep = _tooltip_activation.FindById<ButtonNode>("BtnActivateLep");

            base.InitializeComponents();
        }

        #endregion
    }
}
