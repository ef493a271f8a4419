/*
 * Listens for the bonus-ended event and records the bonus win. When the response has free spins,
 * it shows that win added to the free-spins amount in the footer. Once free spins end, it adds the
 * win to the response's free-spins amount. Run resets the recorded amount to zero, so
 * BonusWinAmount holds only the latest bonus win until the next run.
 */
using TelmeRia.Core;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.Footer;
using Monosyne.Ext;
using Slots.Common;

namespace TelmeRia.Slot.Slot.Slot313.ExtraBonus
{
    public class Slot313BonusEndedComponent : ListenerSlotComponent, IListener<SlotEvents.BonusEnded>, IRunnerComponent
    {
        private readonly IFooterWithTotalWin _footer;
        private readonly ICondition _isFreeSpinsEnd;
        private readonly IResponseProvider<SpinResponse> _spinResponseProvider;

        public double BonusWinAmount { get; private set; }

        public Slot313BonusEndedComponent(IConditionProvider conditionProvider,
            IResponseProvider<SpinResponse> spinResponseProvider, IFooterWithTotalWin footer)
        {
            _spinResponseProvider = spinResponseProvider;
            _footer = footer;
            _isFreeSpinsEnd = conditionProvider.GetCondition<ICondition>("IsFreeSpinsEnd");
        }

        public void Handle(SlotEvents.BonusEnded message)
        {
            SpinResponse response = _spinResponseProvider.Current;
            BonusWinAmount = message.WinAmount;

            if (response.TotalFreeSpins > 0)
            {
                _footer.TotalWinText.TextRenderer.Text = (response.FreeSpinsAmount + BonusWinAmount).ToCommaSeparatedString();
            }

            // Only this branch changes the response object itself; the footer update above is
            // display only and leaves FreeSpinsAmount unchanged.
            if (_isFreeSpinsEnd.IsSatisfied())
            {
                response.FreeSpinsAmount += BonusWinAmount;
            }
        }

        public void Run(Awaiter<bool> awaiter)
        {
            BonusWinAmount = 0;
        }
    }
}
