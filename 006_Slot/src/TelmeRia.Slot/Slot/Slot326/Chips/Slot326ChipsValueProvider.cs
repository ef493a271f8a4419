/*
 * Computes a chip's value from the start-game paytable and the current bet manager's feature
 * values.
 */
namespace TelmeRia.Slot.Slot.Slot326.Chips
{
    using System.Linq;
    using TelmeRia.Core.ReelNetAPI;
    using Shared.Managers;
    using Shared.Slot.EnvironmentComponents.Decorators;
    internal class Slot326ChipsValueProvider : ISlot326ChipsValueProvider
    {
        private readonly IStartGameResponseProvider _startGameResponseProvider;
        private readonly IBetManagerProvider _betManagerProvider;
        
        private System.Collections.Generic.IReadOnlyDictionary<int, PayTableItem> PayTable => _startGameResponseProvider.Response.Paytable;
        
        public Slot326ChipsValueProvider(IStartGameResponseProvider startGameResponseProvider, IBetManagerProvider betManager)
        {
            _startGameResponseProvider = startGameResponseProvider;
            _betManagerProvider = betManager;
        }
        
        public long GetChipValue(int iconId, bool isJackpot = false)
        {
            // Takes the first prize of the paytable entry for this icon id. First throws if that
            // entry's Prizes is empty.
            var value = PayTable.FirstOrDefault(x => x.Key == iconId).Value.Prizes.First();
            // Jackpot chips are scaled by TotalFeatureValue and other chips by FeatureValue. For
            // example, a prize of 5 with FeatureValue 20 gives 100.
            return isJackpot ? _betManagerProvider.BetManager.TotalFeatureValue * value : _betManagerProvider.BetManager.FeatureValue * value;
        }
    }
}
