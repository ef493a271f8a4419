/*
 * Maps a power-play spin response by running the regular spin route mapping on it and then copying
 * the power-spin section.
 */
using TelmeRia.Slot.Slot.Slot355.Api.Dto.PowerPlay;
using TelmeRia.Slot.Slot.Slot355.Model;
using TelmeRia.Slot.Slot.Slot355.Providers.Spin;
using TelmeRia.Core.ReelNetAPI;

namespace TelmeRia.Slot.Slot.Slot355.Providers.PowerPlay
{
    public class Slot355MaasPowerPlayRouteProvider : IProvider<Slot355MaasPowerPlaySpinResponse, Slot355MaasSpinModel>
    {
        private readonly Slot355MaasSpinRouteProvider _spinRouteProvider;

        public Slot355MaasPowerPlayRouteProvider(Slot355MaasSpinRouteProvider spinRouteProvider)
        {
            _spinRouteProvider = spinRouteProvider;
        }

        public Slot355MaasSpinModel ConvertObject(Slot355MaasPowerPlaySpinResponse obj)
        {
            var target = new Slot355MaasSpinModel();
            Map(obj, target);
            return target;
        }

        public void Map(Slot355MaasPowerPlaySpinResponse source, Slot355MaasSpinModel target)
        {
            // The response is passed straight to the regular spin mapping, so it must be usable as
            // a Slot355MaasSpinResponse.
            _spinRouteProvider.Map(source, target);
            // Without a PowerSpin section the target keeps its existing PowerSpin value.
            if (source.PowerSpin != null)
            {
                target.PowerSpin = source.PowerSpin;
            }
        }
    }
}
