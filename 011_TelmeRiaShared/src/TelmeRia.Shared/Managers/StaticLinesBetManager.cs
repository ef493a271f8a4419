using TelmeRia.Core.ReelNetAPI;
using Slots.Common;
using TelmeRia.Shared.Slot;

namespace TelmeRia.Shared.Managers
{
    /// <summary>
    /// The bet manager of a slot whose lines do not change: the bets are the slot's bet steps, and the slot always plays
    /// all its lines (setting the lines count sets the most lines; they cannot be decreased).
    /// </summary>
    public class StaticLinesBetManager : GameFeatureManager
    {
        public StaticLinesBetManager(ICurrentSlotIdStorage slotIdStorage, IGameSession gameSession, IEventAggregator eventAggregator)
            : base(slotIdStorage, gameSession, eventAggregator, 1)
        {
        }

        public override int LinesCount
        {
            get => base.LinesCount;
            set => base.LinesCount = MaxLinesCount;
        }

        public override bool CanDecreaseLines => false;

        protected override void AddGameFeatures(GameFeatureModel feature)
        {
            if (feature.Type == GameFeatureType.BetStep)
            {
                AvailableBets.Add(feature);
            }
        }
    }
}
