/*
 * Exposes the current pool index, bet and amount, looks up the bet of any pool by index, and
 * adjusts an amount against pool info.
 */
namespace TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.Logic
{
    using Slots.Common.Machines.SocialJackpot.PoolInfo;

    public interface ISocialJackpotMaxBetLogicProvider
    {
        int CurrentPoolIndex { get; }

        double CurrentPoolBet { get; }

        double CurrentPoolAmount { get; }

        double GetPoolBet(int poolIndex);

        /// <summary>
        /// The amount is passed by ref, so the implementer can overwrite the caller's variable in
        /// place using the pool info.
        /// </summary>
        void UpdateAmount(ISocialJackpotPrizePoolInfo poolInfo, ref double amount);
    }
}
