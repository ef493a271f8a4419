/*
 * Converts a base spin server response into Slot366MaasSpinModel. Unlike the free-spin and re-spin
 * routes, it uses the Slot366 progress wrappers to produce both a progress state and a progress
 * update. It also sets the bet, average bet and IsAnyFreeSpins flag that
 * Slot366MaasSpinResponseProvider uses to build the Bet and the free-spin start flag. Re-spin,
 * green and blue re-spin and sticky icon data pass through as in the re-spin route.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Maas.Providers;
using TelmeRia.Slot.Slot.Slot336.Providers.StartGame;
using TelmeRia.Slot.Slot.Slot366.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot366.Model.Spin;
using TelmeRia.Slot.Slot.Slot366.Providers.Progression;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot366.Providers.Spin
{
    public class Slot366MaasSpinRouteProvider
        : IProvider<Slot366MaasSpinResponse, Slot366MaasSpinModel>
    {
        private readonly ViewReelsProvider _reelsProvider;
        private readonly WinLinesProvider _winLinesProvider;
        /// <summary>
        /// These wrappers return null for an empty State or Update list, which the response
        /// provider relies on to choose between the two.
        /// </summary>
        private readonly Slot366ProgressStateProvider _progressStateProvider;
        private readonly Slot366ProgressUpdateProvider _progressUpdateProvider;
        private readonly ISlot336PositionsProvider _positionsProvider;
        
        private readonly Slot366CollectScatProvider _collectScatProvider;
        private readonly Slot366SplitScatProvider _splitScatProvider;

        public Slot366MaasSpinRouteProvider(
            ViewReelsProvider reelsProvider,
            WinLinesProvider winLinesProvider,
            ISlot336PositionsProvider positionsProvider,
            Slot366ProgressUpdateProvider progressUpdateProvider,
            Slot366ProgressStateProvider progressStateProvider,
            Slot366CollectScatProvider collectScatProvider, 
            Slot366SplitScatProvider splitScatProvider)
        {
            _reelsProvider = reelsProvider;
            _winLinesProvider = winLinesProvider;
            _positionsProvider = positionsProvider;
            _progressUpdateProvider = progressUpdateProvider;
            _progressStateProvider = progressStateProvider;
            _collectScatProvider = collectScatProvider;
            _splitScatProvider = splitScatProvider;
        }

        public Slot366MaasSpinModel ConvertObject(Slot366MaasSpinResponse obj)
        {
            var model = new Slot366MaasSpinModel();
            Map(obj, model);

            return model;
        }

        public void Map(Slot366MaasSpinResponse source, Slot366MaasSpinModel target)
        {
            target.NextRoute = source.Route.Next;
            target.ViewReels = _reelsProvider.ConvertObject(source.GameField).Transpose();
            
            // When Combinations is present its ReelCount is fixed at 5 rather than taken from the
            // reels; the conversion below runs even when Combinations is null, whereas the other
            // routes keep an empty list.
            if (source.Combinations != null)
            {
                source.Combinations.ReelCount = 5;
            }

            target.WinLines = _winLinesProvider.ConvertObject(source.Combinations);
            target.WinAmount = source.WinInfo.WinAmount;
            target.WinType = source.WinType.WinType.ParseValuedEnum(ExtraWinType.None);
            // UserBalance is read without a null check here, so base spin responses must include
            // it.
            target.BalanceInCoins = source.UserBalance.BalanceInCoins;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;
            target.AverageBet = source.AverageBet;
            target.Bet = source.Bet;
            target.CurrentFreeSpinCount = source.FreeSpins?.CurrentFreeSpinAmount ?? 0;
            target.TotalFreeSpinCount = source.FreeSpins?.TotalFreeSpinAmount ?? 0;
            // IsAnyFreeSpins needs both a FreeSpins block and a positive total: a block with total
            // 0 gives false, and so does a missing block, whose counts are already 0.
            target.IsAnyFreeSpins = source.FreeSpins != null && target.TotalFreeSpinCount > 0;
            target.NewFreeSpinCount = source.FreeSpinWon?.Amount ?? 0;

            if (source.Progressions != null)
            {
                // Both are converted from the same Progressions block; for example, an empty State
                // with entries in Update leaves ProgressState null and ProgressUpdate set, so the
                // response provider takes its update path.
                target.ProgressState = _progressStateProvider.ConvertObject(source.Progressions);
                target.ProgressUpdate = _progressUpdateProvider.ConvertObject(source.Progressions);
            }

            if (source.NewStickyIcons != null)
            {
                target.NewStickyIcons = _positionsProvider.Convert(source.NewStickyIcons.Positions);
            }

            target.ReSpin = source.ReSpin;

            if (source.GreenReSpin != null)
            {
                target.GreenReSpins = _collectScatProvider.ConvertObject(source.GreenReSpin);
            }

            if (source.BlueReSpin != null)
            {
                target.BlueReSpins = _splitScatProvider.ConvertObject(source.BlueReSpin);
            }
        }
    }
}
