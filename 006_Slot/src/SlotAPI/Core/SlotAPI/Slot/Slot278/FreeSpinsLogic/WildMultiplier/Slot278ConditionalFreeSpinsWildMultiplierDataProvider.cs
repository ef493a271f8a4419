/*
 * Picks the multiplier source on each call. The IsSuperFreeSpins condition is checked on every
 * GetMultiplier, so switching between regular and super free spins needs no rebinding.
 */
using TelmeRia.Core.Conditions;

namespace TelmeRia.Slot.Slot.Slot278.FreeSpinsLogic.WildMultiplier
{
    public class Slot278ConditionalFreeSpinsWildMultiplierDataProvider : ISlot278WildMultiplierDataProvider
    {
        private readonly ISlot278WildMultiplierDataProvider _regularFreeSpinsDataProvider;
        private readonly ISlot278WildMultiplierDataProvider _superFreeSpinsDataProvider;
        private readonly ICondition _isSuperFreeSpins;

        public Slot278ConditionalFreeSpinsWildMultiplierDataProvider(ISlot278WildMultiplierDataProvider regularFreeSpinsDataProvider, ISlot278WildMultiplierDataProvider superFreeSpinsDataProvider, IConditionProvider conditionProvider)
        {
            _regularFreeSpinsDataProvider = regularFreeSpinsDataProvider;
            _superFreeSpinsDataProvider = superFreeSpinsDataProvider;
            // The condition is looked up by name only once, here. Only its evaluation is left to
            // each call.
            _isSuperFreeSpins = conditionProvider.GetCondition<ICondition>("IsSuperFreeSpins");
        }

        /// <summary>
        /// The reel id is passed unchanged to whichever provider is chosen.
        /// </summary>
        public int GetMultiplier(int reelId)
        {
            if (!_isSuperFreeSpins.IsSatisfied())
            {
                return _regularFreeSpinsDataProvider.GetMultiplier(reelId);
            }

            return _superFreeSpinsDataProvider.GetMultiplier(reelId);
        }
    }
}
