/*
 * Drives the purchase-successful popup, which shows a horizontal line of benefit tiles, arrow
 * controls and an OK button. Callers fill the prize line through AddPurchaseBenefit or
 * IconsHolder, clear it with CleanBenefits, and react to arrow clicks through two events. Pressing
 * OK sends the disappearance event to the statesPP state machine. Entering that state raises
 * OnCollapseBenefits when its enter action begins and calls Close when the action is done. The
 * remaining methods each send one named event to a child node's state machine.
 */
using System;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Ext;
using Monosyne.Ext.Utils;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.Navigation;
using Slots.Common.Screen;
using Slots.Common.StagesBase;
using XLog;
using XLog.Dispatch;

namespace ZALVETIA.Common.UI.UserInterface.Popups.PurchaseSuccessfulPopup
{
    [global::Slots.Common.Scene.Resources.SceneResource("Popups/Purchase/purchasePopup.object")]
    public class PurchaseSuccessfulPopup : PopupV3Layout<Unit>, ICustomPurchaseSuccessfulPopup, INavigationBackSupport
    {
        protected ControlNode _statesPP;
        protected ControlNode _popup_bounds;
        protected ButtonNode _okBtn;
        protected ControlNode _leftArrow;
        protected ControlNode _rightArrow;
        protected LinearLayoutGroupNode _prizeLine;
        protected ControlNode _txtLower;
        protected ControlNode _txtUpper;
        protected ButtonNode _arrowLeftBtn;
        protected ButtonNode _arrowRightBtn;

        /// <summary>
        /// Gives callers direct access to the layout group that holds the benefit tiles.
        /// </summary>
        public LinearLayoutGroupNode IconsHolder
        {
            get { return _prizeLine; }
        }

        /// <summary>
        /// Raised through the lambdas attached to the arrow buttons in OnInitialize; with no
        /// subscriber, a click does nothing.
        /// </summary>
        public event Action OnLeftArrowClick;
        public event Action OnRightArrowClick;
        public event Action OnCollapseBenefits;

        public PurchaseSuccessfulPopup(ContainerNode node)
            : base(node)
        {
        }

        /// <summary>
        /// Runs after the base initialization, so _statesPP and the buttons are expected to be
        /// resolved by InitializeComponents before this point.
        /// </summary>
        protected override void OnInitialize()
        {
            base.OnInitialize();

            // Looks up the disappearance state on the statesPP state machine, so its enter action
            // can be hooked.
            AbstractState stateDis = _statesPP.StateMachine.FindStateById<AbstractState>(States.Disappearance);
            
            // The helper receives both an add and a remove delegate, so it can detach the handler
            // after the first firing. The collapse notice is hooked to the start of the enter
            // action.
            EventUtils.SubscribeFireOnceEvent(a => stateDis.EnterAction.Beginning += a, a => stateDis.EnterAction.Beginning -= a, CollapseBenefits);
            // Close is hooked to the end of the same enter action. The order of a full close is
            // therefore: OK click, disappearance event, OnCollapseBenefits, then Close.
            EventUtils.SubscribeFireOnceEvent(a => stateDis.EnterAction.Done += a, a => stateDis.EnterAction.Done -= a, Close);


            // The OK button does not close the popup directly; it only starts the disappearance
            // state, and the hooks above finish the job.
            _okBtn.Clicked += StatesPP_Disappearance;
            // The arrow buttons forward clicks to public events. The null-conditional call skips
            // the invoke when no handler is attached.
            _arrowLeftBtn.Clicked += () => OnLeftArrowClick?.Invoke();
            _arrowRightBtn.Clicked += () => OnRightArrowClick?.Invoke();
        }

        private void CollapseBenefits()
        {
            OnCollapseBenefits?.Invoke();
        }

        /// <summary>
        /// Switches both the upper and the lower text nodes to their VirtualCurrencyText state in
        /// one call.
        /// </summary>
        public void SetFreeTitleState()
        {
            TxtUpper_VirtualCurrencyText();
            TxtLower_VirtualCurrencyText();
        }

        /// <summary>
        /// A null tile is ignored instead of being passed to the layout group.
        /// </summary>
        public void AddPurchaseBenefit(LayoutElementUiControl benefitContent)
        {
            if (benefitContent == null)
            {
                return;
            }

            // The tile is added as a layout child, so the group positions it alongside the others
            // already added.
            _prizeLine.AddLayoutElementAsChild(benefitContent);
        }

        /// <summary>
        /// Removes every tile from the prize line; AddPurchaseBenefit can then refill it.
        /// </summary>
        public void CleanBenefits()
        {
            _prizeLine.RemoveAllChildren();
        }

        /// <summary>
        /// Enable maps to the gray arrow state and Active maps to the gold one; the right arrow
        /// follows the same mapping.
        /// </summary>
        public void LeftArrow_Enable()
        {
            LeftArrow_Gray();
        }

        public void LeftArrow_Active()
        {
            LeftArrow_Gold();
        }

        public void RightArrow_Enable()
        {
            RightArrow_Gray();
        }

        public void RightArrow_Active()
        {
            RightArrow_Gold();
        }

        /// <summary>
        /// Clearing the three events when disposing drops every subscriber, so handlers are not
        /// invoked after disposal.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                OnLeftArrowClick = null;
                OnRightArrowClick = null;
                OnCollapseBenefits = null;
            }
            // The base disposal runs last, after the events are cleared.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Sends the appearance event; unlike the disappearance event, it has no hooks attached in
        /// OnInitialize.
        /// </summary>
        public void StatesPP_Appearance()
        {
            _statesPP.StateMachine.SendEvent(States.Appearance);
        }

        /// <summary>
        /// Sending this event starts the close sequence hooked in OnInitialize; it is the same
        /// handler the OK button uses.
        /// </summary>
        public void StatesPP_Disappearance()
        {
            _statesPP.StateMachine.SendEvent(States.Disappearance);
        }

        /// <summary>
        /// This method and the ones after it each send a single event from States to one child
        /// node's state machine.
        /// </summary>
        public void OkBtn_Up()
        {
            _okBtn.StateMachine.SendEvent(States.Up);
        }

        public void LeftArrow_Disabled()
        {
            _leftArrow.StateMachine.SendEvent(States.Disabled);
        }

        public void LeftArrow_Gray()
        {
            _leftArrow.StateMachine.SendEvent(States.Gray);
        }

        public void LeftArrow_Gold()
        {
            _leftArrow.StateMachine.SendEvent(States.Gold);
        }

        public void ArrowLeftBtn_Up()
        {
            _arrowLeftBtn.StateMachine.SendEvent(States.Up);
        }

        public void RightArrow_Disabled()
        {
            _rightArrow.StateMachine.SendEvent(States.Disabled);
        }

        public void RightArrow_Gold()
        {
            _rightArrow.StateMachine.SendEvent(States.Gold);
        }

        public void RightArrow_Gray()
        {
            _rightArrow.StateMachine.SendEvent(States.Gray);
        }

        public void ArrowRightBtn_Up()
        {
            _arrowRightBtn.StateMachine.SendEvent(States.Up);
        }

        public void TxtLower_FirstText()
        {
            _txtLower.StateMachine.SendEvent(States.FirstText);
        }

        public void TxtLower_SecondText()
        {
            _txtLower.StateMachine.SendEvent(States.SecondText);
        }

        public void TxtLower_VirtualCurrencyText()
        {
            _txtLower.StateMachine.SendEvent(States.VirtualCurrencyText);
        }

        public void TxtUpper_FirstText()
        {
            _txtUpper.StateMachine.SendEvent(States.FirstText);
        }

        public void TxtUpper_SecondText()
        {
            _txtUpper.StateMachine.SendEvent(States.SecondText);
        }

        public void TxtUpper_VirtualCurrencyText()
        {
            _txtUpper.StateMachine.SendEvent(States.VirtualCurrencyText);
        }

        /// <summary>
        /// _statesPP and _popup_bounds are searched from the scene object, the other nodes under
        /// _statesPP, and the arrow buttons under their arrow containers. Each parent must
        /// therefore be resolved before its children.
        /// </summary>
        protected override void InitializeComponents()
        {
            _statesPP = _sceneObject.FindById<ControlNode>("statesPP");
            _popup_bounds = _sceneObject.FindById<ControlNode>("popup_bounds");
            _okBtn = _statesPP.FindById<ButtonNode>("OkBtn");
            _leftArrow = _statesPP.FindById<ControlNode>("leftArrow");
            _rightArrow = _statesPP.FindById<ControlNode>("rightArrow");
            _prizeLine = _statesPP.FindById<LinearLayoutGroupNode>("prizeLine");
            _txtLower = _statesPP.FindById<ControlNode>("txtLower");
            _txtUpper = _statesPP.FindById<ControlNode>("txtUpper");
            // The arrow buttons sit inside the leftArrow and rightArrow nodes, so those nodes must
            // be found first.
            _arrowLeftBtn = _leftArrow.FindById<ButtonNode>("arrowLeftBtn");
            _arrowRightBtn = _rightArrow.FindById<ButtonNode>("arrowRightBtn");
            base.InitializeComponents();
        }

        /// <summary>
        /// Event names for every state machine in the popup; the same Up, Gray and Gold names serve
        /// several nodes.
        /// </summary>
        public static class States
        {
            public const string Appearance = "appearance";
            public const string Disappearance = "disappearance";
            public const string Up = "up";
            public const string Disabled = "disabled";
            public const string Gray = "gray";
            public const string Gold = "gold";
            public const string FirstText = "firstText";
            public const string SecondText = "secondText";
            public const string VirtualCurrencyText = "VirtualCurrencyText";
        }
    }
}
