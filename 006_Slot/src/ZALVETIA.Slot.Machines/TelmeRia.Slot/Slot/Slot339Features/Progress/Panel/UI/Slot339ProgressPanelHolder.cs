/*
 * Switches the whole progress panel between enabled, disabled and hidden looks by posting one
 * state machine event per call to a lazily resolved panel node; no state is kept here.
 */
using System;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot339.Progress.Panel.UI
{
    public class Slot339ProgressPanelHolder
    {
        private readonly Lazy<ControlNode> _panelControlLazy;

        public Slot339ProgressPanelHolder(Lazy<ControlNode> panelControlLazy)
        {
            _panelControlLazy = panelControlLazy;
        }

        public void ShowEnabled()
        {
            _panelControlLazy.Value.PostStateMachineEvent("state_0");
        }

        public void ShowDisabled()
        {
            _panelControlLazy.Value.PostStateMachineEvent("state_1");
        }

        public void Hide()
        {
            _panelControlLazy.Value.PostStateMachineEvent("hide");
        }

    }
}
