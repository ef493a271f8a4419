/*
 * Converts the raw start-game response into Slot367MaasStartGameModel. Helper providers convert
 * the progress, reels, scatter icons and social jackpot bonus. Everything else is copied or given
 * a default. The result is the input of the response provider registered after it.
 */
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Maas.Model.Bet;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Shared.Slot.Components.Jackpot.Modular.SocialJackpotModule.SocialJackpotBonus;
using TelmeRia.Slot.Slot.Slot367.Api.Dto.StartGame;
using TelmeRia.Slot.Slot.Slot367.Features.Enums;
using TelmeRia.Slot.Slot.Slot367.Model;
using Monosyne.Ext;
using Newtonsoft.Json;
using TelmeRia.Slot.Slot.Slot367.Providers.Respins;

namespace TelmeRia.Slot.Slot.Slot367.Providers.StartGame
{
    public class Slot367StartGameRouteProvider : IProvider<Slot367MaasStartGameResponse, Slot367MaasStartGameModel>
    {
        private readonly ViewReelsProvider _viewReelsProvider;
        private readonly ProgressStateProvider _progressStateProvider;
        private readonly ISlot367ScatValuesProvider _scatValuesProvider;
        private readonly SocialJackpotBonusProvider _socialJackpotBonusProvider;

        public Slot367StartGameRouteProvider(ViewReelsProvider viewReelsProvider, 
            ProgressStateProvider progressStateProvider,
            ISlot367ScatValuesProvider scatValuesProvider,
            ISocialJackpotBonusConvertor jackpotBonusConvertor, 
            SocialJackpotBonusProvider socialJackpotBonusProvider)
        {
            _viewReelsProvider = viewReelsProvider;
            _progressStateProvider = progressStateProvider;
            _scatValuesProvider = scatValuesProvider;
            _socialJackpotBonusProvider = socialJackpotBonusProvider;
        }

        public Slot367MaasStartGameModel ConvertObject(Slot367MaasStartGameResponse obj)
        {
            var model = new Slot367MaasStartGameModel();
            Map(obj, model);

            return model;
        }

        public void Map(Slot367MaasStartGameResponse source, Slot367MaasStartGameModel target)
        {
            // source.Route must be non-null.
            target.NextRoute = source.Route.Next;

            if (source.Bets is not null)
            {
                // Bet keys are parsed as numbers; a non-numeric key makes long.Parse throw.
                target.Bets = source.Bets?.Bets.Select(i => long.Parse(i.Key)).ToList();
                // DynamicMaxBet stays null unless HigherMaxBet is set.
                target.DynamicMaxBet = source.Bets.HigherMaxBet
                    ? new DynamicMaxBetModel { OriginalMaxBet = source.Bets.OriginalMaxBet }
                    : null;
                target.LastBet = source.Bets.LastBet;
            }

            if (source.Bet != null)
            {
                target.TypedBet = source.Bet;
            }

            target.ProgressState = _progressStateProvider.ConvertObject(source.Progressions);
            target.ViewReels = _viewReelsProvider.ConvertObject(source.GameField);
            // The pay table is always empty here.
            target.PayTable = [];
            target.FreeSpins = source.FreeSpins;
            // source.FreeSpins must be non-null here.
            target.TotalFreeSpinAmount = source.FreeSpins.TotalFreeSpinAmount;
            // A missing accumulated win becomes 0.
            target.AccumulatedWin = source.AccumulatedWin?.Value ?? 0;
            target.Jackpots = source.Jackpots;
            target.ReSpins = source.ReSpins;

            // Only the first respin counter sets ReSpinCount; null or empty counters leave it
            // unset.
            if (source.ReSpins is { Counters: not null } && !source.ReSpins.Counters.IsNullOrEmpty())
            {
                var firstCounter = source.ReSpins.Counters.ElementAt(0);
                target.ReSpinCount = firstCounter.CurrentAmount;
            }

            // ScatValues stays unset when no scatter icons arrive.
            if (source.ScatIcons is not null)
            {
                target.ScatValues = _scatValuesProvider.Convert(source.ScatIcons);
            }

            var respinMode = source.RespinMode;
            // When RespinMode is missing, id 3 is cast to Slot367RespinMode.
            target.RespinMode = (Slot367RespinMode)(respinMode?.Id ?? 3);
            target.CommunalJackpotsBonusModel = _socialJackpotBonusProvider.ConvertObject(source.SocialJackpotBonus);
        }
    }
}
