/*
 * Runs the end-of-re-spin collection: every sticky icon on the reels is visited in row order, its
 * chip value is added to a running win, and that total is flown to the collector. A major-jackpot
 * chip first queues and plays a jackpot popup. If the player skips, or any
 * OperationCanceledException is raised, the icons not yet collected are flown at once, all
 * together. However the loop ends, the footer is then set to the response's accumulated free-spin
 * win and the method waits for the win animation.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.Footer.WinAmount;
using TelmeRia.Shared.Popups.Jackpot.Data;
using TelmeRia.Slot.Slot.Slot336.CashIcons;
using TelmeRia.Slot.Slot.Slot336.Configs;
using TelmeRia.Slot.Slot.Slot336.Model.Spin;
using TelmeRia.Slot.Slot.Slot336.Sticky;
using TelmeRia.Slot.Slot.Slot400.Features.ReSpins.FlyControl;
using TelmeRia.Slot.Slot.Slot400.Models.SocialJackpot;
using TelmeRia.Shared.Popups.Jackpot;
using TelmeRia.Shared.Slot.Components.SkippableToken;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using Core.Utils;
using Slots.Common.Helpers;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;

namespace TelmeRia.Slot.Slot.Slot400.Features.ReSpins.Controllers
{
    public class Slot400EndOfReSpinCollectionController : ISlot336ChipsValueCollection
    {
        /// <summary>
        /// Delay given to GameTimer.Wait after the footer amount is set, using the caller's token
        /// rather than the skippable one.
        /// </summary>
        private const int WinAnimationDuration = 1000;
        private readonly IFooterWinAmountController _winAmountController;
        private readonly JackpotPopupDataQueue _jackpotPopupDataQueue;
        private readonly IJackpotPopupProcessor _jackpotPopupProcessor;
        private readonly IResponseProvider<Slot336MaasSpinModel> _responseProvider;
        private readonly ISlot336ChipsValueProvider _chipsValueProvider;
        private readonly ISlot400FlyIconsController _flyController;
        private readonly ISlot336CashIconsConfig _cashIconsConfig;
        private readonly IStickyIconController _stickyIconsController;
        private readonly SlotSkippableTokenProvider _skippableTokenProvider;
        private readonly IFramePulse _framePulse;
        /// <summary>
        /// Popup id used for the major jackpot DTO. Icons count as major when the cash icon config
        /// maps them to MajorJackpotName.
        /// </summary>
        private const int MajorJackpotId = 2;
        private const string MajorJackpotName = "major";

        public Slot400EndOfReSpinCollectionController(
            IResponseProvider<Slot336MaasSpinModel> responseProvider,
            ISlot336ChipsValueProvider chipsValueProvider,
            ISlot400FlyIconsController flyController,
            IStickyIconController stickyIconsController,
            ISlot336CashIconsConfig cashIconsConfig,
            IFooterWinAmountController winAmountController,
            JackpotPopupDataQueue jackpotPopupDataQueue,
            IJackpotPopupProcessor jackpotPopupProcessor,
            SlotSkippableTokenProvider skippableTokenProvider,
            IFramePulse framePulse,
            string reSpinType)
        {
            _responseProvider = responseProvider;
            _chipsValueProvider = chipsValueProvider;
            _flyController = flyController;
            _cashIconsConfig = cashIconsConfig;
            _stickyIconsController = stickyIconsController;
            _skippableTokenProvider = skippableTokenProvider;
            _winAmountController = winAmountController;
            _jackpotPopupDataQueue = jackpotPopupDataQueue;
            _jackpotPopupProcessor = jackpotPopupProcessor;
            _framePulse = framePulse;
            ReSpinType = reSpinType;
        }

        /// <summary>
        /// Kept from the constructor and exposed through the interface; this class never reads it.
        /// </summary>
        public string ReSpinType { get; }

        public async Task CollectChipValuesAsync(CancellationToken token)
        {
            // Ordered by Y, then X. Since X is the reel and Y the line index, icons are collected
            // row by row and across the reels within each row.
            List<Slot336StickyIconUiControl> stickyPositions = _stickyIconsController.GetIcons<Slot336StickyIconUiControl>()
                .OrderBy(point => point.CurrentPosition.Y)
                .ThenBy(point => point.CurrentPosition.X)
                .ToList();

            // Working copy from which each collected icon is removed, so the skip handler only
            // force-collects what is left.
            var stickyPositionsDuplicate = new List<Slot336StickyIconUiControl>(stickyPositions);

            // Any free spins left, or any accumulated free-spin win, means the re-spin started
            // inside free spins and the counter must start from the earlier free-spin total.
            bool hasFreeSpinsWin = _responseProvider.Current.CurrentFreeSpinCount > 0 ||
                                   _responseProvider.Current.FreeSpinAccumulatedWin > 0;

            // Removes this spin's own win from the accumulated total. For example,
            // FreeSpinAccumulatedWin 5000 and WinAmount 1200 give a starting reSpinWin of 3800.
            long reSpinWin = hasFreeSpinsWin
                ? _responseProvider.Current.FreeSpinAccumulatedWin - _responseProvider.Current.WinAmount
                : 0;

            var socialJackpots = _responseProvider.Current.SocialJackpots;

            // Handles both a null list and an empty one. Continuing the example, social jackpot
            // wins of 500 raise the start to 4300.
            if (socialJackpots is { Count: > 0 })
            {
                long socialJackpotWin = socialJackpots.Sum(x => x.JackpotWin);

                reSpinWin += socialJackpotWin;
            }

            using SlotSkippableToken skippableSlotToken = _skippableTokenProvider.GetSkippableToken();
            // The loop awaits use this skippable token, so a skip interrupts the collection
            // without cancelling the caller's token.
            CancellationToken skippableToken = skippableSlotToken.Token;

            try
            {
                foreach (Slot336StickyIconUiControl position in stickyPositions)
                {
                    Point pos = position.CurrentPosition;

                    int iconId = GetIconIdByPosition(pos.X, pos.Y);

                    bool jackpotChipIcon = _cashIconsConfig.JackpotChipIconIds.Contains(iconId);

                    bool isMajorJackpot = _cashIconsConfig.JackpotCashIconStateMapping
                        .Where(x => x.Value == MajorJackpotName)
                        .Any(x => x.Key == iconId);

                    // The last argument tells the provider whether the icon is a jackpot chip.
                    long chipValue = _chipsValueProvider.GetChipValue(iconId, pos, true, jackpotChipIcon);

                    // The popup is queued and fully processed before this chip's value is added or
                    // flown.
                    if (isMajorJackpot)
                    {
                        var jackpotDto = new JackpotPopupDto(MajorJackpotId, 1, chipValue);

                        _jackpotPopupDataQueue.Put(jackpotDto);
                        await _jackpotPopupProcessor.ProcessAllJackpotPopupsAsync(skippableToken);
                    }

                    // A running total, not the chip alone: chips of 100 and 200 after a start of
                    // 4300 send 4400 and then 4500 to the fly controller.
                    reSpinWin += chipValue;

                    await _flyController.CollectAsync(reSpinWin, pos, skippableToken);

                    // Removed only after its fly finishes. If the skip happens during an icon's
                    // fly, that icon is still in the copy and is force-collected again.
                    stickyPositionsDuplicate.Remove(position);

                    // Catches a skip that happens between awaits that did not observe it
                    // themselves.
                    skippableToken.ThrowIfCancellationRequested();
                }
            }
            catch (OperationCanceledException)
            {
                // Uses the outer token, because the skippable one is already cancelled.
                await CollectAllIconsForcedAsync(stickyPositionsDuplicate, token);
            }
            finally
            {
                // Overwrites the running total with the server's accumulated win, so the footer
                // ends correct even after a skip.
                _winAmountController.SetAmount(_responseProvider.Current.FreeSpinAccumulatedWin);
                await GameTimer.Wait(WinAnimationDuration, null, token);
            }
        }

        /// <summary>
        /// Starts one frame-pulse action per remaining icon and returns a task that completes when
        /// all of them finish. With no icons left, Task.WhenAll completes at once.
        /// </summary>
        private Task CollectAllIconsForcedAsync(IEnumerable<Slot336StickyIconUiControl> stickyPositions, CancellationToken token)
        {
            var stickyIconCollectTasks = new List<Task>();
            foreach (Slot336StickyIconUiControl icon in stickyPositions)
            {
                // Copied into a local so that each lambda captures its own icon's position.
                Point pos = icon.CurrentPosition;
                stickyIconCollectTasks.Add(_framePulse.StartActionSafeAsync(
                    new ParallelInterval(new FuncIntervalAction(
                        () => _flyController.CollectForcedAsync(pos, token), true)), token).WithCancellation(token));
            }
            
            return Task.WhenAll(stickyIconCollectTasks);
        }

        private int GetIconIdByPosition(int reel, int lineIndex)
        {
            // ViewReels is indexed by reel first and then by line.
            return _responseProvider.Current.ViewReels[reel][lineIndex];
        }
    }
}
