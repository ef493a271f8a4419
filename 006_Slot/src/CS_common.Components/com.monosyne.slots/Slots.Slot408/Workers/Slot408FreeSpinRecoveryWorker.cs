/*
 * Puts the screen into free-spin presentation using the free-spin amounts from the start-game
 * response: it swaps the top tapes, sets the free-spin background, restores the expanded wilds and
 * hides the game character before setting up the footer. The counter is then shown and, after a
 * pause, lowered by one.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot408.Background;
using TelmeRia.Slot.Slot.Slot408.Icons;
using TelmeRia.Slot.Slot.Slot408.Model;
using TelmeRia.Slot.Slot.Slot408.NudgeIcons;
using Monosyne;
using Monosyne.Profiling;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot408.Workers
{
    public class Slot408FreeSpinRecoveryWorker : IWorker
    {
        /// <summary>
        /// Pause passed to GameTimer.Wait before the counter is lowered.
        /// </summary>
        private const int IndicatorUpdateDelay = 1000;

        private readonly ISpinStopFooter _footer;
        private readonly IFramePulse _framePulse;
        private readonly IResponseProvider<Slot408MaasStartGameModel> _responseProvider;
        private readonly Slot408NudgeController _nudgeController;
        private readonly Slot408TopTapesReplacer _tapesReplacer;
        private readonly Slot408BackgroundController _backgroundController;

        public Slot408FreeSpinRecoveryWorker(ISpinStopFooter footer, IFramePulse framePulse, 
            IResponseProvider<Slot408MaasStartGameModel> responseProvider,
            Slot408NudgeController nudgeController, Slot408TopTapesReplacer tapesReplacer,
            Slot408BackgroundController backgroundController)
        {
            _footer = footer;
            _framePulse = framePulse;
            _responseProvider = responseProvider;
            _nudgeController = nudgeController;
            _tapesReplacer = tapesReplacer;
            _backgroundController = backgroundController;
        }
        
        public async Task DoWorkAsync(CancellationToken token)
        {
            _tapesReplacer.ReplaceTopTapes();
            _backgroundController.ChangeBackground(true);
            _nudgeController.RestoreExpandedWilds();
            _nudgeController.ShowGameCharacter(false);
            
            int currentFsCount = _responseProvider.Current.FreeSpins.CurrentFreeSpinAmount;
            int totalFsCount = _responseProvider.Current.FreeSpins.TotalFreeSpinAmount;
            // Here the counter is set before free-spin mode is switched on; with current 4 and
            // total 10 it reads 4 of 10, then 3 of 10 after the pause.
            _footer.SetFreeSpinsCounter(currentFsCount, totalFsCount);
            _footer.SetFreeSpinMode(true);
            await GameTimer.Wait(IndicatorUpdateDelay, _framePulse, token).WithCancellation(token);
            _footer.SetFreeSpinsCounter(currentFsCount - 1, totalFsCount);
        }
    }
}
