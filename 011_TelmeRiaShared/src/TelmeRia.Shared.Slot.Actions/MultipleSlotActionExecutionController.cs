/*
 * Runs slot actions through the frame pulse, taken from a fixed set of providers keyed by their
 * ActionType string. A caller can run every provider's action together, one by id, or one by id
 * only when a condition holds. Each call gets a fresh action from GetAction and passes the same
 * token to StartActionAsync and WithCancellation.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Actions;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.Helpers;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Shared.Slot.Actions
{
    public class MultipleSlotActionExecutionController : IMultipleSlotActionExecutionController
    {
        private readonly IList<ISlotActionProvider<string>> _doubleSlotActionProviders;
        private readonly IFramePulse _framePulse;

        public MultipleSlotActionExecutionController(IFramePulse framePulse, params ISlotActionProvider<string>[] doubleSlotActionProviders)
        {
            _doubleSlotActionProviders = doubleSlotActionProviders;
            _framePulse = framePulse;
        }

        public Task ExecuteAllAsync(CancellationToken token)
        {
            return _framePulse.StartActionAsync(
                 new ParallelInterval(_doubleSlotActionProviders
                     .Select(p => p.GetAction()).ToArray()),
                     token)
                 .WithCancellation(token);
        }

        /// <summary>
        /// First takes the earliest provider whose ActionType equals id, so later duplicates are
        /// ignored, and it throws InvalidOperationException when none matches.
        /// </summary>
        public Task ExecuteAsync(string id, CancellationToken token)
        {
            return _framePulse.StartActionAsync(
                _doubleSlotActionProviders
                    .First(p => p.ActionType == id)
                    .GetAction(),
                    token)
                .WithCancellation(token);
        }
        
        public Task ExecuteByConditionAsync(string id, ICondition condition, CancellationToken token)
        {
            // The condition is checked once, before anything starts; if it fails, a completed task
            // is returned without looking up the provider, so an unknown id goes unnoticed then.
            if (!condition.IsSatisfied())
            {
                return Task.CompletedTask;
            }

            return _framePulse.StartActionAsync(
                    _doubleSlotActionProviders
                        .First(p => p.ActionType == id)
                        .GetAction(),
                        token)
                    .WithCancellation(token);
        }
    }
}
