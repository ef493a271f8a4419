/*
 * Maps one progress item node to two states, "active" and "default", posted as state-machine
 * events. The async setter posts nothing when the node is already in the target state, so repeated
 * updates return at once instead of replaying a transition.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot278.Progress
{
    public class Slot278ProgressItemUiControl
    {
        private readonly ControlNode _itemNode;

        public Slot278ProgressItemUiControl(ControlNode itemNode)
        {
            _itemNode = itemNode;
        }

        public void SetActive(bool isActive)
        {
            // Posts without checking the current state and without waiting for the transition.
            _itemNode.PostStateMachineEvent(GetActiveState(isActive));
        }

        public Task SetActiveAsync(bool isActive, CancellationToken token)
        {
            string state = GetActiveState(isActive);
            if(_itemNode.IsInState(state))
            {
                return Task.CompletedTask;
            }
            Task task = _itemNode.PostStateMachineEventAsync(state, token);

            return task.WithCancellation(token);
        }

        private string GetActiveState(bool isActive)
        {
            return isActive ? "active" : "default";
        }
    }
}
