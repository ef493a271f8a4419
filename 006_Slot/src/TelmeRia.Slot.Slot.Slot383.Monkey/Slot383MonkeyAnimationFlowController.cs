/*
 * Drives the monkey's scatter throw around reel stops, using two named conditions for scatters
 * before and after the stop. PreStopProcessAsync plays a throw and shows coins at the before-stop
 * positions, or else sometimes plays a fake scatter. PostStopProcessAsync resets the monkey,
 * throws, shows coins at the after-stop positions and then swaps the stopped reel icons via
 * SetScatIcons. Both paths share the same monkey, throw and coin controllers, so callers should
 * run them in stop order and not overlap them. Under fast spin, the post-stop path waits twice:
 * with a delay of 500, it waits 500 before the throw and 500 after, where a normal spin waits only
 * 500.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using Monosyne;
using TelmeRia.Shared;
using TelmeRia.Shared.Slot.FastSpin.Provider;
using TelmeRia.Slot.Slot.Slot383.Configs;
using TelmeRia.Slot.Slot.Slot383.Model;
using TelmeRia.Slot.Slot.Slot383.Scatters;
using ReelsEngine.Components;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot383.Monkey
{
    internal class Slot383MonkeyAnimationFlowController
    {
        /// <summary>
        /// Delay passed to GameTimer.Wait between the throw animation and the coins, and also used
        /// as the extra fast spin pause.
        /// </summary>
        private readonly int _monkeyThrowDelay;
        private readonly IReelEngine _reelEngine;
        private readonly Slot383MonkeyAnimationProbabilityConfig _monkeyAnimationProbabilityConfig;
        private readonly Slot383ScatterCoinProvider _scatterCoinProvider;
        private readonly Slot383ScatterCoinController _scatterCoinController;
        private readonly Slot383ScatterThrowingAnimationController _throwingAnimationController;
        private readonly Slot383MonkeyController _monkeyController;
        private readonly ICondition _isScatterBeforeStopCondition;
        private readonly ICondition _isScatterAfterStopCondition;
        private readonly FastSpinDataProvider _fastSpinDataProvider;

        public Slot383MonkeyAnimationFlowController(int monkeyThrowDelay,
            IReelEngine reelEngine,
            Slot383MonkeyAnimationProbabilityConfig monkeyAnimationProbabilityConfig,
            Slot383ScatterCoinProvider scatterCoinProvider,
            Slot383ScatterCoinController scatterCoinController,
            IConditionProvider conditionProvider,
            Slot383ScatterThrowingAnimationController throwingAnimationController,
            Slot383MonkeyController monkeyController,
            FastSpinDataProvider fastSpinDataProvider)
        {
            _monkeyThrowDelay = monkeyThrowDelay;
            _reelEngine = reelEngine;
            _monkeyAnimationProbabilityConfig = monkeyAnimationProbabilityConfig;
            _scatterCoinProvider = scatterCoinProvider;
            _scatterCoinController = scatterCoinController;
            _throwingAnimationController = throwingAnimationController;
            _monkeyController = monkeyController;
            _fastSpinDataProvider = fastSpinDataProvider;
            // Condition objects are looked up once by name; IsSatisfied is evaluated fresh on
            // every call.
            _isScatterBeforeStopCondition = conditionProvider.GetCondition<ICondition>("IsScatterBeforeStopCondition");
            _isScatterAfterStopCondition = conditionProvider.GetCondition<ICondition>("IsScatterAfterStopCondition");
        }

        public async Task PostStopProcessAsync(CancellationToken token)
        {
            if (_isScatterAfterStopCondition.IsSatisfied())
            {
                // The monkey is set to default, and control yields once before scatter is posted,
                // so the two events are not sent in the same synchronous run.
                _monkeyController.Default();
                await Task.Yield();
                _monkeyController.Scatter();

                if (_fastSpinDataProvider.IsFastSpinFeatureEnabled)
                {
                    await GameTimer.Wait(_monkeyThrowDelay, token: token)
                        .WithCancellation(token).ConfigureAwait(true);
                }

                _throwingAnimationController.Show();
                await GameTimer.Wait(_monkeyThrowDelay, token: token)
                    .WithCancellation(token).ConfigureAwait(true);
                
                // Coins use the after-stop positions; the pre-stop path passes the before-stop set
                // instead.
                await _scatterCoinController.ShowScatterCoinsAsync(_scatterCoinProvider.GetScatterPositionsAfterStop, token)
                    .WithCancellation(token).ConfigureAwait(true);

                _monkeyController.StartIdleAnimation();

                // Icons are swapped only after the coin animation completes. A cancelled token
                // throws out of the earlier awaits, so the swap is skipped.
                SetScatIcons();
            }
        }

        public async Task PreStopProcessAsync(CancellationToken token)
        {
            if (_isScatterBeforeStopCondition.IsSatisfied())
            { 
                _monkeyController.Scatter();
                _throwingAnimationController.Show();

                await GameTimer.Wait(_monkeyThrowDelay, token: token)
                    .WithCancellation(token).ConfigureAwait(true);

                await _scatterCoinController.ShowScatterCoinsAsync(_scatterCoinProvider.GetScatterPositionsBeforeStop, token)
                    .WithCancellation(token).ConfigureAwait(true);

                _monkeyController.StartIdleAnimation();
            }
            else if (Utils.IsInProbability(_monkeyAnimationProbabilityConfig.ScatterFakeProbability) &&
                     !_fastSpinDataProvider.IsFastSpinFeatureEnabled)
            {
                _monkeyController.ScatterFake();
            }
        }

        /// <summary>
        /// For each after-stop scatter position, takes the stopped entity at that reel and line and
        /// writes the entry's ToIcon into its drawable index component, which changes which icon
        /// the view draws. With no positions, nothing changes.
        /// </summary>
        public void SetScatIcons()
        {
            foreach (var scatterPosition in _scatterCoinProvider.GetScatterPositionsAfterStop)
            {
                var iconIndex = scatterPosition.Key;
                var entity = _reelEngine.GetStopedEntity(iconIndex.Reel, iconIndex.Line);
                var viewItemIndex = _reelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex);
                entity.Set(viewItemIndex, scatterPosition.Value.ToIcon);
            }
        }
    }
}
