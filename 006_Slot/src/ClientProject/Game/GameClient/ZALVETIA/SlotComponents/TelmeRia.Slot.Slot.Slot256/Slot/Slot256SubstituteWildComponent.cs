/*
 * Runs the wild substitution reveal as a runner component. It acts only when both the
 * "IsFreeSpins" and "IsSpecialWildsReceived" conditions hold. In that case it takes a reference on
 * the caller's awaiter, plays the provider's action under the current stage's cancellation token,
 * and then releases the reference.
 */
using System;
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Common;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.StagesBase;

namespace TelmeRia.Slot.Slot.Slot256
{
    public class Slot256SubstituteWildComponent : SlotComponent, IRunnerComponent
    {
        private readonly ISlotActionProvider                _actionProvider;
        private readonly IFramePulse                        _framePulse;
        private readonly IStageHolder                       _stageHolder;
        private readonly ICondition                         _isFreeSpin;
        private readonly ICondition                         _isWildSubstitute;

        public Slot256SubstituteWildComponent(ISlotActionProvider actionProvider, IFramePulse framePulse, IStageHolder stageHolder, IConditionProvider conditionProvider)
        {
            _actionProvider   = actionProvider;
            _framePulse       = framePulse;
            _stageHolder      = stageHolder;
            _isFreeSpin       = conditionProvider.GetCondition<ICondition>("IsFreeSpins");
            _isWildSubstitute = conditionProvider.GetCondition<ICondition>("IsSpecialWildsReceived");
        }

        /// <summary>
        /// As an async void method, Run returns to its caller at the first await. The caller can
        /// tell when the reveal is done only through the awaiter reference taken below.
        /// </summary>
        public async void Run(Awaiter<bool> awaiter)
        {
            // When either condition fails, the method returns before touching the awaiter, so the
            // caller waits for nothing.
            if (!_isFreeSpin.IsSatisfied() || !_isWildSubstitute.IsSatisfied())
                return;

            try
            {
                // The finally block releases this reference whether the action completes, is
                // cancelled or throws.
                awaiter.AddRef();

                await _framePulse.StartActionAsync(_actionProvider.GetAction(), _stageHolder.CurrentStage.StageCancellationToken);
            }
            catch (OperationCanceledException)
            {
            }
            finally
            {
                awaiter.Release();
            }
        }
    }
}
