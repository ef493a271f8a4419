/*
 * Sets a jackpot's multiplier once, from the top prize of its paytable line, and afterwards only
 * rescales it to the current bet read from the bet manager. Spins never reach it, because the
 * update check is always false.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.DataProviders
{
    using System.Linq;
    using TelmeRia.Core.ReelNetAPI;
    using TelmeRia.Shared.Managers;
    using TelmeRia.Shared.Slot.Components.Jackpot.PanelBased;
    using Slots.Common;
    using BetEvents = TelmeRia.Slot.Events.BetEvents;

    /// <summary>A jackpot paid by the paytable: its win is the top prize of the jackpot icon's paytable line times the bet.
    /// It follows the bet, not the spins.</summary>
    public class PaytableJackpotDataProvider : JackpotItemDataProviderBase
    {
        private readonly PayTableItem _payTableItem;

        protected readonly GameFeatureManager BetManager;

        public PaytableJackpotDataProvider(IJackpotItem jackpotItem, IEventAggregator eventAggregator, PayTableItem payTableItem,
            GameFeatureManager betManager)
            : base(jackpotItem, eventAggregator)
        {
            _payTableItem = payTableItem;
            BetManager = betManager;
        }

        public override void Initialize()
        {
            // The largest prize becomes the multiplier and the prize pool is 0. An empty prize
            // list gives 0, because Max would throw on it. For example, prizes 5, 20 and 50 give a
            // multiplier of 50.
            JackpotItem.Recalculate(_payTableItem.Prizes.Count > 0 ? _payTableItem.Prizes.Max() : 0, 0, GetBet());
        }

        protected virtual double GetBet()
        {
            return BetManager.FeatureValue;
        }

        protected override bool CanUpdate()
        {
            return false;
        }

        protected override void UpdateItem()
        {
            JackpotItem.Recalculate(GetBet());
        }

        /// <summary>
        /// The event's own total bet is ignored and the bet is read again through GetBet, so a
        /// subclass's bet override holds here too.
        /// </summary>
        public override void Handle(BetEvents.BetChanged message)
        {
            JackpotItem.Recalculate(GetBet());
        }
    }
}
