/*
 * Starts double re-spins on the left or right slot only when that side is not already filled. Each
 * side has its own condition and its own slot id from the switcher config, and both sides share
 * one start action controller.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Slot.Slot.Slot356.Actions.ReSpins.Double;
using TelmeRia.Slot.Slot.Slot356.Configs;

namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins
{
    public class Slot356DoubleReSpinsStartConditionalController
    {
        private readonly Slot356SlotSwitcherConfig _config;
        private readonly Slot356DoubleReSpinsStartActionController _startActionController;
        private readonly ICondition _isLeftSlotFilled;
        private readonly ICondition _isRightSlotFilled;

        public Slot356DoubleReSpinsStartConditionalController
        (
            Slot356SlotSwitcherConfig config,
            Slot356DoubleReSpinsStartActionController startActionController,
            IConditionProvider conditionProvider
        )
        {
            _config = config;
            _startActionController = startActionController;
            // Both conditions are looked up by name once, at construction, and are then queried on
            // every call. The condition provider must already know these names when this
            // controller is built.
            _isLeftSlotFilled = conditionProvider.GetCondition<ICondition>("IsCurrentLeftSlotFilled");
            _isRightSlotFilled = conditionProvider.GetCondition<ICondition>("IsCurrentRightSlotFilled");
        }

        /// <summary>
        /// When the left slot is unfilled, it returns the start action's task for the configured
        /// left slot id, converted to a string. Otherwise it returns an already completed task, so
        /// the caller can await either result the same way.
        /// </summary>
        public Task ExecuteLeftAsync(CancellationToken token)
        {
            if (!_isLeftSlotFilled.IsSatisfied())
            {
                return _startActionController.ExecuteAsync(_config.DoubleReSpinsSlotLeftId.ToString(), token);
            }
            
            return Task.CompletedTask;
        }

        /// <summary>
        /// This mirrors ExecuteLeftAsync, using the right slot condition and the right slot id.
        /// </summary>
        public Task ExecuteRightAsync(CancellationToken token)
        {
            if (!_isRightSlotFilled.IsSatisfied())
            {
                return _startActionController.ExecuteAsync(_config.DoubleReSpinsSlotRightId.ToString(), token);
            }
            
            return Task.CompletedTask;
        }
    }
}
