/*
 * Starts the monkey's idle loop once the component initializes, and reacts to each reel Accelerate
 * event by sometimes playing the longer idle_3 animation and then picking a new idle. Whether a
 * given event triggers the animation depends on a configured probability, and the wait is tied to
 * the current stage's cancellation token.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using Slots.Common;
using TelmeRia.Shared;
using TelmeRia.Slot.Events.ReelsEvents;
using TelmeRia.Slot.Slot.Slot383.Configs;
using Slots.Common.StagesBase;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot383.Monkey
{
    public class Slot383MonkeyAnimationComponent : ListenerSlotComponent, IListener<Accelerate>
    {
        private readonly Slot383MonkeyAnimationProbabilityConfig _animationProbabilityConfig;
        private readonly Slot383MonkeyController _monkeyController;
        private readonly IStageHolder _stageHolder;

        public Slot383MonkeyAnimationComponent(
            Slot383MonkeyAnimationProbabilityConfig animationProbabilityConfig,
            Slot383MonkeyController monkeyController, IStageHolder stageHolder)
        {
            _animationProbabilityConfig = animationProbabilityConfig;
            _monkeyController = monkeyController;
            _stageHolder = stageHolder;
        }

        public override async Task InitializeAsync(CancellationToken token)
        {
            await base.InitializeAsync(token).ConfigureAwait(true);
            _monkeyController.StartIdleAnimation();
        }

        /// <summary>
        /// Listener handlers return void, so this is async void. Cancellation is swallowed, letting
        /// a stage that ends mid-animation finish quietly; any other exception has no Task to
        /// travel in and surfaces on the synchronization context.
        /// </summary>
        public async void Handle(Accelerate message)
        {
            try
            {
                // The token is read before the roll, so the wait belongs to the stage that was
                // current when the event arrived.
                var token = _stageHolder.CurrentStage.StageCancellationToken;

                if (!Utils.IsInProbability(_animationProbabilityConfig.ReelAccelerateProbability))
                {
                    return;
                }

                await _monkeyController.Idle3Async(token).ConfigureAwait(true);

                // Runs only after the full idle_3 wait. A cancelled wait jumps to the catch block
                // and skips restarting idle.
                _monkeyController.StartIdleAnimation();
            }
            catch (OperationCanceledException)
            {
            }
        }
    }  
}
