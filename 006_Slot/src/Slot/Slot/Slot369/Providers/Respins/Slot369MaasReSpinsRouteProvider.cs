/*
 * Turns a respin response into the same Slot369MaasSpinModel that free spins use. It copies only
 * the route, reels, frames and, when present, the free-spin counters.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot369.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot369.Api.Model;

namespace TelmeRia.Slot.Slot.Slot369.Providers.Respins
{
    public class Slot369MaasReSpinsRouteProvider : IProvider<Slot369MaasReSpinResponse, Slot369MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;

        public Slot369MaasReSpinsRouteProvider(
            ViewReelsProvider reelsProvider,
            WinLinesProvider winLinesProvider
            )
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
        }

        public Slot369MaasSpinModel ConvertObject(Slot369MaasReSpinResponse obj)
        {
            var spinModel = new Slot369MaasSpinModel();
            Map(obj, spinModel);

            return spinModel;
        }

        public void Map(Slot369MaasReSpinResponse source, Slot369MaasSpinModel target)
        {
            target.NextRoute = source.route.Next;
            target.ViewReels = _reelsProvider.ConvertObject(source.gameField).Transpose();

            // Respin results never map win lines here, so the list is always empty.
            target.WinLines = new System.Collections.Generic.List<Line>();
            target.Frames = source.frames;

            // If freeSpins is null, the counters keep whatever value the target already has.
            if (source.freeSpins != null)
            {
                target.CurrentFreeSpinCount = source.freeSpins?.CurrentFreeSpinAmount ?? 0;
                target.TotalFreeSpinCount = source.freeSpins?.TotalFreeSpinAmount ?? 0;
            }

            // Unlike the counters above, these two fields are always reset, so a reused model
            // carries no accumulated win or newly won spins into a respin.
            target.FreeSpinAccumulatedWin = 0;
            target.NewFreeSpinCount = 0;
        }
    }
}
