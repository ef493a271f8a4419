/*
 * Turns prize values into displayed amounts. It reads a price either from the start-game paytable
 * by icon id or, during recovery, from the spin response's dynamic icons. It then scales that
 * price by a bet value that depends on respin progress.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Slot.Slot339.Progress.Panel.Data;
using TelmeRia.Slot.Slot.Slot339.ReSpins.UI;
using Monosyne;
using Monosyne.Ext;
using Slots.Common.API.Model.Machine;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot339.ReSpins.StickyIcons.Helpers
{
    public class Slot339DenominationHelper
    {
        private System.Lazy<IReadOnlyDictionary<int, PayTableItem>> _payTable; 
        private readonly GameFeatureManager _betManager;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlot339ProgressPanelDataProvider _dataProvider;

        public Slot339DenominationHelper(
            IResponseProvider<SpinResponse> responseProvider,
            IStartGameResponseProvider startGameResponseProvider,
            GameFeatureManager betManager,
            ISlot339ProgressPanelDataProvider dataProvider
        )
        {
            _responseProvider = responseProvider;
            _betManager = betManager;
            _dataProvider = dataProvider;
            // Lazy defers reading the start-game paytable until the first price lookup, so that
            // response only has to exist by then.
            _payTable = new System.Lazy<IReadOnlyDictionary<int, PayTableItem>>(() => startGameResponseProvider.Response.Paytable);
        }

        public long GetIconValue(long price)
        {
            // A zero price returns 0 at once, without reading progress or the spin response.
            if (price == 0)
            {
                return 0;
            }

            var progress = _dataProvider.GetData().CurrentProgress;
            var averageBetItems = _responseProvider.Current.GetFeatureValues<AverageBetItem>("AVERAGE_BET");
            // && binds tighter than ||, so this reads as (progress at least 19 and a nonzero
            // respin mode and no free spins) or progress exactly 20. For example, progress 19 with
            // ReSpinModeId 2 and no free spins takes the average-bet branch, while progress 19
            // with free spins uses the bet feature value.
            if (progress >= 19 &&
                _responseProvider.Current.ReSpinModeId != 0 && _responseProvider.Current.FreeSpins.Count == 0 ||
                progress == 20)
            {
                // The cast applies to AverageBet before it is multiplied by price, and only the
                // first AVERAGE_BET item is used.
                return (long)averageBetItems[0].AverageBet * price;
            }
            return price * _betManager.FeatureValue;
        }

        public long GetIconPrice(Slot339StickyIconUIControl icon)
        {
            // Takes the first paytable item whose Id matches; a missing item or empty Prizes gives
            // 0.
            var paytable = _payTable.Value.Values.ToList().FirstOrDefault(x => x.Id == icon.IconId);
            return paytable?.Prizes.FirstOrDefault() ?? 0;
        }

        public long GetRecoveryIconPrice(Point position, Slot339StickyIconUIControl icon)
        {
            var paytable = _payTable.Value.Values.ToList().FirstOrDefault(x => x.Id == icon.IconId);
            var value = paytable?.Prizes.FirstOrDefault() ?? 0;
            var dynamicIcons = _responseProvider.Current.GetDynamicIcons();

            //Get global position
            var globalPosition = position.Y * 5 + position.X;
            var dynamicIcon = dynamicIcons.FirstOrDefault(x => x.position == globalPosition);
            if (dynamicIcon != null)
            {
                // A dynamic icon value sent in the current response overrides the paytable prize.
                value = dynamicIcon.value;
            }

            return value;
        }
    }
}
