/*
 * Picks the feature bet by matching a stored id against the highest reel number of each configured
 * item, and initializes that id from the first active item.
 */
using System.Linq;
using TelmeRia.Shared.Slot;
using TelmeRia.Slot.Components.FeatureBet;
using Slots.Common;
using Slots.Common.API.Model.Machine.Features;

namespace TelmeRia.Slot.Slot.Slot221.FeatureBet
{
  internal class Slot221BetManager : FeatureBetFeatureManager
  {
    public Slot221BetManager(ICurrentSlotIdStorage slotIdStorage, IGameSession gameSession, IEventAggregator eventAggregator)
      : base(slotIdStorage, gameSession, eventAggregator)
    {
    }

		protected override FeatureBetMultiplierItem CurrentFeatureBet => FeatureBetValues.First(i => i.Reels.Max() == _featureBetId);

		protected override void InitializeCurrentFeatureBet()
    {
      // With no active item the id stays 0; an active item with reels 1, 3, 5 gives id 5.
      _featureBetId = FeatureBetValues.FirstOrDefault(x => x.Active)?.Reels.Max() ?? 0;
    }
  }
}
