/*
 * Places sticky icons for re-spins. StickAndSetUpIconsAsync first checks that every icon already
 * on screen is still in the provider's full index list. It then sticks only the new indexes, all
 * at once. For each new index it creates the icon under the tag configured for that symbol, prices
 * it through Slot409StickyPriceProvider, and blanks the reel cell underneath through the icon
 * setter. Any check failure or unexpected error shows the "something went wrong" popup and ends
 * with an OperationCanceledException.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Shared.Popups;
using Slots.Common.BlockingAction;
using Slots.Common.Helpers;
using Monosyne;
using Monosyne.Ext;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Popups.SomethingWentWrong;
using TelmeRia.Slot.Slot.Slot356.ReSpins.DoubleReSpins.Sticky;
using TelmeRia.Slot.Slot.Slot409.Configs;
using TelmeRia.Slot.Slot.Slot409.ReSpins.IconsSetter;

namespace TelmeRia.Slot.Slot.Slot409.ReSpins.Sticky
{
    internal class Slot409StickyIconsController
    {
        private readonly IMachineOpenPopupManager _machineOpenPopupManager;
        private readonly Slot409StickyPriceProvider _stickyPriceProvider;
        private readonly Slot356StickyIconDataProvider _stickyIconDataProvider;
        private readonly TelmeRia.Shared.Slot.Components.StickyIcons.IStickyIconController _stickyIconController;
        private readonly Slot409IconsConfig _iconsConfig;
        private readonly ISlot409RsIconSetter _iconsSetter;

        public Slot409StickyIconsController(
            ISlot409RsIconSetter iconsSetter,
            Slot409StickyPriceProvider stickyPriceProvider,
            Slot356StickyIconDataProvider stickyIconDataProvider,
            TelmeRia.Shared.Slot.Components.StickyIcons.IStickyIconController stickyIconController,
            Slot409IconsConfig iconsConfig,
            IMachineOpenPopupManager machineOpenPopupManager)
        {
            _iconsSetter = iconsSetter;
            _stickyPriceProvider = stickyPriceProvider;
            _stickyIconDataProvider = stickyIconDataProvider;
            _stickyIconController = stickyIconController;
            _iconsConfig = iconsConfig;
            _machineOpenPopupManager = machineOpenPopupManager;
        }

        public async Task StickAndSetUpIconsAsync(CancellationToken token)
        {
            // The check runs outside the try block, so a failed check ends the call before any new
            // icon is placed.
            await VerifyAsync(_stickyIconDataProvider.GetAllIconIndexes(), token);

            try
            {
                // Only indexes not already in ExistingPositions are returned, so icons stuck in
                // earlier rounds are not placed twice. A null or empty result ends the call with
                // nothing to do.
                var newIndexes = _stickyIconDataProvider.GetNewIconIndexes(_stickyIconController.ExistingPositions);
                if (newIndexes.IsNullOrEmpty())
                {
                    return;
                }

                var tasks = new System.Collections.Generic.List<Task>();
                foreach (var itemIndex in newIndexes)
                {
                    token.ThrowIfCancellationRequested();
                    // Each icon's task is started right away, so the icons animate in together
                    // rather than one after another.
                    tasks.Add(StickAndSetupSingleIconAsync(itemIndex, token).WithCancellation(token));
                }
                
                await Task.WhenAll(tasks);
            }
            catch (OperationCanceledException) when (token.IsCancellationRequested)
            {
                throw;
            }
            catch (Exception)
            {
                await ShowSomethingWentWrongPopup(token);
            }
        }

        private async Task VerifyAsync(System.Collections.Generic.IList<IconIndex> iconIndexes, CancellationToken token)
        {
            // The check fails when some existing position is absent from the full list. With
            // existing {(1,0),(2,1)} and a list holding only (1,0), the point (2,1) remains, so
            // the popup is shown.
            if (!_stickyIconController.ExistingPositions.Except(iconIndexes.Select(i => i.AsPoint())).IsNullOrEmpty())
            {
                await ShowSomethingWentWrongPopup(token);
            }
        }

        private async Task StickAndSetupSingleIconAsync(IconIndex index, CancellationToken token)
        {
            // A symbol with no configured sticky tag is skipped silently.
            if (TryGetStickyInfo(index.DrawableIndex, out var info))
            {
                var icon = await _stickyIconController
                    .StickAsync<Slot409StickyIconUiControl>(info.Value.Key, index.AsPoint(), token).WithCancellation(token);
                // The price is set before Anim is posted, so the icon already shows its value when
                // the animation plays.
                icon.SetValue(_stickyPriceProvider.GetIconPrice(index.DrawableIndex, index));
                icon.IconIndex = index;
                // Once the sticky icon covers the cell, the reel icon at that position is set to
                // empty.
                _iconsSetter.SetEmptyIconByPosition(index);
                icon.Anim();
            }
        }
        
        private bool TryGetStickyInfo(int iconid, out System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.IList<int>>? info)
        {
            // Each entry is cast to a nullable KeyValuePair, so that FirstOrDefault gives null on
            // no match instead of a default pair with a null key. If an id appears under several
            // tags, the first in enumeration order wins.
            info = _iconsConfig.StickyIconsByTag
                .Where(x => x.Value.Contains(iconid))
                .Select(x => (System.Collections.Generic.KeyValuePair<string, System.Collections.Generic.IList<int>>?)x)
                .FirstOrDefault();
            return info.HasValue;
        }

        private async Task ShowSomethingWentWrongPopup(CancellationToken token)
        {
            var result = await _machineOpenPopupManager
                .OpenPopupAsync<SlotSomethingWentWrongPopupController, Unit, Unit>(
                    Unit.Nothing, token, BlockingActionCommandType.TimeLimit, true);

            // The popup is awaited and its result is unused. The method then always throws, so
            // every caller stops at this point.
            throw new OperationCanceledException();
        }

        public void RemoveAll()
        {
            _stickyIconController.RemoveIcons();
        }
    }
}
