/*
 * Converts a re-spin server response into Slot366MaasSpinModel. Besides the reels, wins, balance
 * and progression state it shares with the other routes, it carries the social jackpot info and
 * jackpot rewards. It also carries the re-spin block, green and blue re-spin data from the collect
 * and split scatter providers, and new sticky icon positions. Slot366MaasSpinResponseProvider
 * reads these to build feature messages and the re-spin count and mode. Free-spin counts are not
 * set here.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.ReelNetAPI.Model;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot336.Api.Dto.Jackpot;
using TelmeRia.Slot.Slot.Slot336.Providers.StartGame;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.ReSpin;
using TelmeRia.Slot.Slot.Slot366.Model.Spin;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot366.Providers.ReSpins
{
    public class Slot366MaasReSpinRouteProvider
        : IProvider<Slot366MaasReSpinResponse, Slot366MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        private readonly ProgressStateProvider _progressStateProvider;
        private readonly ISlot336PositionsProvider _positionsProvider;
        private readonly Slot366CollectScatProvider _collectScatProvider;
        private readonly Slot366SplitScatProvider _splitScatProvider;

        public Slot366MaasReSpinRouteProvider(
            ViewReelsProvider reelsProvider,
            WinLinesProvider winLinesProvider,
            ProgressStateProvider progressStateProvider,
            ISlot336PositionsProvider positionsProvider,
            Slot366CollectScatProvider collectScatProvider,
            Slot366SplitScatProvider splitScatProvider)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _progressStateProvider = progressStateProvider;
            _positionsProvider = positionsProvider;
            _collectScatProvider = collectScatProvider;
            _splitScatProvider = splitScatProvider;
        }

        public Slot366MaasSpinModel ConvertObject(Slot366MaasReSpinResponse obj)
        {
            var model = new Slot366MaasSpinModel();
            Map(obj, model);

            return model;
        }

        public void Map(Slot366MaasReSpinResponse source, Slot366MaasSpinModel target)
        {
            // Route, GameField, WinInfo and WinType are read without null checks, so every re-spin
            // response must include them.
            target.NextRoute = source.Route.Next;
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            target.WinAmount = source.WinInfo.WinAmount;
            target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None);
            // A non-null SocialJackpotInfo later becomes the COMMUNAL_JACKPOT_FEATURE message; it
            // is assigned directly, null included.
            target.SocialJackpotInfo = source.SocialJackpotInfo;
            // Jackpots starts as an empty list and is replaced only when RewardData has entries,
            // so the JACKPOTS feature is added only when the server sent rewards.
            target.Jackpots = new System.Collections.Generic.List<Slot336JackpotData>();
            
            if (source.UserBalance != null)
            {
                target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            }
            
            target.WinLines = new System.Collections.Generic.List<Line>();

            if (source.Combinations != null)
            {
                // ReelCount is taken from the outer count of the transposed reels, so it has to
                // follow the ViewReels assignment above.
                source.Combinations.ReelCount = target.ViewReels.Count;
                target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            }

            if (source.Progressions != null)
            {
                target.ProgressState = _progressStateProvider.ConvertObject(source.Progressions);
            }

            if (source.Jackpots != null && !source.Jackpots.RewardData.IsNullOrEmpty())
            {
                target.Jackpots = source.Jackpots.RewardData;
            }

            // ReSpin is assigned even when null, in which case the response provider reports
            // ReSpinCount and ReSpinModeId as 0; otherwise its ReSpinMode must match a known
            // respin mode.
            target.ReSpin = source.ReSpin;

            if (source.GreenReSpin != null)
            {
                target.GreenReSpins = _collectScatProvider.ConvertObject(source.GreenReSpin);
            }

            if (source.BlueReSpin != null)
            {
                target.BlueReSpins = _splitScatProvider.ConvertObject(source.BlueReSpin);
            }

            if (source.NewStickyIcons != null)
            {
                target.NewStickyIcons = _positionsProvider.Convert(source.NewStickyIcons.Positions);
            }
        }
    }
}
