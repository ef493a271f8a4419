/*
 * Writes the social jackpot value on each ticker update for as long as the component is
 * subscribed. The max bet logic provider picks the amount for the current bet's pool from the
 * ticker's pool info. If it supplies no amount, the value is left unchanged.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule
{
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic;
    using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic.Value;
    using TelmeRia.Slot.Components;
    using Slots.Common.Machines.SocialJackpot.PoolInfo;
    using Slots.Common.Machines.SocialJackpot.Ticker;

    /// <summary>
    /// While the slot runs, each tick of the social jackpot's ticker sets the amount of the pool that the current bet
    /// plays for as the jackpot's value.
    /// </summary>
    public class SocialJackpotTickingLifetimeComponent : SlotComponent
    {
        private readonly ISocialJackpotMaxBetLogicProvider _maxBetLogicProvider;
        private readonly ISocialJackpotValueController _valueController;
        private readonly ISocialJackpotTicker _ticker;

        public SocialJackpotTickingLifetimeComponent(ISocialJackpotMaxBetLogicProvider maxBetLogicProvider, ISocialJackpotValueController valueController,
            ISocialJackpotTicker ticker)
        {
            _maxBetLogicProvider = maxBetLogicProvider;
            _valueController = valueController;
            _ticker = ticker;
        }

        public override void Subscribe()
        {
            base.Subscribe();
            _ticker.TickerUpdate += OnTickerUpdate;
        }

        public override void Unsubscribe()
        {
            _ticker.TickerUpdate -= OnTickerUpdate;
            base.Unsubscribe();
        }

        private void OnTickerUpdate(ISocialJackpotPrizePoolInfo poolInfo)
        {
            // -1 is a sentinel. If UpdateAmount leaves the amount negative, no amount was found
            // for the pool and the update is skipped.
            var amount = -1d;
            _maxBetLogicProvider.UpdateAmount(poolInfo, ref amount);
            if (amount < 0)
            {
                return;
            }

            // The cast drops the fraction, so an amount of 1234.9 is shown as 1234.
            _valueController.SetValue((long)amount);
        }
    }
}
