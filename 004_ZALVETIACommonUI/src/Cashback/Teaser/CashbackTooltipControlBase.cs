/*
 * Turns a tooltip node's state-machine transitions into a visibility flag and a
 * TooltipVisibilityChanged event. A subclass passes its tooltip node and the id of the state that
 * means "visible". Entering that state sets _isTooltipVisible to true, and leaving it sets the
 * flag to false; each change is followed by raising the event with the new value.
 */
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common.API.Model.Cashback;
using Slots.Common.Screen;
using System;

namespace ZALVETIA.Common.UI.UserInterface.Cashback
{
    public class CashbackTooltipControlBase: UiControl
    {
        public event Action<bool> TooltipVisibilityChanged;

        public CashbackTooltipControlBase(AbstractNode rootNode) : base(rootNode)
        {
        }

        protected void SubscribeTooltipAnimations(ControlNode tooltip, string state)
        {
            // A missing tooltip node is ignored. No handlers are attached, so the flag stays false
            // and the event never fires.
            if (tooltip == null)
            {
                return;
            }

            var stateObj = tooltip.StateMachine.FindStateById(state);
            stateObj.Entering += () =>
            {
                _isTooltipVisible = true;
                RaiseTooltipVisibilityChanged();
            };

            stateObj.Exited += () =>
            {
                _isTooltipVisible = false;
                RaiseTooltipVisibilityChanged();
            };
        }

        private void RaiseTooltipVisibilityChanged()
        {
            TooltipVisibilityChanged?.Invoke(_isTooltipVisible);
        }

        /// <summary>
        /// Set only by the two state handlers above. Subclasses read it to decide how to hide.
        /// </summary>
        protected bool _isTooltipVisible;
    }
}
