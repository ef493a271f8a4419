/*
 * Maps the start-game server response onto a Slot408 start model: bet list, max-bet data, balance,
 * reels, free-spin state, milestones, jackpots and the communal jackpot bonus. Milestones go
 * through the milestone converter, which keeps what it converts. This call therefore records the
 * baseline that later spin conversions on the same converter instance compare against.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;
using TelmeRia.Slot.Slot.Slot408.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot408.Model;
using TelmeRia.Slot.Slot.Slot408.Providers.Progression;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot408.Providers.StartGame
{
    public class Slot408StartGameRouteProvider : IProvider<Slot408MaasStartGameResponse, Slot408MaasStartGameModel>
    {
        private readonly ViewReelsProvider _viewReelsProvider;
        private readonly ISlot408MilestoneConverter _milestoneConverter;
        private readonly SocialJackpotBonusProvider _socialJackpotBonusProvider;

        public Slot408StartGameRouteProvider(ViewReelsProvider viewReelsProvider,
            ISlot408MilestoneConverter milestoneConverter, SocialJackpotBonusProvider socialJackpotBonusProvider)
        {
            _viewReelsProvider = viewReelsProvider;
            _milestoneConverter = milestoneConverter;
            _socialJackpotBonusProvider = socialJackpotBonusProvider;
        }

        public Slot408MaasStartGameModel ConvertObject(Slot408MaasStartGameResponse obj)
        {
            var startModel = new Slot408MaasStartGameModel();
            Map(obj, startModel);
            return startModel;
        }

        public void Map(Slot408MaasStartGameResponse source, Slot408MaasStartGameModel target)
        {
            target.NextRoute = source.Route.Next;
            // Bet values come from the dictionary keys parsed as long, and long.Parse throws on
            // any key that is not an integer.
            target.Bets = source.Bets.Bets.Select(i => long.Parse(i.Key)).ToList();
            // Only an explicit true creates the model; false or null leaves DynamicMaxBet null.
            target.DynamicMaxBet = source.Bets.HigherMaxBet == true
                ? new DynamicMaxBetModel { OriginalMaxBet = source.Bets.OriginalMaxBet }
                : null;
            target.LastBet = source.Bets.LastBet;
            target.BalanceInCoins = source?.UserStatus?.BalanceInCoins ?? 0;
            // Reels are kept as the provider returns them, with no transpose step.
            target.ViewReels = _viewReelsProvider.ConvertObject(source.GameField);
            target.PayTable = new();
            target.FreeSpins = source.FreeSpins;
            // Missing free-spin or accumulated-win data becomes zero, while FreeSpins itself may
            // stay null.
            target.TotalFreeSpinAmount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            target.AccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            if (source.Milestones is not null)
            {
                target.Milestones = _milestoneConverter.Convert(source.Milestones);
            }

            target.Jackpots = source.Jackpots;
            target.CommunalJackpotsBonusModel = _socialJackpotBonusProvider.ConvertObject(source.SocialJackpotBonus);
        }
    }
}
