using TelmeRia.Shared.Slot;
using Slots.Common;

namespace TelmeRia.Shared.Managers
{
    /// <summary>
    /// The bet of a slot that is played as a multiplier: all lines are played, and the bet step the player picks is
    /// the bet multiplier sent with each spin (its id and value).
    /// </summary>
    public class MultiplierManager : StaticLinesBetManager
    {
        public MultiplierManager(ICurrentSlotIdStorage slotIdStorage, IGameSession gameSession, IEventAggregator eventAggregator)
            : base(slotIdStorage, gameSession, eventAggregator)
        {
        }

        public override int BetMultiplierId => BetId;
    }
}
