/*
 * Ends a free-spins round. With the footer busy, it switches the slot back to game mode 0 and
 * waits the configured switching delay. It then unloads the free-spins scene, announces the
 * floored free-spins win with a Win message, shows the end popup and credits the same floored
 * amount to the session coins. The footer returns to idle only when the IsFinal condition is not
 * satisfied; otherwise it is left busy.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.FreeSpins.Controllers;
using static TelmeRia.Shared.Slot.Events.SlotEvents;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Shared.Slot.WorkersInfra.Workers;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.MultiEngine.SlotSwitch;
using TelmeRia.Slot.Slot.Slot310.Configs;
using TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.FsScene;
using Monosyne;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot310.Map.PrizeFlow.Chest.FreeSpins.Worker
{
    [WorkerFor(nameof(Slot310EndFsWorker))]
    [Transient]
    public class Slot310EndFsWorker: IWorker
    {
        private readonly IEventAggregator _eventAggregator;
        private readonly IFramePulse _framePulse;
        private readonly ISpinStopFooter _footer;
        private readonly IMultiModeSlotSwitcher _slotSwitcher;
        private readonly Slot310FreeSpinsConfig _freeSpinsConfig;
        private readonly Slot310FreeSpinsSceneLoadingController _sceneLoadingController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly IFreeSpinEndPopupController _endFreeSpinsController;
        private readonly IGameSession _gameSession;
        private readonly ICondition _isFinal;

        public Slot310EndFsWorker(
            IConditionProvider conditionProvider,
            IFramePulse framePulse,
            ISpinStopFooter footer,
            IMultiModeSlotSwitcher slotSwitcher,
            Slot310FreeSpinsConfig freeSpinsConfig,
            Slot310FreeSpinsSceneLoadingController sceneLoadingController,
            IFreeSpinEndPopupController endFreeSpinsController,
            IGameSession gameSession,
            IResponseProvider<SpinResponse> responseProvider,
            IEventAggregator eventAggregator
        )
        {
            _framePulse = framePulse;
            _footer = footer;
            _slotSwitcher = slotSwitcher;
            _freeSpinsConfig = freeSpinsConfig;
            _sceneLoadingController = sceneLoadingController;
            _endFreeSpinsController = endFreeSpinsController;
            _gameSession = gameSession;
            _responseProvider = responseProvider;
            // The condition is fetched by the name "IsFinal" and wrapped with the response
            // provider, so IsSatisfied below takes no response argument.
            _isFinal = conditionProvider.GetCondition<IResponseCondition<SpinResponse>>("IsFinal").WrapWithProvider(_responseProvider);
            _eventAggregator = eventAggregator;
        }

        public async Task DoWorkAsync(CancellationToken token)
        {
            _footer.ToBusySpin();
            
            // Mode 0 is passed as a literal, while the start and recovery workers switch to a mode
            // given at construction.
            await _slotSwitcher.SwitchAsync(0, token);
            // GameTimer.Wait counts the delay through the frame pulse and takes the token, so the
            // stage can stop the wait.
            await GameTimer.Wait(_freeSpinsConfig.SwitchingDelay, _framePulse, token);

            await _sceneLoadingController.UnloadFreeSpinsSceneAsync(token);
            // The amount is floored before the cast: 250.9 is announced as 250, and the same value
            // is credited to the session below.
            _eventAggregator.SendMessage(new Win((long) Math.Floor(_responseProvider.Current.FreeSpinsAmount)));
            

            // The popup is awaited before the credit, so the session coins rise only after
            // ShowPopupAsync completes.
            await _endFreeSpinsController.ShowPopupAsync(token);

            _gameSession.AddToCoinsFromSlot((long) Math.Floor(_responseProvider.Current.FreeSpinsAmount));

            // When IsFinal holds, the method returns here and the footer stays in its busy state.
            if (_isFinal.IsSatisfied()) { return; }

            _footer.ToIdleSpin();
        }
    }

}
