using System.Collections.Generic;
using ZALVETIA.Common.Model.Promotions;
using ZALVETIA.Common.Model.Tooltip;
using Monosyne.Fsm;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;

namespace ZALVETIA.Common.UserInterface.TopPanel
{
    /// <summary>
    /// A top panel button showing a promotion: its states container shows the promotion's state, and a click sends
    /// the promotion's tooltip event (PromotionTooltipEvent) for the tooltip of its type.
    /// </summary>
    public class PromotionButtonView
    {
        protected PromotionButtonView(ButtonNode button, IEventAggregator eventAggregator, PromotionTooltipType tooltipType, string statesContainer)
        {
            Button = button;
            EventAggregator = eventAggregator;
            TooltipType = tooltipType;
            StateContainer = string.IsNullOrEmpty(statesContainer) ? button : button.BfSearch<ControlNode>(statesContainer) ?? button;
            Button.Clicked += OnPromotionClicked;
        }

        public PromotionTooltipType TooltipType { get; }

        /// <summary>The promotion state shown now.</summary>
        public string CurrentState { get; protected set; }

        protected ButtonNode Button { get; }

        protected IEventAggregator EventAggregator { get; }

        /// <summary>The node whose states show the promotion.</summary>
        protected ControlNode StateContainer { get; }

        /// <summary>The states the button's scene has.</summary>
        protected IEnumerable<AbstractState> AvailableStates => StateContainer.StateMachine.AllStates();

        /// <summary>Shows the promotion's state.</summary>
        public void Update(string state)
        {
            CurrentState = state;
            StateContainer.PostStateMachineEvent(state);
        }

        protected virtual void OnPromotionClicked()
        {
            EventAggregator.SendMessage(GetPromotionTooltipEvent());
        }

        protected virtual PromotionTooltipEvent GetPromotionTooltipEvent()
        {
            return new PromotionTooltipEvent(TooltipType, CurrentState);
        }
    }
}
