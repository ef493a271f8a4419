/*
 * Feature bet manager that treats the bet as a switch. Enabled means the bet id is above zero, and
 * setting it stores 1 for true and 0 for false. The starting id is the index of the first active
 * bet value, or 0 if none is active.
 */
using System.Linq;
using TelmeRia.Shared.Slot;
using Slots.Common;
using TelmeRia.Slot.Components.FeatureBet;

namespace TelmeRia.Slot.Slot.Slot256.FeatureBet
{
    internal class Slot256BetManager : FeatureBetFeatureManager
    {
        /// <summary>
        /// Indexes FeatureBetValues by the raw id, so the id must stay within the list.
        /// </summary>
        protected override Slots.Common.API.Model.Machine.Features.FeatureBetMultiplierItem CurrentFeatureBet => FeatureBetValues[_featureBetId];

        public bool IsFeatureBetEnabled
        {
            get => FeatureBetId > 0;
            set => FeatureBetId = value ? 1 : 0;
        }

        public Slot256BetManager(ICurrentSlotIdStorage slotIdStorage, IGameSession gameSession, IEventAggregator eventAggregator)
            : base(slotIdStorage, gameSession, eventAggregator)
        {
        }

        protected override void InitializeCurrentFeatureBet()
        {
            var active = FeatureBetValues.FirstOrDefault(i => i.Active);

            // Example: for values [inactive, active] the id becomes 1, so the bet starts enabled.
            _featureBetId = active == null ? 0 : FeatureBetValues.IndexOf(active);
        }
    }
}
