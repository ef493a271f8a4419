/*
 * Opens the free-spin round: it announces the start with the current and total counts from the
 * latest spin response, clears the footer win, removes base-game visuals and switches the footer
 * into free-spin mode. The bowl hide and the dimmed-reel removal are awaited one after the other
 * before the background changes, so the new background appears only once both finish. The counter
 * then steps down by one after a pause, marking the first free spin as used.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.EventArgs.FreeSpins;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot408.Background;
using TelmeRia.Slot.Slot.Slot408.Events;
using TelmeRia.Slot.Slot.Slot408.Model;
using TelmeRia.Slot.Slot.Slot408.NudgeIcons;
using TelmeRia.Slot.Slot.Slot408.Progression;
using Monosyne;
using Monosyne.Profiling;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot408.Workers
{
    public class Slot408BeginFreeSpinsWorker : IWorker
    {
        /// <summary>
        /// Pause passed to GameTimer.Wait between showing the full counter and the decremented one.
        /// </summary>
        private const int IndicatorUpdateDelay = 1000;

        private readonly ISpinStopFooter _footer;
        private readonly IFramePulse _framePulse;
        private readonly IResponseProvider<Slot408MaasSpinModel> _responseProvider;
        private readonly Slot408NudgeController _nudgeController;
        private readonly Slot408ProgressionController _progressionController;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot408BackgroundController _backgroundController;

        public Slot408BeginFreeSpinsWorker(IResponseProvider<Slot408MaasSpinModel> responseProvider, ISpinStopFooter footer, IFramePulse framePulse, 
            Slot408NudgeController nudgeController, IEventAggregator eventAggregator, Slot408ProgressionController progressionController,
            Slot408BackgroundController backgroundController)
        {
            _responseProvider = responseProvider;
            _footer = footer;
            _framePulse = framePulse;
            _nudgeController = nudgeController;
            _eventAggregator = eventAggregator;
            _progressionController = progressionController;
            _backgroundController = backgroundController;
        }
        
        public async Task DoWorkAsync(CancellationToken token)
        {
            // Both counts are read once into locals, so the messages and every footer call below
            // use the same values across the awaits.
            int currentFsCount = _responseProvider.Current.CurrentFreeSpinCount;
            int totalFsCount = _responseProvider.Current.TotalFreeSpinCount;
           _eventAggregator.SendMessage(new Started(0, totalFsCount, currentFsCount));
           _eventAggregator.SendMessageAsync(new Slot408Events.BeginFreeSpins());
            
            _footer.ResetWin();
            
            await _progressionController.HideBowlAsync(token);
            await _nudgeController.RemoveDimmedReelsAsync(token);
            _backgroundController.ChangeBackground(true);
            
            _footer.SetFreeSpinMode(true);
            // For example, current 10 and total 10 set the counter to 10 of 10, then after the
            // pause to 9 of 10.
            _footer.SetFreeSpinsCounter(currentFsCount, totalFsCount);
            await GameTimer.Wait(IndicatorUpdateDelay, _framePulse, token).WithCancellation(token);
            _footer.SetFreeSpinsCounter(currentFsCount - 1, totalFsCount);
        }
    }
}
