/*
 * Wraps one progress item node. Every change posts a named state to the node's state machine and
 * records a Progress number derived from that name. "appear" gives 3, "disappear" gives -1 and
 * "default" gives -2, while "step_N" and "static_N" give N.
 */
using System;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot321.CashFalls.ProgressIndicator
{
    public class Slot321CashFallsProgressItemUiControl
    {
        /// <summary>
        /// Starts at the unset value (-1) before any state has been posted.
        /// </summary>
        public int Progress { get; private set; } = Slot321CashFallsConstants.ProgressItemUnsetIndex;

        private readonly ControlNode _itemNode;

        public Slot321CashFallsProgressItemUiControl(ControlNode itemNode)
        {
            _itemNode = itemNode;
        }

        public void SetActive(bool isActive)
        {
            var state = isActive ? "appear" : "disappear";
            ChangeState(state);
        }

        /// <summary>
        /// Posts "step_3", so Progress becomes 3.
        /// </summary>
        public void ResetProgress()
        {
            UpdateProgress(3);
        }

        public void SetProgress(int value)
        {
            var state = $"static_{value}";
            ChangeState(state);
        }

        public void UpdateProgress(int value)
        {
            var state = $"step_{value}";
            ChangeState(state);
        }
        
        public void Hide()
        {
            ChangeState("default");
        }

        private void ChangeState(string state)
        {
            Progress = GetProgress(state);
            _itemNode.PostStateMachineEvent(state);
        }
        
        /// <summary>
        /// Any other state name is parsed from the text after its first underscore: "step_2" gives
        /// 2. A name with no underscore would throw when indexing the split result.
        /// </summary>
        private int GetProgress(string state)
        {
            switch (state)
            {
                case "appear": return 3;
                case "disappear": return -1;
                case "default": return -2;
                default:
                    return Convert.ToInt32(state.Split('_')[1]);
            }
        }
    }
}
