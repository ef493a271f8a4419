/*
 * A worker that settles line wins at spin stop, but only in responses whose TotalFreeSpins is
 * nonzero. It switches the footer to its busy stop state and adds any positive line win to the
 * total-win updater. It then animates each icon index that appears in a non-scatter win line, once
 * per index. The animation uses the current stage's cancellation token rather than the token
 * passed to the worker.
 */
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot308.Animations;
using TelmeRia.Slot.Slot.Slot308.Footer;
using TelmeRia.Slot.Slot.Slot308.Frames;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot308.Workers
{
    internal class Slot308WinLinesWorker : IWorker
    {
        private readonly Slot308IconsAnimationController _iconsAnimation;
        private readonly IResponseProvider<SpinResponse> _response;
        private readonly Slot308WinAmountProvider _winProvider;
        private readonly Slot308TotalWinUpdater _totalWin;
        private readonly ISpinStopFooter _footer;
        private readonly IStageHolder _stage;

        public Slot308WinLinesWorker(Slot308IconsAnimationController iconsAnimation, IResponseProvider<SpinResponse> response,
            Slot308TotalWinUpdater totalWin, Slot308WinAmountProvider winProvider, ISpinStopFooter footer, IStageHolder stage)
        {
            _iconsAnimation = iconsAnimation;
            _winProvider = winProvider;
            _response = response;
            _totalWin = totalWin;
            _footer = footer;
            _stage = stage;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            // A cancelled token or a response with no free spins skips all of the work, including
            // the footer change.
            if (token.IsCancellationRequested || _response.Current.TotalFreeSpins == 0)
                return;

            _footer.ToBusyStop();
            var winFromLines = _winProvider.GetWinFromLines();
            if (winFromLines > 0)
                _totalWin.Add(winFromLines);

            // Scatter lines are left out and repeated indexes are merged. For example, lines with
            // icons [0,1,2] and [1,2,3] give [0,1,2,3].
            var priorIcons = _response.Current.WinLines.Where(x => !x.IsScatter).SelectMany(x => x.IconsIndexes).Distinct().ToList();
            // ToList never returns null, so this check only skips the animation when no
            // non-scatter line won.
            if (!priorIcons.IsNullOrEmpty())
                await _iconsAnimation.AnimateWinIconsAsync(priorIcons, false, _stage.CurrentStage.StageCancellationToken);
        }
    }
}
