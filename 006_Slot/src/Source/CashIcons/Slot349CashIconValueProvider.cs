/*
 * Prices cash icons from the start-game paytable and the bet feature value. The paytable is read
 * lazily on the first call, so the start-game response must exist by then.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Slot.Slot.Slot349.CashIcons
{
    public class Slot349CashIconValueProvider
    {
        private Lazy<IReadOnlyDictionary<int, PayTableItem>> _payTable;
        private readonly GameFeatureManager _betManager;

        public Slot349CashIconValueProvider(IStartGameResponseProvider startGameResponseProvider, GameFeatureManager betManager)
        {
            _betManager = betManager;
            _payTable = new Lazy<IReadOnlyDictionary<int, PayTableItem>>(() => startGameResponseProvider.Response.Paytable);
        }

        public long GetIconPrice(int iconId)
        {
            var payTableItem = _payTable.Value.Values.ToList().FirstOrDefault(x => x.Id == iconId);
            // Takes the first prize of the first item with that id, or 0 when no item matches; for
            // example, prize 4 at FeatureValue 500 gives 4 * 500 / 100 = 20.
            return (payTableItem?.Prizes.FirstOrDefault() ?? 0) * _betManager.FeatureValue / 100L;
        }
    }
}
