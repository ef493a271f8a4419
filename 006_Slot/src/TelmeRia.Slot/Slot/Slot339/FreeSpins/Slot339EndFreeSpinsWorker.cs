/*
 * A worker step run when free spins end, undoing the begin worker. It switches back to mode 0 and
 * puts the footer in its idle-spin state. It hides the counter panel, restores the regular reels
 * and shows the progress panel again. Last, it passes the current response's view reels to the
 * view-reels modifier. Everything runs at once, and the method returns a completed task.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot339.FreeSpins.Indicator;
using TelmeRia.Slot.Slot.Slot339.Progress.Panel.UI;
using TelmeRia.Slot.Slot.Slot339.ReSpins.FakeReels;
using TelmeRia.Shared.Slot.SlotCommon.IconEnumerator;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;

namespace TelmeRia.Slot.Slot.Slot339.FreeSpins
{
    internal class Slot339EndFreeSpinsWorker : IWorker
    {
        private readonly IMultiModeSlotSwitcher _switcher;
        private readonly IViewReelsModifier _viewReelsModifier;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly Slot339ProgressBarController _progressBarController;
        private readonly Slot339ViewReelsController _viewReelsController;
        private readonly IFreeSpinsIndicator _freeSpinsIndicator;
        private readonly ISpinStopFooter _footer;

        public Slot339EndFreeSpinsWorker(IResponseProvider<SpinResponse> responseProvider, IViewReelsModifier viewReelsModifier, IMultiModeSlotSwitcher switcher, Slot339ProgressBarController progressBarController, Slot339ViewReelsController viewReelsController, IFreeSpinsIndicator freeSpinsIndicator, ISpinStopFooter footer)
        {
            _responseProvider = responseProvider;
            _viewReelsModifier = viewReelsModifier;
            _switcher = switcher;
            _progressBarController = progressBarController;
            _viewReelsController = viewReelsController;
            _freeSpinsIndicator = freeSpinsIndicator;
            _footer = footer;
        }


        public Task DoWorkAsync(CancellationToken token)
        {
            // Mode 0 matches the begin worker's Switch(1).
            _switcher.Switch(0);
            _footer.ToIdleSpin();

            _freeSpinsIndicator.HidePanel();
            _viewReelsController.SetRegularReels();

            _progressBarController
                .ShowProgressPanel();

            // Runs after SetRegularReels, so the modifier works on the view reels once the regular
            // reel setup is back.
            _viewReelsModifier.Modify(_responseProvider.Current.ViewReels);

            return Task.CompletedTask;
        }
    }
}
