/*
 * Computes the coin value shown on a re-spin cash icon from the start-game paytable and the
 * current feature value.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot348.ReSpins.StickyIcons
{
    public class Slot348CashIconValueProvider
    {
        private readonly GameFeatureManager                                 _betManager;
        private Lazy<IReadOnlyDictionary<int, PayTableItem>>                _payTable;

        public Slot348CashIconValueProvider(IStartGameResponseProvider startGameResponseProvider, GameFeatureManager betManager)
        {
            _betManager = betManager;
            // The paytable is read lazily on the first price lookup, so the start-game response
            // must be available by then, not at construction.
            _payTable = new Lazy<IReadOnlyDictionary<int, PayTableItem>>(() => startGameResponseProvider.Response.Paytable);
        }

        public long GetIconPrice(int iconId)
        {
            // Searches the paytable values by their Id field, not by dictionary key.
            var iconSetup = _payTable.Value.Values.ToList().FirstOrDefault(x => x.Id == iconId);
            // Multiplies the first prize of the matching item by FeatureValue, so a first prize of
            // 5 with FeatureValue 100 gives 500. An id with no matching item yields 0.
            return (iconSetup?.Prizes.FirstOrDefault() ?? 0) * _betManager.FeatureValue;
        }
    }
}
