/*
 * Keeps the footer's line-selection buttons in registration order and sets each button's visual
 * state from how many lines are selected and how many are available. Every button stays enabled
 * whichever state it gets.
 */
using System.Collections.Generic;
using TelmeRia.Slot.Footer;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Widgets;
using Slots.Common;
using Slots.Common.Scene.Resources;


namespace TelmeRia.Slot.Slot.Slot4 {
    public class Slot4Footer : SpinStopFooter {
        private readonly List<WidgetNode> _lineButtons = new List<WidgetNode>();
        
        public Slot4Footer(bool autoSpinEnabled, IEventAggregator eventAggregator, IFaceliftFeatureChecker faceliftFeatureChecker) : base(autoSpinEnabled, eventAggregator, faceliftFeatureChecker) { }

        /// <summary>
        /// The same node goes into the local list, which fixes its index for UpdateLineButtons, and
        /// into the base footer's _controls list as a ButtonNode.
        /// </summary>
        public void RegisterLineButton(WidgetNode lineBtn) {
            _lineButtons.Add(lineBtn);
            _controls.Add(lineBtn as ButtonNode);
        }

        public void UpdateLineButtons(int selectedLinesCount, int avalableLinesCount) {
            // The selected check comes first, so a button below selectedLinesCount shows "up_1"
            // even if it is also at or above avalableLinesCount. For example, with 5 buttons, 2
            // selected and 4 available: indices 0–1 get "up_1", 2–3 get "up_2", and 4 gets "lock".
            for (int i = 0; i < _lineButtons.Count; i++) {
                if (i < selectedLinesCount) {
                    _lineButtons[i].PostStateMachineEvent("up_1");
                    _lineButtons[i].Disabled = false;
                }
                else if (i >= avalableLinesCount) {
                    _lineButtons[i].PostStateMachineEvent("lock");
                    _lineButtons[i].Disabled = false;
                }
                else {
                    _lineButtons[i].PostStateMachineEvent("up_2");
                    _lineButtons[i].Disabled = false;
                }
            }
        }
    }
}
