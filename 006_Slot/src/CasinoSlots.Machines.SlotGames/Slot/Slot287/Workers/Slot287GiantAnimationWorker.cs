/*
 * Chooses the giant sticky icon animation from a single reel position. It reads the icon at row 0
 * of reel 1 in the current response's view and looks it up in the two configured icon sets. Green
 * icons start the animation with false and black icons start it with true. An icon in neither set
 * plays nothing.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Slot.Slot287.Config;
using TelmeRia.Slot.Slot.Slot287.ReSpins;
using Monosyne.Utils;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot287.Workers {
    internal class Slot287GiantAnimationWorker : IWorker {
        private readonly Slot287GiantStickyIconController _giantIcon;
        private readonly IResponseProvider<SpinResponse> _spinResponse;
        private readonly Slot287RespinsConfig _respinConfig;

        public Slot287GiantAnimationWorker(
            Slot287GiantStickyIconController giantIcon,
            IResponseProvider<SpinResponse> spinResponse,
            Slot287RespinsConfig respinConfig) {

            _spinResponse = spinResponse;
            _respinConfig = respinConfig;
            _giantIcon = giantIcon;
        }

        public Task DoWorkAsync(CancellationToken token) {
            // Only the first position of the second reel is inspected; the indexing assumes the
            // view has at least two reels.
            var icon = _spinResponse.Current.ViewReels[1][0];
            if (_respinConfig.GiantGreenEmeraldIcons.Item1.Contains(icon)) {
                _giantIcon.ShowAnim(false);
            }

            // The two checks are independent, so an icon listed in both sets triggers both calls
            // and ends on the black variant.
            if (_respinConfig.GiantBlackEmeraldIcons.Item1.Contains(icon)) {
                _giantIcon.ShowAnim(true);
            }

            return Task.CompletedTask;
        }
    }
}
