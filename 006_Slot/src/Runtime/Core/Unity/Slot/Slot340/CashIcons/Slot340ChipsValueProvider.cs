/*
 * Computes a chip's value as the first prize of its paytable entry, scaled by the bet manager's
 * feature value, or by its total feature value for jackpot chips.
 */
using System.Linq;
using TelmeRia.Shared.Managers;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;

namespace TelmeRia.Slot.Slot.Slot340.CashIcons
{
    internal class Slot340ChipsValueProvider : ISlot340ChipsValueProvider
    {
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IBetManagerProvider _betManagerProvider;

        private System.Collections.Generic.IReadOnlyDictionary<int, Core.ReelNetAPI.PayTableItem> PayTable =>
            _startGameResponseProvider.Response.Paytable;

        public Slot340ChipsValueProvider(
            IStartGameResponseProvider startGameResponseProvider,
            IBetManagerProvider betManager)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _betManagerProvider = betManager;
        }
        
        public long GetChipValue(int iconId, bool isJackpot = false)
        {
            // The icon must have a paytable entry with at least one prize: a missing key leaves
            // Value null, and an empty Prizes makes First throw. Example: prize 5 with
            // FeatureValue 20 gives 100.
            var chipValue = PayTable.FirstOrDefault(x => x.Key == iconId).Value.Prizes.First();

            if (!isJackpot)
            {
                return chipValue * _betManagerProvider.BetManager.FeatureValue;
            }

            return chipValue * _betManagerProvider.BetManager.TotalFeatureValue;
        }
    }
}
