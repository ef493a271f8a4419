/*
 * Computes an icon's bet-scaled value from the start-game paytable: the first prize of the
 * paytable item whose Id matches, multiplied by the bet manager's current feature value.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Slot.Slot.Slot348.Progress.FramedFakeReels
{
    public class Slot348ScatterIconsValueProvider
    {
        private Lazy<IReadOnlyDictionary<int, PayTableItem>> _payTable;
        private readonly GameFeatureManager _betManager;

        public Slot348ScatterIconsValueProvider(
            GameFeatureManager betManager,
            IStartGameResponseProvider startGameResponseProvider)
        {
            _betManager = betManager;
            // Lazy defers reading the start-game response until the first GetIconValue call, so
            // construction does not touch it.
            _payTable = new Lazy<IReadOnlyDictionary<int, PayTableItem>>(() => startGameResponseProvider.Response.Paytable);
        }

        public long GetIconValue(int iconId)
        {
            var scatterIcon = _payTable.Value.Values.ToList().FirstOrDefault(x => x.Id == iconId);
            // An unknown icon id or an item without prizes yields 0, so the result is 0; e.g.
            // first prize 5 with feature value 20 returns 100.
            var orrIconValue = scatterIcon?.Prizes.FirstOrDefault() ?? 0;
            return orrIconValue * _betManager.FeatureValue;
        }
    }
}
