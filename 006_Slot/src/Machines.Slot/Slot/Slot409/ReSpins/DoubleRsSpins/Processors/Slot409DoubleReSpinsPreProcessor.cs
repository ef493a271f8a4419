/*
 * Prepares a double re-spin. It runs the start actions for the left and right slots in parallel,
 * each passed its slot's inverted "finished" condition. Then, for each slot whose finished
 * condition is false, it shows that grid's counter one below the model count. GRID_0 pairs with
 * the left slot and GRID_1 with the right slot. The conditions are looked up by name once in the
 * constructor and reused on every call.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Actions;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Counter;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.DoubleRsSpins.Processors
{
    public class Slot409DoubleReSpinsPreProcessor: IReSpinsPreProcessor
    {
        private readonly ICondition _isCurrentLeftSlotFinished;
        private readonly ICondition _isCurrentRightSlotFinished;
        private readonly Slot409ReSpinsCounterAggregationController _reSpinsCounterAggregationController;
        private readonly Slot409SwitcherConfig _switcherConfig;
        private readonly IMultipleSlotActionExecutionController _executionStartActionController;
        private readonly Slot409DoubleRsCounterProvider _counterProvider;

        public string ReSpinsType { get; }

        public Slot409DoubleReSpinsPreProcessor(
            string reSpinsType,
            Slot409ReSpinsCounterAggregationController reSpinsCounterAggregationController,
            Slot409SwitcherConfig switcherConfig,
            IConditionProvider conditionProvider,
            IMultipleSlotActionExecutionController executionStartActionController,
            Slot409DoubleRsCounterProvider counterProvider)
        {
            _reSpinsCounterAggregationController = reSpinsCounterAggregationController;
            _switcherConfig = switcherConfig;
            _executionStartActionController = executionStartActionController;
            _counterProvider = counterProvider;
            ReSpinsType = reSpinsType;

            // Both conditions are fetched by name from the provider at construction time, so the
            // provider must already know these names.
            _isCurrentLeftSlotFinished = conditionProvider.GetCondition<ICondition>("IsCurrentLeftSlotFinished");
            _isCurrentRightSlotFinished = conditionProvider.GetCondition<ICondition>("IsCurrentRightSlotFinished");
        }

        public async Task ProcessAsync(CancellationToken token)
        {
            // Both slots' actions are awaited together, and each receives the inverted finished
            // condition for its own slot ID taken from the switcher config.
            await Task.WhenAll(
                _executionStartActionController.ExecuteByConditionAsync(_switcherConfig.DoubleReSpinsSlotLeftId.ToString(), _isCurrentLeftSlotFinished.GetInverted(), token),
                _executionStartActionController.ExecuteByConditionAsync(_switcherConfig.DoubleReSpinsSlotRightId.ToString(), _isCurrentRightSlotFinished.GetInverted(), token));

            // The condition is evaluated again after the actions have finished, so the counter
            // update follows the slot state at this point.
            if (_isCurrentLeftSlotFinished.GetInverted().IsSatisfied())
            {
                var reSpinCount = _counterProvider.GetCounterByTag("GRID_0").ReSpinCount;
                // The counter shows one below the model count, so a ReSpinCount of 3 displays 2.
                // An unknown tag uses the Default model's count.
                _reSpinsCounterAggregationController.SetText("GRID_0", reSpinCount -1);
            }

            // Same step for the right slot, whose counter tag is GRID_1.
            if (_isCurrentRightSlotFinished.GetInverted().IsSatisfied())
            {
                var reSpinCount = _counterProvider.GetCounterByTag("GRID_1").ReSpinCount;
                _reSpinsCounterAggregationController.SetText("GRID_1", reSpinCount -1);
            }
        }
    }
}
