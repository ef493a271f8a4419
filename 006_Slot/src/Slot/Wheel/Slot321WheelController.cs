/*
 * Runs the wheel feature for one reel. It creates the wheel popup, plays the character's wheel
 * start animation, and shows the wheel's show, win and fold states with configured pauses. It then
 * plays the character's catch animation with that reel's multiplier and disposes the wheel.
 * Cancellation ends the sequence quietly at any point.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Autofac.Features.Metadata;
using TelmeRia.Slot.Slot.Slot321.Character;
using TelmeRia.Slot.Slot.Slot321.Config;
using Monosyne;
using Monosyne.Components;
using Monosyne.Scene.V3;
using Slots.Common.API.Model;
using Slots.Common.API.Model.Machine;
using Slots.Common.Helpers;
using Slots.Common.Machines.Resources;
using Slots.Common.Scene.Resources.Slot;
using Slots.Common.Screen;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot321.Wheel
{
    public class Slot321WheelController
    {
        private readonly ISlotUiControlFactory _controlFactory;
        private readonly IStageHolder _stageHolder;
        private readonly Slot321CharacterController _characterController;
        private readonly Slot321WheelDataProvider _wheelDataProvider;
        private readonly Slot321WheelConfig _wheelConfig;

        public Slot321WheelController(
            ISlotUiControlFactory controlFactory,
            Slot321CharacterController characterController,
            Slot321WheelDataProvider wheelDataProvider,
            Slot321WheelConfig wheelConfig,
            IStageHolder stageHolder)
        {
            _controlFactory = controlFactory;
            _stageHolder = stageHolder;
            _characterController = characterController;
            _wheelDataProvider = wheelDataProvider;
            _wheelConfig = wheelConfig;
        }

        public async Task ProcessAsync(int reelIndex, CancellationToken token)
        {
            // With the token already cancelled, nothing is created and nothing needs disposing.
            if (token.IsCancellationRequested)
            {
                return;
            }

            Slot321WheelUiControl wheel = null;

            try
            {
                // The wheel is assigned only after creation completes, so cancellation during
                // creation leaves it null.
                wheel = await CreateWheelAsync(token).WithCancellation(token);
                await _characterController.ShowWheelStartAnimationAsync(token);
                await ShowWheelAnimationAsync(wheel, reelIndex, token);
                var multiplier = _wheelDataProvider.GetMultiplierOnReel(reelIndex);
                // Runs even when ShowWheelAnimationAsync returned early because the item was not
                // won.
                await _characterController.ShowWheelCatchAnimationAsync(multiplier, token);
            }
            catch (OperationCanceledException)
            {
                // Ignore
            }

            // The null check covers a wheel that was never created because of cancellation.
            wheel?.Dispose();
        }

        private async Task<Slot321WheelUiControl> CreateWheelAsync(CancellationToken token)
        {
            return await _controlFactory.CreateAndInitializeAsync<Slot321WheelUiControl>(token).WithCancellation(token);
        }

        private async Task ShowWheelAnimationAsync(Slot321WheelUiControl wheel, int reelIndex, CancellationToken token)
        {
            if (token.IsCancellationRequested)
            {
                return;
            }

            MultiplierMessageItem wheelItem = _wheelDataProvider.GetItem(reelIndex);
            
            // An item that was not won shows nothing; the same happens when the response has no
            // multiplier items, because the default item is not won.
            if (wheelItem.Won == false)
            {
                return;
            }

            // The popup call is not awaited, so the wheel's state events start while the popup is
            // still being shown.
            _stageHolder
                .CurrentStage
                .Screen
                .ShowModalPopupV3Async(
                    wheel,
                    token,
                    new NodeShowingProcessorsBuilder(wheel.FramePulse).WithFade(0.8f).WithScale(false)
                );

            wheel.Show();
            // Each state change is followed by its configured pause: rotation after show, win
            // pause after the win state, fold pause after folding.
            await AddDelaySafeAsync(_wheelConfig.RotationDuration, wheel, token);
            await wheel.WinAsync(wheelItem.MultiplierValue, token);
            await AddDelaySafeAsync(_wheelConfig.WinDuration, wheel, token);
            await wheel.FoldAsync(wheelItem.MultiplierValue, token);
            await AddDelaySafeAsync(_wheelConfig.FoldDuration, wheel, token);

            wheel.Close();
        }

        /// <summary>
        /// Waits in whole 1000 ms steps, checking cancellation and wheel disposal before each step.
        /// A duration of 2500 waits three steps, 3000 ms in all; zero or a negative value waits
        /// nothing.
        /// </summary>
        private async Task AddDelaySafeAsync(int duration, Slot321WheelUiControl wheel, CancellationToken token)
        {
            int currentDuration = duration;
            int delayStep = 1000;
         
            while (currentDuration > 0)
            {
                if (token.IsCancellationRequested || wheel.IsDisposed)
                {
                    return;
                }

                await GameTimer.Wait(delayStep, token: token);

                currentDuration -= delayStep;
            }
        }
    }
}
