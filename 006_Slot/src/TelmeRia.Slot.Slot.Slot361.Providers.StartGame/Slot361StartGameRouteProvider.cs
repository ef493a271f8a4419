/*
 * Converts the start-game response from the game service into Slot361MaasStartGameModel. Bets are
 * flattened into parsed values. The reels, the pay table and the social jackpot bonus are
 * delegated to injected converters, and the pay table uses the Slot336 provider. The other fields
 * pass through for Slot361StartGameResponseProvider to turn into the client response.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;
using TelmeRia.Slot.Slot.Slot336.Providers.PayTable;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot361.Model;

namespace TelmeRia.Slot.Slot.Slot361.Providers.StartGame
{
    public class Slot361StartGameRouteProvider : IProvider<Slot361MaasStartGameResponse, Slot361MaasStartGameModel>
    {
        private readonly ViewReelsProvider _viewReelsProvider;
        private readonly ISlot336MaasPayTableProvider _payTableProvider;
        private readonly ISocialJackpotBonusConvertor _socialJackpotBonusProvider;

        public Slot361StartGameRouteProvider(
            ViewReelsProvider viewReelsProvider,
            ISlot336MaasPayTableProvider payTableProvider,
            ISocialJackpotBonusConvertor socialJackpotBonusProvider
            )
        {
            _viewReelsProvider = viewReelsProvider;
            _payTableProvider = payTableProvider;
            _socialJackpotBonusProvider = socialJackpotBonusProvider;
        }

        public Slot361MaasStartGameModel ConvertObject(Slot361MaasStartGameResponse obj)
        {
            var startGameMaasModel = new Slot361MaasStartGameModel();
            Map(obj, startGameMaasModel);
            return startGameMaasModel;
        }

        public void Map(Slot361MaasStartGameResponse source, Slot361MaasStartGameModel target)
        {
            target.NextRoute = source.Route.Next;
            // Bet amounts are taken from the keys, in the order they are enumerated. long.Parse
            // throws on any key that is not an integer.
            target.Bets = source.Bets.Bets.Select(i => long.Parse(i.Key)).ToList();
            
            if (source.Bet != null)
            {
                // With no Bet block, TypedBet keeps the model's initial value, and the response
                // provider then skips the typed bet.
                target.TypedBet = source.Bet;
            }
            if(source.UserStatus != null)
            {
                target.BalanceInCoins = source.UserStatus.BalanceInCoins;
            }
            
            // A null DynamicMaxBet is what stops the response provider from adding its
            // DYNAMIC_MAX_BETS feature.
            target.DynamicMaxBet = source.Bets.HigherMaxBet
                ? new DynamicMaxBetModel { OriginalMaxBet = source.Bets.OriginalMaxBet }
                : null;
            target.LastBet = source.Bets.LastBet;
            
            target.CommunalJackpotsBonusModel = _socialJackpotBonusProvider.ConvertObject(source.SocialJackpotBonus);
            // Unlike the spin routes, these start-game reels are not transposed.
            target.ViewReels = _viewReelsProvider.ConvertObject(source.GameField);
            // The pay table is built from the scatter icons by the Slot336 pay-table provider.
            target.PayTable = _payTableProvider.GetPayTableItems(source.ScatIcons);
            
            
            target.FreeSpins = source.FreeSpins;
            target.TotalFreeSpinAmount = source.FreeSpins.TotalFreeSpinAmount;
            // A missing AccumulatedWin block becomes 0.
            target.AccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            target.Progression = source.Progressions;
            target.Jackpots = source.Jackpots;
        }
    }
}
