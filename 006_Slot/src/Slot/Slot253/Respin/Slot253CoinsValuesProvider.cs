/*
 * Gives each coin icon a cash value: the first prize of its paytable entry in the start-game
 * response, multiplied by the current feature bet value. Initialize builds the per-icon table
 * first and only then caches the bet manager, so GetValue must not be called before Initialize has
 * run.
 */
using System.Collections.Generic;
using System.Linq;

using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.Components.CashIcons;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Slot.Components;

namespace TelmeRia.Slot.Slot.Slot253.Respin
{
    class Slot253CoinsValuesProvider : SlotComponent, ICoinsValuesProvider
    {
        private readonly IList<int> _coinsIconIds;
        private readonly IBetManagerProvider _betProvider;
        private readonly IStartGameResponseProvider _responseProvider;
        private readonly IDictionary<int, double> _coinValues = new Dictionary<int, double>();
        private GameFeatureManager _betManager;

        public Slot253CoinsValuesProvider(
            IBetManagerProvider betProvider,
            IStartGameResponseProvider responseProvider,
            ICashIconConfig cashConfig)
        {
            this._betProvider = betProvider;
            this._responseProvider = responseProvider;
            this._coinsIconIds = cashConfig.CashIconIds;
        }

        public override void Initialize()
        {
            base.Initialize();
            this.InitCoinValues();
            this._betManager = this._betProvider.BetManager;
        }

        private void InitCoinValues()
        {
            var paytable = this._responseProvider.Response.Paytable;

            foreach (var iconId in this._coinsIconIds)
            {
                // An icon missing from the paytable, or one whose prize list is empty, stays at 0
                // instead of being skipped, so GetValue returns 0 for it.
                double value = 0;
                if (paytable.TryGetValue(iconId, out var payTableItem))
                {
                    value = payTableItem.Prizes.FirstOrDefault();
                }

                // Dictionary.Add throws on a duplicate key, so the configured cash icon ids must
                // be unique and this method must run only once.
                this._coinValues.Add(iconId, value);
            }
        }

        public double GetValue(int iconId)
        {
            // An id outside the table falls back to a factor of 1, which makes it worth exactly
            // the feature value. For an id in the table, a first prize of 5 with a feature value
            // of 2 gives 10.
            return (this._coinValues.ContainsKey(iconId) ? this._coinValues[iconId] : 1) * this._betManager.FeatureValue;
        }
    }
}
