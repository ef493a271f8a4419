/*
 * Rebuilds the walking icons from the current spin response. The response's free spin mode id sets
 * the icon count on the random data provider, and then the icons controller creates the icons.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WalkingIcons;
using TelmeRia.Slot.Slot.Slot261.WalkingIcons;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot343.WalkingIcons
{
    internal class Slot343RestoreWalkingIconsController
    {
        private readonly IWalkingIconsController _iconsController;
        private readonly Slot261RandomWalkingIconsDataProvider _iconsDataProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot343RestoreWalkingIconsController(IWalkingIconsController iconsController, Slot261RandomWalkingIconsDataProvider iconsDataProvider, IResponseProvider<SpinResponse> responseProvider)
        {
            _iconsController = iconsController;
            _iconsDataProvider = iconsDataProvider;
            _responseProvider = responseProvider;
        }

        public Task RestoreWalkingIcons(CancellationToken token)
        {
            // The response is read at call time, so the count follows the mode of the latest
            // response, not one from construction.
            var freeSpinsModeId = _responseProvider.Current.freeSpinModeId;
            _iconsDataProvider.SetIconsCount(freeSpinsModeId);
            return _iconsController.CreateIconsAsync(token);
        }
    }
}
