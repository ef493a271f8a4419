/*
 * Handles each double respin after its reels stop. It runs the slot actions for the left and right
 * slot ids at the same time, each gated by its own condition. When both are done, it updates the
 * counter, sends the win amount in an Update message, and finally sticks and sets up the icons.
 * The order matters: the counter and the message come only after both slot action runs have
 * finished, and the sticky step comes last.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Actions;
using TelmeRia.Shared.Slot.RespinsSlot.ReSpinsWithModes;
using TelmeRia.Slot.Events.RespinEvents;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.BonusReels;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Sticky;
using TelmeRia.Slot.Slot.Slot356.Configs;
using Slots.Common;
using Slots.Common.Helpers;


namespace TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Processors
{
    internal class Slot356DoubleReSpinsProcessor : IReSpinsProcessor
    {
        private readonly Slot356BonusReelCounterAggregationController _counterAggregationController;
        private readonly MultipleSlotActionExecutionController _multipleSlotActionExecutionController;
        private readonly IEventAggregator _eventAggregator;
        private readonly Slot356SlotSwitcherConfig _slotSwitcherConfig;
        private readonly Slot356StickyIconsController _stickyIconsController;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        /// <summary>
        /// Both conditions are fetched once in the constructor by name. Each one gates the actions
        /// of only one side in ProcessAsync.
        /// </summary>
        private readonly ICondition _isNotFilledWithFirstFilledSpinLeftSlot;
        private readonly ICondition _IsNotFilledWithFirstFilledSpinRightSlot;
        public string ReSpinsType { get; }


        public Slot356DoubleReSpinsProcessor(string reSpinsType,
            Slot356BonusReelCounterAggregationController counterAggregationController,
            MultipleSlotActionExecutionController multipleSlotActionExecutionController,
            IEventAggregator eventAggregator,
            IConditionProvider conditionProvider,
            Slot356SlotSwitcherConfig slotSwitcherConfig,
            Slot356StickyIconsController stickyIconsController,
            IResponseProvider<SpinResponse> responseProvider)
        {
            _counterAggregationController = counterAggregationController;
            _multipleSlotActionExecutionController = multipleSlotActionExecutionController;
            _eventAggregator = eventAggregator;
            _slotSwitcherConfig = slotSwitcherConfig;
            _stickyIconsController = stickyIconsController;
            _responseProvider = responseProvider;
            ReSpinsType = reSpinsType;

            _isNotFilledWithFirstFilledSpinLeftSlot =
                conditionProvider.GetCondition<ICondition>("IsNotFilledWithFirstFilledSpinLeftSlot");
            _IsNotFilledWithFirstFilledSpinRightSlot =
                conditionProvider.GetCondition<ICondition>("IsNotFilledWithFirstFilledSpinRightSlot");
        }

        public async Task ProcessAsync(CancellationToken token)
        {
            // The slot ids from the switcher config are passed as strings. Each side's actions run
            // only as its condition allows, and both sides run at the same time.
            await Task.WhenAll(
                    _multipleSlotActionExecutionController.ExecuteByConditionAsync(
                        _slotSwitcherConfig.DoubleReSpinsSlotLeftId.ToString(),
                        _isNotFilledWithFirstFilledSpinLeftSlot, token),
                    _multipleSlotActionExecutionController.ExecuteByConditionAsync(
                        _slotSwitcherConfig.DoubleReSpinsSlotRightId.ToString(),
                        _IsNotFilledWithFirstFilledSpinRightSlot, token))
                .WithCancellation(token);
            _counterAggregationController.UpdateCounter();
            // Not awaited; the Update message carries the current response's WinAmount.
            _eventAggregator.SendMessageAsync(new Update(_responseProvider.Current.WinAmount));

            // Sticking icons is the last step, so it sees the state after both sides' actions have
            // finished.
            await _stickyIconsController.StickAndSetUpIconsAsync(token).WithCancellation(token);
        }
    }
}
