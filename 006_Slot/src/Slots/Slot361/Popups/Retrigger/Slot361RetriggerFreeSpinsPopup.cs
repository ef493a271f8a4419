/*
 * Drives the retrigger popup scene by posting state machine events whose names join the base
 * class's Show, Idle or Hide name with the spin count.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.ReTrigger;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot361.Popups.Retrigger
{
    public class Slot361RetriggerFreeSpinsPopup : ReTriggerFreeSpinsPopup
    {
        public Slot361RetriggerFreeSpinsPopup(ContainerNode node) : base(node)
        {}
        /// <summary>
        /// A count of 8 posts the Show name followed by "_8", so each count maps to its own event
        /// and the scene state for it.
        /// </summary>
        public Task ShowAsync(int count, CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync($"{Show}_{count}", token).WithCancellation(token);
        }

        public Task IdleAsync(int count, CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync($"{Idle}_{count}", token).WithCancellation(token);
        }

        public Task HideAsync(int count, CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync($"{Hide}_{count}", token).WithCancellation(token);
        }
    }
}
