/*
 * Turns the game's spin model into the core SpinResponse. It copies reels, wins, bet and free-spin
 * figures, wraps the bet and free-spin data in their own objects, and fixes the async-flow flags
 * and an empty feature list.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Slot.Slot332.Api.Dto;
using TelmeRia.Slot.Slot.Slot332.Model;
using TelmeRia.Shared.Maas.Services;
using TelmeRia.Core.ReelNetAPI.Model;
using System.Collections.Generic;

namespace TelmeRia.Slot.Slot.Slot332.Providers 
{
    public class Slot332SpinResponseProvider : IProvider<Slot332MaasSpinModel, SpinResponse> 
    {
        private readonly IRequestRouteService _routeService;

        public Slot332SpinResponseProvider(IRequestRouteService routeService) 
        {
            _routeService = routeService;
        }

        public SpinResponse ConvertObject(Slot332MaasSpinModel obj) 
        {
            var target = new SpinResponse();
            Map(obj, target);

            return target;
        }

        public void Map(Slot332MaasSpinModel source, SpinResponse target) 
        {
            // Every response gets the same flags: level experience on and extra win off.
            target.AsyncFlows = new AsyncFlowModel 
            {
                LevelExperience = true,
                ExtraWin = false,
            };

            target.ViewReels = source.ViewReels;
            target.WinType = source.WinType;
            target.WinLines = source.WinLines;
            target.WinAmount = source.WinAmount;
            
            target.Bet = new Bet
            {
                Value = source.Bet,
            };

            target.CurrentFreeSpins = source.CurrentFreeSpinCount;
            target.TotalFreeSpins = source.TotalFreeSpinCount;
            target.FreeSpinsAmount = source.FreeSpinAccumulatedWin;

            target.freeSpinModeId = source.FreeSpinModeId;

            // IsBegin requires the model's IsAnyFreeSpins and a current count above zero.
            target.FreeSpins = new FreeSpin
            {
                Count = source.CurrentFreeSpinCount,
                IsBegin = source.IsAnyFreeSpins && source.CurrentFreeSpinCount > 0,
            };

            // An empty list rather than null, so consumers can iterate it.
            target.Features = new List<FeatureMessage>();

            // True only when free spins are counted and none has been used yet. For example, 10 of
            // 10 gives true, 7 of 10 gives false, and 0 of 0 gives false.
            target.IsScatter = source.CurrentFreeSpinCount > 0 && source.CurrentFreeSpinCount == source.TotalFreeSpinCount;
        }
    }
}
