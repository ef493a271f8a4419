using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot;
using Slots.Common;

namespace TelmeRia.Shared.Managers
{
    /// <summary>The bet of a slot whose lines do not change: every line is played, the player changes only the bet per line.</summary>
    public class StaticLinesBetManager : BetManager
    {
        public StaticLinesBetManager(ICurrentSlotIdStorage slotIdStorage, IGameSession gameSession, IEventAggregator eventAggregator)
            : base(slotIdStorage, gameSession, eventAggregator)
        {
        }

        public override int MinLinesCount => MaxLinesCount;

        protected override void SetFeatureDataFromStartGameResponse(StartGameResponse startConfig)
        {
            base.SetFeatureDataFromStartGameResponse(startConfig);
            LinesCount = MaxLinesCount;
        }
    }
}
