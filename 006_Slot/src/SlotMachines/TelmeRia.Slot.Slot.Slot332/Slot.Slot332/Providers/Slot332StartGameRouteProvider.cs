/*
 * Converts the server's start-game DTO into Slot332StartGameModel. It copies the route, bets,
 * dynamic max bet, balance, free spin counts, free spin mode, wild count, accumulated win and
 * typed bet. View reels and progressions go through injected sub-providers, and absent optional
 * parts get defaults. ConvertObject creates a new model and delegates to Map, which can also fill
 * an existing one.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot332.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Shared.Maas.Model;
namespace TelmeRia.Slot.Slot.Slot332.Providers
{
    public class Slot332StartGameRouteProvider : IProvider <Slot332MaasStartGameResponse, Slot332StartGameModel>
    {
        private readonly ProgressByBetProvider _progressByBetProvider;
        private readonly ProgressStateProvider _progressStateProvider;
        private readonly ViewReelsProvider _viewReelsProvider;
        public Slot332StartGameRouteProvider(
            ProgressByBetProvider progressByBetProvider,
            ProgressStateProvider progressStateProvider,
            ViewReelsProvider viewReelsProvider)
        {
            _progressByBetProvider = progressByBetProvider;
            _progressStateProvider = progressStateProvider;
            _viewReelsProvider = viewReelsProvider;
        }
        public Slot332StartGameModel ConvertObject(Slot332MaasStartGameResponse obj)
        {
            var result = new Slot332StartGameModel();
            Map(obj, result);
            return result;
        }
        public void Map(Slot332MaasStartGameResponse source, Slot332StartGameModel target)
        {
            target.NextRoute = source.Route.Next;
            // Bet keys are strings parsed to long, so a non-numeric key makes long.Parse throw;
            // the resulting order is what the response provider uses to number the bet features.
            target.Bets = source.Bets.Bets.Select(i => long.Parse(i.Key)).ToList();
            // Set only when HigherMaxBet is true; null otherwise, which makes the response
            // provider leave out the dynamic max bet feature.
            target.DynamicMaxBet = source.Bets.HigherMaxBet ? new DynamicMaxBetModel() {OriginalMaxBet = source.Bets.OriginalMaxBet} : null;
            target.LastBet = source.Bets.LastBet;
            
            target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            target.ViewReels = _viewReelsProvider.ConvertObject(source.GameField);
            target.CurrentFreeSpinAmount = source.FreeSpins.CurrentFreeSpinAmount;
            target.TotalFreeSpinAmount = source.FreeSpins.TotalFreeSpinAmount;
            // Null progressions are replaced with empty DTOs before conversion, while the initial
            // state on the next lines is passed on as it is, with no such default.
            target.ProgressByBetModel = _progressByBetProvider.ConvertObject(source.ProgressionsByBet ?? new Shared.Maas.Api.Dto.Progression.ProgressionByBet());
            target.ProgressState = _progressStateProvider.ConvertObject(source.Progressions ?? new Shared.Maas.Api.Dto.Progression.ProgressStateDto());
            target.ProgressInitialState = _progressStateProvider.ConvertObject(source.ProgressionsInitialState);
            // Absent parts fall back to defaults: mode id -1, wild count 0 and accumulated win 0.
            target.FreeSpinModeId = source.FreeSpinMode?.Id ?? -1;
            target.TotalWildCount = source.TotalWildCount?.Count ?? 0;
            target.AccumulatedWin = source.AccumulatedWin?.Value ?? 0;


            // When Bet is null, TypedBet is left as it was, so a reused target keeps its earlier
            // value.
            if (source.Bet!=null)
            {
                target.TypedBet = source.Bet;
            }
        }
    }
}
