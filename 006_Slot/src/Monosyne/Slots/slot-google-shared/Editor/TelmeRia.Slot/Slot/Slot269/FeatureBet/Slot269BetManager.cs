/*
 * Chooses the current feature bet from the server-provided values. It takes the active entry if
 * there is one, otherwise the entry with the highest bet value, which also serves as the default.
 * IsDefaultFeatureBet compares the current id with that default.
 */
using System;
using System.Linq;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Components.FeatureBet;
using Slots.Common;
using Slots.Common.API.Model.Machine.Features;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot269.FeatureBet
{
    class Slot269BetManager : FeatureBetFeatureManager
    {
        private int _defaultBetId;

        public Slot269BetManager(ICurrentSlotIdStorage slotIdStorage, IGameSession gameSession, IEventAggregator eventAggregator)
            : base(slotIdStorage, gameSession, eventAggregator)
        {
        }

        protected override void InitializeCurrentFeatureBet()
        {
            // A null or empty list would make OrderBy or Last throw below, so it is rejected here
            // with a clear message.
            if (FeatureBetValues.IsNullOrEmpty())
            {
                throw new InvalidOperationException("The server didn't provide features configuration!");
            }
            // An active entry whose BetId is 0 is treated like no active entry. For example, with
            // {id 1, value 10} and {id 2, value 20} and none active, the current id becomes 2.
            _featureBetId = (FeatureBetValues.FirstOrDefault(x => x.Active))?.BetId ?? 0;
            _defaultBetId = FeatureBetValues.OrderBy(x => x.BetValue).Last().BetId;
            if (_featureBetId == 0)
            {
                _featureBetId = _defaultBetId;
            }
        }

        public bool IsDefaultFeatureBet => _featureBetId == _defaultBetId;

        /// <summary>
        /// Single throws if no entry, or more than one entry, has the current id.
        /// </summary>
        protected override FeatureBetMultiplierItem CurrentFeatureBet => FeatureBetValues.Single(i => i.BetId == _featureBetId);
    }
}
