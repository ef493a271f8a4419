/*
 * Creates the walking icons again for the current spin response's free spin mode. If the
 * IsSuperFreeSpinsStart condition holds, it does nothing and returns an already completed task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Slot.Slot.Slot261.WalkingIcons;

namespace TelmeRia.Slot.Slot.Slot309.WalkingIcons
{
    internal class Slot309RestoreWalkingIconsController
    {
        private readonly IWalkingIconsController _iconsController;
        private readonly Slot261RandomWalkingIconsDataProvider _iconsDataProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IConditionProvider _conditionProvider;
        
        /// <summary>
        /// Looks up and evaluates the IsSuperFreeSpinsStart condition on every read, so the check
        /// reflects the state at the moment RestoreWalkingIcons runs.
        /// </summary>
        private bool IsSuperFreeSpins => _conditionProvider.GetCondition<ICondition>(
            "IsSuperFreeSpinsStart").IsSatisfied();
        
        public Slot309RestoreWalkingIconsController(IWalkingIconsController iconsController,
            Slot261RandomWalkingIconsDataProvider iconsDataProvider,
            IResponseProvider<SpinResponse> responseProvider,
            IConditionProvider conditionProvider)
        {
            _iconsController = iconsController;
            _iconsDataProvider = iconsDataProvider;
            _responseProvider = responseProvider;
            _conditionProvider = conditionProvider;
        }

        public Task RestoreWalkingIcons(CancellationToken token)
        {
            if (IsSuperFreeSpins)
            {
                return Task.CompletedTask;
            }
            
            // The icon count is set from the current response's free spin mode before creation
            // starts, so the icons are created for the current mode. The token is passed on to
            // creation.
            var freeSpinMode = _responseProvider.Current.freeSpinModeId;
            _iconsDataProvider.SetIconsCount(freeSpinMode);
            
            return _iconsController.CreateIconsAsync(token);
        }
    }
}
