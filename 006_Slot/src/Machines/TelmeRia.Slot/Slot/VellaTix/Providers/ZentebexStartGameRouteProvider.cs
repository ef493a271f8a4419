/*
 * Turns a start-game response into a ZentebexStartGameModel, and changes the source along the way.
 * Map first adds a default freeSpinWilds progression if the response has none. It then stores the
 * super free spin wheel in the shared data storage and passes every progression's user checkpoints
 * to FixHatProgression. Only after that does it copy and convert the fields. ConvertPrevious
 * builds the previous-response part, using an empty substitute when none was sent.
 * ConvertPreviousProgress pairs each reported update total with the current size and checkpoints
 * taken from the already converted progress state.
 */
using Autofac;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Api.Dto.Progression;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Shared.SharedServices;
using TelmeRia.Slot.Slot.VellaTix.Api.Dto;
using TelmeRia.Slot.Slot.VellaTix.Model;
using TelmeRia.Slot.Slot.VellaTix.Service;
using Slots.Common;
using System;
using System.Collections.Generic;
using System.Linq;

namespace TelmeRia.Slot.Slot.VellaTix.Providers
{
    public class ZentebexStartGameRouteProvider : IProvider<VellaTixStartGameResponse, ZentebexStartGameModel>
    {
        private readonly ProgressStateProvider _progressStateProvider;
        private readonly ViewReelsProvider _viewReelsProvider;
        private readonly IVellaTixResponseConverter _responseConverter;
        private readonly ISlotSharedDataStorage _dataStorage;
        private readonly IGameSession _gameSession;

        public ZentebexStartGameRouteProvider(ProgressStateProvider progressStateProvider,
            ViewReelsProvider viewReelsProvider,
            IVellaTixResponseConverter responseConverter,
            ISlotSharedDataStorage dataStorage,
            IGameSession gameSession
        )
        {
            _progressStateProvider = progressStateProvider;
            _viewReelsProvider = viewReelsProvider;
            _responseConverter = responseConverter;
            _dataStorage = dataStorage;
            _gameSession = gameSession;
        }

        public ZentebexStartGameModel ConvertObject(VellaTixStartGameResponse obj)
        {
            var target = new ZentebexStartGameModel();
            Map(obj, target);
            return target;
        }

        public void Map(VellaTixStartGameResponse source, ZentebexStartGameModel target)
        {
            // The default is added to the source dictionary itself, so FixHatProgression and the
            // progress state conversion further down both see a freeSpinWilds entry. It has
            // current 0, target 999 and empty checkpoint lists.
            if (!source.Progressions.State.ContainsKey("freeSpinWilds"))
            {
                source.Progressions.State["freeSpinWilds"] = new ProgressStateItem
                {
                    Current = 0,
                    Target = 999,
                    CheckPoints = new List<double>(),
                    UserCheckPoints = new List<double>(),
                };
            }

            // When the response has no wheel, an empty wheel is stored instead, so whatever reads
            // "FreeSpinWheelPlay" gets a wheel with an empty value list rather than null.
            var superFreeSpinWheel = source.SuperFreeSpinWheel ?? new VellaTixSuperFreeSpinWheel { SuperFreeSpinWheelValues = new List<VellaTixFreeSpinWheelWin>() };
            _dataStorage.Set("FreeSpinWheelPlay", new VellaTixFreeSpinWheelPlayResponse { SuperFreeSpinWheel = superFreeSpinWheel });

            // The next route and a map from progression name to user checkpoints are passed in.
            // The map is built after the default entry was added.
            _responseConverter.FixHatProgression(source.Route.Next, source.Progressions.State.ToDictionary(i => i.Key, i => i.Value.UserCheckPoints));

            target.NextRoute = source.Route.Next;
            // Bet values arrive as the dictionary keys and are parsed as longs. long.Parse throws
            // if a key is not a plain integer.
            target.Bets = source.Bets.Bets.Select(i => long.Parse(i.Key)).ToList();
            target.DynamicMaxBet = source.Bets.HigherMaxBet ? new Shared.Maas.Model.DynamicMaxBetModel { OriginalMaxBet = source.Bets.OriginalMaxBet } : null;
            target.LastBet = source.Bets.LastBet;
            // This must come before ConvertPrevious, which takes the converted ProgressState as
            // its source of current sizes and checkpoints.
            target.ProgressState = _progressStateProvider.ConvertObject(source.Progressions);
            target.BalanceInCoins = source.UserStatus.BalanceInCoins;
            target.AverageBet = source.AverageBet.Bet;
            // Null-conditional access means a missing outer or inner previous response reaches
            // ConvertPrevious as null.
            target.PreviousResponse = ConvertPrevious(source.PreviousResponse?.PreviousResponse, target.ProgressState, target.NextRoute);
            target.EligibleBets = source.EligibilityBets.Values.ToList();
            target.Jackpots = source.Jackpots.JackpotsInfo;
            // This relies on PreviousResponse having been set just above. ConvertPrevious never
            // returns null.
            target.IsAnyFreeSpins = target.PreviousResponse.TotalFreeSpinCount > 0;
            target.ViewReels = _viewReelsProvider.ConvertObject(source.GameField);
            // If no max bet section was sent, this is false.
            target.WasSpinedOnMaxBet = source.MaxBet?.MaxBet ?? false;
        }

        private ZentebexPreviousResponseModel ConvertPrevious(VellaTixPreviousResponseData dto, Shared.Maas.Model.Progress.MaasProgressStateModel progressStateModel, string nextRoute)
        {
            var target = new ZentebexPreviousResponseModel();

            // The substitute has an empty update dictionary, so its progress state comes out empty
            // and every other field falls to its default.
            if (dto == null)
            {
                dto = new VellaTixPreviousResponseData
                {
                    Progressions = new Shared.Maas.Api.Dto.Progression.ProgressUpdateDto
                    {
                        Update = new Dictionary<string, Shared.Maas.Api.Dto.Progression.ProgressUpdateItem>()
                    }
                };
            }

            target.CurrentFreeSpinCount = dto.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = dto.FreeSpins?.TotalFreeSpinAmount ?? 0;
            target.ProgressState = ConvertPreviousProgress(dto.Progressions, progressStateModel);
            // The accumulated win value is used first, then the win amount, then 0. For example,
            // with no accumulated win and a win amount of 500, the result is 500.
            target.FreeSpinsAmount = dto.AccumulatedWin?.Value ?? dto.WinInfo?.WinAmount ?? 0;
            target.FreeSpinWheelName = dto.FreeSpinWheelWin?.FreeSpinName;
            target.PrizeMultiplier = dto.PrizeMultiplier?.Value ?? 0;
            // The multiplier is worked out from the next route, each previous progression's
            // Current converted to int, and the optional multiplier info value.
            target.MultiplierInfoValue =
                _responseConverter.GetMultiplier(nextRoute, target.ProgressState.Items.ToDictionary(i => i.Key, i => Convert.ToInt32(i.Value.Current)), dto.MultiplierInfo?.Multiplier);

            return target;
        }

        private Shared.Maas.Model.Progress.MaasProgressStateModel ConvertPreviousProgress(Shared.Maas.Api.Dto.Progression.ProgressUpdateDto update, Shared.Maas.Model.Progress.MaasProgressStateModel progressStateModel)
        {
            var items = new Dictionary<string, Shared.Maas.Model.Progress.MaasProgressStateItem>();
            // A null update object or a null Update dictionary both give an empty state model.
            if (update?.Update == null)
            {
                return new Shared.Maas.Model.Progress.MaasProgressStateModel(items);
            }

            foreach (var i in update.Update)
            {
                var item = i.Value;
                // The total comes from the update. The current size and checkpoints come from the
                // state converted earlier for the same key.
                var current = progressStateModel.Get(i.Key).Size;
                var checkPoints = progressStateModel.Get(i.Key).CheckPointList;
                items.Add(i.Key, new Shared.Maas.Model.Progress.MaasProgressStateItem(item.Total, current, item.CheckPointsTotal, checkPoints));
            }

            return new Shared.Maas.Model.Progress.MaasProgressStateModel(items);
        }
    }
}
