/*
 * Collects the sticky cash chips into the footer win when a re-spin round ends. The running total
 * starts from the part of the response amount not counted in WinAmount and adds any communal
 * jackpot. Each chip then adds its value in row order, and a major chip shows its jackpot popup
 * before its fly. After the loop the fly icons are removed and the footer counts up to the final
 * amount. CreateFlyAsync runs before any MoveToFooterAsync, and RemoveFromHolder runs after the
 * last one.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Popups.Jackpot;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.Sticky;
using Slots.Common.API.Model.Machine;
using Slots.Common.Utils;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;

#nullable enable
namespace TelmeRia.Slot.Slot.Slot336.CashIcons
{
    public class Slot336ChipsValueCollectionController : ISlot336ChipsValueCollection
    {
        /// <summary>
        /// Duration handed to the footer's final count-up animation.
        /// </summary>
        private const int WinAnimationDuration = 1000;
        private readonly IFooterWinAmountController _winAmountController;
        private readonly IFooterWinAmountCalculatorController _winAmountCalculatorController;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        private readonly IJackpotPopupProcessor _jackpotPopupProcessor;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly ISlot336ChipsValueProvider _chipsValueProvider;
        private readonly ISlot336FlyIconsController _flyController;
        private readonly ISlot336CashIconsConfig _cashIconsConfig;
        private readonly IStickyIconController _stickyIconsController;
        /// <summary>
        /// Id sent with the popup for a chip whose icon the config maps to the "major" state name
        /// below.
        /// </summary>
        private const int MajorJackpotId = 2; 
        private const string MajorJackpotName = "major";

        public string ReSpinType { get; }

        public Slot336ChipsValueCollectionController(
            IResponseProvider<SpinResponse> responseProvider,
            ISlot336ChipsValueProvider chipsValueProvider,
            ISlot336FlyIconsController flyController,
            IStickyIconController stickyIconsController,
            ISlot336CashIconsConfig cashIconsConfig,
            IFooterWinAmountController winAmountController,
            IFooterWinAmountCalculatorController winAmountCalculatorController,
            JackpotPopupDataQueue jackpotPopupDataQueue,
            IJackpotPopupProcessor jackpotPopupProcessor,
            string reSpinType)
        {
            _responseProvider = responseProvider;
            _chipsValueProvider = chipsValueProvider;
            _flyController = flyController;
            _cashIconsConfig = cashIconsConfig;
            _stickyIconsController = stickyIconsController;
            ReSpinType = reSpinType;
            _winAmountController = winAmountController;
            _winAmountCalculatorController = winAmountCalculatorController;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _jackpotPopupProcessor = jackpotPopupProcessor;
        }


        public async Task CollectChipValuesAsync(CancellationToken token)
        {
            // Sorted by Y, then by X, so chips are collected row by row: (2,0) comes before (0,1).
            var stickyPositions = _stickyIconsController.GetIcons<Slot336StickyIconUiControl>()
                .OrderBy(point => point.CurrentPosition.Y)
                .ThenBy(point => point.CurrentPosition.X);

            var isFreeSpins = _responseProvider.Current.FreeSpins.Count > 0 || _responseProvider.Current.FreeSpinsAmount > 0;
            // The start is the amount already won minus this spin's WinAmount; for example
            // CollapsingWinAmount 500 with WinAmount 200 starts at 300, before chip values are
            // added.
            var reSpinWin = isFreeSpins
                ? _responseProvider.Current.FreeSpinsAmount - _responseProvider.Current.WinAmount
                : _responseProvider.Current.CollapsingWinAmount - _responseProvider.Current.WinAmount;

            await _flyController.CreateFlyAsync(token);

            if(_responseProvider.Current.IsFeatureExists("COMMUNAL_JACKPOT_FEATURE"))
            {
                var communalJackpotFeature = _responseProvider.Current.GetSocialJackpotFeatures().First();
                // The jackpot win is floored to a whole amount before it joins the total; 12.7
                // becomes 12.
                var communalJackpot = (long)Math.Floor(communalJackpotFeature.JackpotWin);
                reSpinWin += communalJackpot;
            }

            foreach (var point in stickyPositions)
            {
                var pos = point.CurrentPosition;

                // X is used as the reel index and Y as the row within that reel of ViewReels.
                var iconId = GetIconIdByPosition(pos.X, pos.Y);
                // The minor flag is passed into GetChipValue; the major flag comes from mapping
                // entries whose value is "major" and only decides whether a popup is queued.
                var isMinor = _cashIconsConfig.JackpotChipIconIds.Contains(iconId);
                var isMajor = _cashIconsConfig.JackpotCashIconStateMapping
                    .Where(x => x.Value == MajorJackpotName)
                    .Any(x => x.Key == iconId);
                var chipValue = _chipsValueProvider.GetChipValue(iconId, pos, true, isMinor);

                if (isMajor)
                {
                    // The popup is queued and all queued popups are awaited, so this chip's fly
                    // waits until they finish.
                    var jackpotInfo = new JackpotPopupDto(MajorJackpotId, 1, chipValue);
                    _jackpotPopupDataQueue.Put(jackpotInfo);
                    await _jackpotPopupProcessor.ProcessAllJackpotPopupsAsync(token);
                }

                reSpinWin += chipValue;
                
                // The fly receives the running total including this chip, cast to long, along with
                // the chip's own value.
                await _flyController.MoveToFooterAsync((long)reSpinWin, chipValue, pos, token);
            }

            _flyController.RemoveFromHolder();

            // In free spins the response's FreeSpinsAmount is the final figure; otherwise the
            // accumulated chip total is.
            var winAmount = isFreeSpins ? _responseProvider.Current.FreeSpinsAmount : reSpinWin;

            // Only the difference is added: a final 1200 with 300 already on the footer adds 900.
            await _winAmountCalculatorController.AddAmountAsync(
                (long)winAmount - _winAmountController.CurrentWinAmount,
                WinAnimationDuration,
                token);
        }

        private int GetIconIdByPosition(int reel, int lineIndex)
        {
            return _responseProvider.Current.ViewReels[reel][lineIndex];
        }
    }
}
