/*
 * Runs one double re-spin step. First it runs the left and right slot actions in parallel, each
 * gated by its own condition. Then, strictly one after another, it runs retrigger handling, sticky
 * icon setup, the chest flow and the social jackpot. It refreshes the UI state last. The two
 * conditions are resolved by name once at construction.
 */
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Shared.Slot.Actions;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Feature.DoubleRs;
using TelmeRia.Slot.Slot.Slot409.ReSpins.SocialJackpot;
using TelmeRia.Slot.Slot.Slot409.ReSpins.Sticky;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.DoubleRsSpins.Processors
{
    internal class Slot409DoubleReSpinsProcessor : IReSpinsProcessor
    {
        private readonly Slot409DoubleRsUiStateFacade _uiStateFacade;
        private readonly Slot409SocialJackpotController _socialJackpotController;
        private readonly Slot409DoubleRsRetriggerController _rsRetriggerController;
        private readonly Slot409DoubleRsChestFlowProcessor _chestFlowProcessor;
        private readonly Slot409SwitcherConfig _slotSwitcherConfig;
        private readonly IMultipleSlotActionExecutionController _actionExecutionController;
        private readonly Slot409StickyIconsController _iconsController;
        private readonly ICondition _isNotFinishedWithFirstFinishedSpinLeftSlot;
        private readonly ICondition _isNotFinishedWithFirstFinishedSpinRightSlot;

        public string ReSpinsType { get; }

        public Slot409DoubleReSpinsProcessor(
            string reSpinsType,
            Slot409SocialJackpotController socialJackpotController,
            Slot409DoubleRsRetriggerController rsRetriggerController,
            Slot409DoubleRsChestFlowProcessor chestFlowProcessor,
            IConditionProvider conditionProvider,
            Slot409SwitcherConfig switcherConfig,
            IMultipleSlotActionExecutionController actionExecutionController,
            Slot409StickyIconsController iconsController,
            Slot409DoubleRsUiStateFacade uiStateFacade)
        {
            _socialJackpotController = socialJackpotController;
            _rsRetriggerController = rsRetriggerController;
            _chestFlowProcessor = chestFlowProcessor;
            _slotSwitcherConfig = switcherConfig;
            _actionExecutionController = actionExecutionController;
            _iconsController = iconsController;
            _uiStateFacade = uiStateFacade;
            ReSpinsType = reSpinsType;
            
            // Both conditions are looked up by name once here and reused on every ProcessAsync
            // call.
            _isNotFinishedWithFirstFinishedSpinLeftSlot = conditionProvider.GetCondition<ICondition>("IsNotFinishedWithFirstFinishedSpinLeftSlot");
            _isNotFinishedWithFirstFinishedSpinRightSlot = conditionProvider.GetCondition<ICondition>("IsNotFinishedWithFirstFinishedSpinRightSlot");
        }

        public async Task ProcessAsync(CancellationToken token)
        {
            // Both slots' actions run at the same time; each gets its own slot ID from the
            // switcher config and its own condition, and the combined wait is also wrapped with
            // the token.
            await Task.WhenAll(
                _actionExecutionController.ExecuteByConditionAsync(_slotSwitcherConfig.DoubleReSpinsSlotLeftId.ToString(), _isNotFinishedWithFirstFinishedSpinLeftSlot, token),
                _actionExecutionController.ExecuteByConditionAsync(_slotSwitcherConfig.DoubleReSpinsSlotRightId.ToString(), _isNotFinishedWithFirstFinishedSpinRightSlot, token)
            ).WithCancellation(token);

            // The later steps are awaited one at a time in this fixed order, so each one starts
            // only after the previous step has completed.
            await _rsRetriggerController.RetriggerProcessAsync(token);
            await _iconsController.StickAndSetUpIconsAsync(token).WithCancellation(token);
            await _chestFlowProcessor.ProcessAsync(token);
            await _socialJackpotController.ProcessAsync(token);
            
            // The UI state is set only after every step succeeds; if any awaited step throws or is
            // cancelled, this line is not reached.
            _uiStateFacade.SetCurrentState();
        }
    }
}
