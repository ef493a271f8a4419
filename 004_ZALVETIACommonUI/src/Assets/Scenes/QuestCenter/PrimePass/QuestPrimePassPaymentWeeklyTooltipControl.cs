/*
 * Weekly button tooltip on the prime pass payment page. InitializeComponents finds its single
 * state node, and Show and Hide send the "show" and "hide" events to it.
 */
using ZALVETIA.Common.UI.UserInterface.OddsDisclosure;
using ZALVETIA.Common.UI.UserInterface.Popups;
using Monosyne.Core;
using Monosyne.Core.Resource;
using Monosyne.Ext;
using Monosyne.Fsm;
using Monosyne.Monads;
using Monosyne.Renderers;
using Monosyne.Scene.Common;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Layout;
using Monosyne.Scene.V3.Widgets;
using Monosyne.Tools;
using Monosyne.Won;
using Slots.Common.Scene.Resources;
using Slots.Common.Screen;
using XLog;

namespace ZALVETIA.Common.UI.UserInterface.QuestCenter.PrimePass
{
    /// <summary>
    /// The factory loads this path for the root node.
    /// </summary>
    [SceneResource("PrimePass/PaymentPage/weeklyBtnTooltip.object")]
    public class QuestPrimePassPaymentWeeklyTooltipControl : UiControl
    {
        #region Scene components

        #region Declaration of scene components

        protected ControlNode _weeklyBtnTooltip;

        #endregion

        public static class States
        {
            /// <summary>
            /// These values equal the event names that the state methods send.
            /// </summary>
            public const string Hide = "hide";
            public const string Show = "show";
        }

        #region Scene components state machine API

        public void WeeklyBtnTooltip_Hide()
        {
            _weeklyBtnTooltip.StateMachine.SendEvent("hide");
        }

        public void WeeklyBtnTooltip_Show()
        {
            _weeklyBtnTooltip.StateMachine.SendEvent("show");
        }

        #endregion

        #region Initialization of scene components

        protected override void InitializeComponents()
        {
            // Show and Hide use this node, so they work only after initialization has looked it
            // up.
            _weeklyBtnTooltip = _sceneObject.FindById<ControlNode>("weeklyBtnTooltip");
            base.InitializeComponents();
        }

        #endregion

        #endregion

        /// <summary>
        /// Takes the loaded scene object, which UiControl adds as its child.
        /// </summary>
        public QuestPrimePassPaymentWeeklyTooltipControl(AbstractNode rootNode)
            : base(rootNode)
        {
        }

        public void Show()
        {
            WeeklyBtnTooltip_Show();
        }

        public void Hide()
        {
            WeeklyBtnTooltip_Hide();
        }
    }
}
