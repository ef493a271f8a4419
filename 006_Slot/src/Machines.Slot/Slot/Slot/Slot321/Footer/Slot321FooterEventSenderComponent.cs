/*
 * Holds back the standard footer win message on the last free spin, or when any reel is full of
 * sticky icons, leaving the footer update to other code in those cases. Otherwise the base sender
 * runs as usual.
 */
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.SlotEventSenders;
using TelmeRia.Slot.Slot.Slot321.FeatureBet;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot321.Footer
{
    internal class Slot321FooterEventSenderComponent : FooterEventSenderComponent
    {
        private readonly Slot321ProgressiveByBetUtils _progressiveByBetUtils;
        private readonly ICondition _isLastFreeSpins;

        public Slot321FooterEventSenderComponent(Slot321ProgressiveByBetUtils progressiveByBetUtils,
            IConditionProvider conditionProvider)
        {
            _progressiveByBetUtils = progressiveByBetUtils;
            // The condition is fetched once by name at construction and evaluated at each win
            // message.
            _isLastFreeSpins = conditionProvider.GetCondition<ICondition>("IsLastFreeSpins");
        }

        protected override void SendWinMessage(SpinResponse current, SpinResponse previous)
        {
            if(ShouldManuallyUpdateFooter()) return;
            base.SendWinMessage(current, previous);
        }

        private bool ShouldManuallyUpdateFooter()
        {
            // Either condition alone suppresses the message.
            return _isLastFreeSpins.IsSatisfied() ||  _progressiveByBetUtils.GetReelsFullWithSticky().Any();
        }
    }
}
