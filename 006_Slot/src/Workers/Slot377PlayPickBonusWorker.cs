/*
 * Starts the pick bonus game. It updates progress state, puts the footer into busy-stop mode with
 * the win reset, announces the bonus start and disables all pick buttons. It then runs either the
 * restore intro or the normal start intro and waits briefly. Finally it initialises the processor
 * with the restore flag and plays the bonus until PlayBonusGameAsync completes.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Slot.Slot377.Events;
using TelmeRia.Slot.Slot.Slot377.Features.BonusGame;
using TelmeRia.Slot.Slot.Slot377.Providers.Progressions;
using Monosyne;
using Slots.Common;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot377.Workers
{
    public class Slot377PlayPickBonusWorker : IWorker
    {
        private const int Delay = 1400;
        private const int DelayShowRestored = 150;
        private readonly Slot377PickBonusGameProcessor _pickBonusGameProcessor;
        private readonly Slot377BeginPickBonusGameUiController _beginPickBonusUiController;
        private readonly ISpinStopFooter _footer;
        private readonly IEventPublisher _eventPublisher;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlot377ProgressStateProvider _slot377ProgressStateProvider;
        private readonly IFramePulse _framePulse;

        public Slot377PlayPickBonusWorker(
            Slot377PickBonusGameProcessor pickBonusGameProcessor,
            ISpinStopFooter footer,
            IEventPublisher eventPublisher,
            Slot377BeginPickBonusGameUiController beginPickBonusUiController,
            IResponseProvider<SpinResponse> responseProvider,
            ISlot377ProgressStateProvider slot377ProgressStateProvider,
            IFramePulse framePulse)
        {
            _pickBonusGameProcessor = pickBonusGameProcessor;
            _footer = footer;
            _eventPublisher = eventPublisher;
            _beginPickBonusUiController = beginPickBonusUiController;
            _responseProvider = responseProvider;
            _slot377ProgressStateProvider = slot377ProgressStateProvider;
            _framePulse = framePulse;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _slot377ProgressStateProvider.UpdateStartGameStates();
            _footer.ToBusyStop();
            _footer.ResetWin();
            // The returned task is not awaited, so the steps below run without waiting for the
            // message to be handled.
            _eventPublisher.SendMessageAsync(new Slot377Events.BonusStart());

            // A missing previous response is taken as a restore, and that flag selects the intro
            // and is also passed to InitiateBonusGame.
            bool isRestore = _responseProvider.Previous == null;
            // Buttons are disabled before either intro runs.
            _pickBonusGameProcessor.DisableAllButtonClicks();

            if (isRestore)
            {
                await _beginPickBonusUiController.RestorePickBonusAsync(token);
            }
            else
            {
                // On a normal start, the extra Delay (1400) wait is added only when the progress
                // checkpoint has been reached.
                if (_slot377ProgressStateProvider.CheckPointReached())
                {
                    await GameTimer.Wait(Delay, _framePulse, token).WithCancellation(token);
                }
                
                await _beginPickBonusUiController.PickBonusStartAsync(token);
            }
            
            // Both paths wait DelayShowRestored (150) before the game is initialised and played.
            await GameTimer.Wait(DelayShowRestored, _framePulse, token).WithCancellation(token);
            _pickBonusGameProcessor.InitiateBonusGame(isRestore);
            await _pickBonusGameProcessor.PlayBonusGameAsync(token);
        }
    }
}
