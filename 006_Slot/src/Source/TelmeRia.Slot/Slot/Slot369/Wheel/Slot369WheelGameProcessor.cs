/*
 * Runs the wheel bonus round from the server request through to cleanup. ProcessWheelBonus sends
 * the mini-game request first and lets it run while the wheel container appears and the entrance
 * timer passes. It then awaits the result and steers the wheel to the returned position. After the
 * wheel reports that it has stopped, it plays the win animation, hands the response to the result
 * processor and hides the container. Idle rotation resumes only when no free-spin mode came back.
 * Any exception, including cancellation, is passed to the error handler instead of leaving the
 * method.
 */
using TelmeRia.Slot.Slot.Slot369.Api.Dto.MiniGame;
using TelmeRia.Slot.Slot.Slot369.Services;
using TelmeRia.Slot.Slot.Slot369.Config;
using TelmeRia.Slot.Slot.Slot369.Wheel.Character;
using TelmeRia.Slot.Slot.Slot369.Wheel.Container;
using TelmeRia.Slot.Slot.Slot369.Wheel.Wheel;
using TelmeRia.Slot.Footer;
using TelmeRia.Slot.Wheel;
using Monosyne;
using System.Threading.Tasks;
using System.Threading;
using System;
using Core.Utils;
using Slots.Common.Utils;
using Slots.Common.Helpers;
using TelmeRia.Slot.Scene;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Animation.Anticipation;
using TelmeRia.Slot.Slot.Slot370.ErrorHandling;

namespace TelmeRia.Slot.Slot.Slot369.Wheel
{
    public class Slot369WheelGameProcessor
    {
        private readonly Slot369WheelCharacterControlWrapper _characterControl;
        private readonly Slot369WheelContainerControlWrapper _slotControl;
        private readonly Slot369WheelControllerFacade _wheelController;
        private readonly ISlot369Service _gameService;
        private readonly Slot369WheelGameResultProcessor _resultProcessor;
        private readonly IFramePulse _framePulse;
        private readonly Slot369WheelConfig _wheelConfig;
        private readonly ISpinStopFooter _footer;
        private readonly ISocialJackpotItemAnticipationController _anticipationController;

        private readonly Slot370ErrorHandler _errorHandler;

        public Slot369WheelGameProcessor(
            Slot369WheelControllerFacade wheelController,
            ISlot369Service gameService,
            Slot369WheelGameResultProcessor resultProcessor,
            IFramePulse framePulse,
            Slot369WheelConfig wheelConfig,
            ISpinStopFooter footer,
            ISocialJackpotItemAnticipationController anticipationController,
            ISlotSceneProvider sceneProvider,
            Slot370ErrorHandler errorHandler)
        {
            // Both wrappers are created here from the scene provider rather than injected, so each
            // processor has its own pair.
            _characterControl = new Slot369WheelCharacterControlWrapper(sceneProvider);
            _slotControl = new Slot369WheelContainerControlWrapper(sceneProvider, wheelConfig);
            _wheelController = wheelController;
            _gameService = gameService;
            _resultProcessor = resultProcessor;
            _framePulse = framePulse;
            _wheelConfig = wheelConfig;
            _footer = footer;
            _anticipationController = anticipationController;
            _errorHandler = errorHandler;
        }

        public async Task ProcessWheelBonus(CancellationToken token)
        {
            try
            {
                _footer.ToBusySpin();

                // The request is deliberately not awaited yet. It runs during Show and the
                // entrance wait, so network time overlaps the intro.
                var responsePromise = _gameService.MiniGameAsync();

                await _slotControl.Show(token);

                _anticipationController.Enable();

                await GameTimer.Wait(_wheelConfig.GameEntranceDuration, _framePulse, token);

                // A failed request raises its exception here, after the container is shown and
                // anticipation is enabled, and control moves to the catch.
                var response = await responsePromise;

                _characterControl.Anticipate();

                // The wheel is told which position to stop on before ticking begins. Ticking
                // starts only after TickingDelayDuration has passed.
                _wheelController.StopRotating(response.wheelStopPosition.positionId);

                await GameTimer.Wait(_wheelConfig.TickingDelayDuration, _framePulse, token);

                _wheelController.StartTicking();

                // This subscribes to WheelStopped, waits for its first raise and then
                // unsubscribes. The token can end the wait early. The sector the event passes is
                // ignored, and the win animation below uses the response's position id.
                await TaskUtils.FromEvent<IWheelSector>(e => _wheelController.WheelStopped += e, e => _wheelController.WheelStopped -= e, token).WithCancellation(token);

                _anticipationController.Disable();

                await GameTimer.Wait(_wheelConfig.GameCompleteDuration, _framePulse, token);

                _wheelController.StopTicking();

                _characterControl.Anticipate();

                await _slotControl.WinAnimation(response.wheelStopPosition.positionId, token);

                await _resultProcessor.ProcessResult(response, token);

                await _slotControl.Hide(token);

                await GameTimer.Wait(_wheelConfig.GameExitDuration, _framePulse, token);

                // A response that carries a free-spin mode leaves the wheel without restarting
                // idle rotation.
                if (response.freeSpinMode == null)
                    _wheelController.StartRotating();

                // This line is reached only when every earlier step has completed without
                // throwing.
                _footer.ToIdleSpin();
            }
            catch (Exception ex)
            {
                // The handler is awaited with the same token that cancelled or drove the round.
                await _errorHandler.Handle(ex, token);
            }
        }
    }
}
