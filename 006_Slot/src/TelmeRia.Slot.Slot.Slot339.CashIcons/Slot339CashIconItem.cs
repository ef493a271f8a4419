/*
 * Prices a cash icon for Slot339: the payout is the icon's Price multiplied by either the stake
 * passed in or an average bet read from the current spin response. Which one is used depends on
 * the progress-panel state and the spin mode.
 */
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Slot.Slot.Slot339.Progress.Panel.Data;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Slot.Slot339.CashIcons
{
    public class Slot339CashIconItem : CashIconItem
    {
        private readonly ISlot339ProgressPanelDataProvider _dataProvider;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        public Slot339CashIconItem(
            int iconId, 
            IList<AbstractTextRendererNode> texts, 
            double price, 
            string prefix,
            ISlot339ProgressPanelDataProvider dataProvider,
            IResponseProvider<SpinResponse> responseProvider) 
            : base(iconId, texts, price, prefix)
        {
            _dataProvider = dataProvider;
            _responseProvider = responseProvider;
        }
        
        protected override double GetTotalPrice(double bet)
        {
            var currentProgress = _dataProvider.GetData().CurrentProgress;
            var averageBetItem = _responseProvider.Current.GetFeatureValues<AverageBetItem>("AVERAGE_BET");
            // Average bet is used when progress is at least 19 in a non-REGULAR respin mode with
            // no free spins, or whenever progress is exactly 20. For example, AverageBet 2.5 and
            // Price 10 give 25, while bet 1 would give 10.
            if ((currentProgress >= 19 
                 && _responseProvider.Current.ReSpinModeId != (int)ReSpinModeId.REGULAR 
                 && _responseProvider.Current.FreeSpins.Count == 0)
                || currentProgress == 20)
            {
                return averageBetItem[0].AverageBet * Price;
            }
            
            return bet * Price;
        }
    }
}
