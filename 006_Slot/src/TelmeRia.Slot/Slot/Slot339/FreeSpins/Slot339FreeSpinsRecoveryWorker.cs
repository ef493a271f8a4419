/*
 * A worker step that restores free-spins mode when the game starts in the middle of free spins. It
 * sends a free-spins End message, then a Started message built from the start-game response. It
 * dims the progress panel and shows the counter panel. It finishes with the footer busy and the
 * slot switched to mode 1, the same mode the begin worker uses.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot339.FreeSpins.Indicator;
using TelmeRia.Slot.Slot.Slot339.Progress.Panel.UI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot339.FreeSpins
{
    internal class Slot339FreeSpinsRecoveryWorker : IWorker
    {
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IEventAggregator _eventAggregator;
        private readonly IMultiModeSlotSwitcher _switcher;
        private readonly ISpinStopFooter _footer;
        private readonly Slot339ProgressBarController _progressBarController;
        private readonly IFreeSpinsIndicator _freeSpinsIndicator;

        public Slot339FreeSpinsRecoveryWorker(IStartGameResponseProvider startGameResponseProvider, ISpinStopFooter footer, IEventAggregator eventAggregator, IMultiModeSlotSwitcher switcher, Slot339ProgressBarController progressBarController, IFreeSpinsIndicator freeSpinsIndicator)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _eventAggregator = eventAggregator;
            _switcher = switcher;
            _progressBarController = progressBarController;
            _freeSpinsIndicator = freeSpinsIndicator;
            _footer = footer;
        }

        public Task DoWorkAsync(CancellationToken token)
        {
            // End is sent before Started, so listeners see the free-spins state reset before the
            // restored round is announced.
            _eventAggregator.SendMessage<TelmeRia.Core.EventArgs.FreeSpins.End>();

            SpinResponse spinResponse = _startGameResponseProvider.Response.SpinResponse;

            // The arguments come from the start-game response: 0, TotalFreeSpins, the number of
            // FreeSpins entries and freeSpinModeId.
            _eventAggregator.SendMessageAsync(new Started(0, spinResponse.TotalFreeSpins, spinResponse.FreeSpins.Count, spinResponse.freeSpinModeId));


            _progressBarController
                .DimmProgressPanel();

            // ShowPanel picks its count from the current spin response and the re-spin trigger
            // condition.
            _freeSpinsIndicator
                .ShowPanel();

            // The footer is set busy here, while the end worker sets it back to idle.
            _footer.ToBusySpin();
            _switcher.Switch(1);
            return Task.CompletedTask;
        }
    }
}
