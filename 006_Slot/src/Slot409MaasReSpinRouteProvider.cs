/*
 * Maps a re-spin response into Slot409MaasSpinModel. The game field is transposed first, and that
 * grid supplies both the reel count for win lines and the icon ids for chest positions. Win info,
 * win type and balance are optional here; when absent, their fields stay at the model's defaults.
 * Re-spin counters, re-spin mode, the collected win sum and the first social jackpot are copied as
 * well.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Slot.Slot.Slot409.Api.Dto.ReSpins;
using TelmeRia.Slot.Slot.Slot409.Model;
using TelmeRia.Slot.Slot.Slot409.Providers.Convertors;
using Monosyne.Ext;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Maas.Providers;


namespace TelmeRia.Slot.Slot.Slot409.Providers.ReSpins
{
    public class Slot409MaasReSpinRouteProvider : IProvider<Slot409MaasReSpinResponse, Slot409MaasSpinModel>
    {
        private readonly Slot409ReSpinsCounterConvertor _reSpinsCounterConvertor;
        private readonly Slot409ChestConvertor _chestConvertor;
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;

        public Slot409MaasReSpinRouteProvider(Slot409ReSpinsCounterConvertor reSpinsCounterConvertor,
            Slot409ChestConvertor chestConvertor, ViewReelsProvider reelsProvider,
            WinLinesProvider winLinesProvider)
        {
            _reSpinsCounterConvertor = reSpinsCounterConvertor;
            _chestConvertor = chestConvertor;
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
        }

        public Slot409MaasSpinModel ConvertObject(Slot409MaasReSpinResponse obj)
        {
            Slot409MaasSpinModel slot409MaasReSpinModel = new Slot409MaasSpinModel();
            Map(obj, slot409MaasReSpinModel);
            return slot409MaasReSpinModel;
        }

        public void Map(Slot409MaasReSpinResponse source, Slot409MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();

            if (source.WinInfo != null)
            {
                target.WinAmount = source.WinInfo.WinAmount;
            }

            if (source.WinType != null)
            {
                target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.Undefined);
            }

            if (source.UserBalance != null)
            {
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            }

            // WinLines starts empty, so it is non-null when no combinations arrive.
            target.WinLines = new List<Line>();

            // The counter convertor writes into target directly.
            _reSpinsCounterConvertor.Convert(source.ReSpins, target);
            // A missing RespinMode block gives mode id 0.
            target.RespinMode = source.RespinMode?.Id ?? 0;
            if (source.Combinations != null)
            {
                // The source combinations DTO is given the grid's reel count before conversion.
                source.Combinations.ReelCount = target.ViewReels.Count;
                target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            }
            if (source.ChestRewards != null)
            {
                // ViewReels is already transposed here, so it is passed unchanged; the start-game
                // mapping instead transposes before this call.
                target.ChestRewards =
                    _chestConvertor.Convert(source.ChestRewards, target.ViewReels);
            }
            target.CollectedWinSum = source.CollectedWinSum;
            
            // Only the first social jackpot is kept; a missing or empty list leaves SocialJackpot
            // unset.
            if (source.SocialJackpot != null &&
                !source.SocialJackpot.SocialJackpots.IsNullOrEmpty())
            {
                target.SocialJackpot = source.SocialJackpot.SocialJackpots.FirstOrDefault();
            }
        }
    }
}
