/*
 * Drives a start free-spins popup by posting literal lowercase phase names, each suffixed with the
 * spin count, to the scene's state machine.
 */
using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;
using ZALVETIA.Common.UI.UserInterface.Popups.FreeSpins.SeparatePopups.Start;
using Monosyne.Ext;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot361.Popups
{
    public class Slot348StartFreeSpinsPopup : StartFreeSpinsPopup
    {
        public Slot348StartFreeSpinsPopup(ContainerNode node) : base(node)
        {}
        
        /// <summary>
        /// With number 10 this posts "show_10"; idle and hide follow the same pattern.
        /// </summary>
        public Task ShowAsync(int number, CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync($"show_{number}", token).WithCancellation(token);
        }

        public Task IdleAsync(int number, CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync($"idle_{number}", token).WithCancellation(token);
        }

        public Task HideAsync(int number, CancellationToken token)
        {
            return _sceneObject.PostStateMachineEventAsync($"hide_{number}", token).WithCancellation(token);
        }
    }
}
