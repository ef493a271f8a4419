/*
 * Sticks the provider's sticky icons over the reels. Each index from GetStickyIcons is looked up
 * again with GetStickyIcon, which reads its icon id from the current view reels. Each icon is then
 * stuck, valued and shown on its own task. A position that already holds a sticky icon is skipped,
 * which makes a repeat call cheap. RemoveIcons clears everything through the same controller.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Slot.Slot.Slot354.Configs;
using TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Cash;

namespace TelmeRia.Slot.Slot.Slot354.Features.ReSpin.Sticky
{
    /// <summary>
    /// Sticks slot 354's sticky icons (the provider's) that are not stuck yet over the reels (as Slot390StickyIconProcessor):
    /// each shows its chip's value, a jackpot icon its jackpot's state; with the win animation when animated.
    /// </summary>
    public class Slot354StickyIconProcessor : ISlot354StickyIconProcessor
    {
        private readonly IStickyIconController _stickyIconController;
        private readonly ISlot354StickyIconProvider _stickyIconsProvider;
        private readonly ISlot354ChipsValueProvider _chipsValueProvider;
        private readonly Slot354IconsConfig _iconsConfig;

        public Slot354StickyIconProcessor(
            IStickyIconController stickyIconController,
            ISlot354StickyIconProvider stickyIconsProvider,
            ISlot354ChipsValueProvider chipsValueProvider,
            Slot354IconsConfig iconsConfig)
        {
            _stickyIconController = stickyIconController;
            _stickyIconsProvider = stickyIconsProvider;
            _chipsValueProvider = chipsValueProvider;
            _iconsConfig = iconsConfig;
        }

        public async Task ProcessStickyIconsAsync(bool isAnimated, bool isRecovery, CancellationToken token)
        {
            // All icon tasks are started before any is awaited, so their show animations run
            // together. With no sticky icons, the list is empty and WhenAll completes at once.
            var iconAnimationsTask = new List<Task>();
            foreach (IconIndex index in _stickyIconsProvider.GetStickyIcons())
            {
                // The index is looked up again by reel and line, so the id comes from the current
                // view reels. The index from the list may not carry it: from a spin, the provider
                // already builds it this way, but from the start game it is the found index.
                iconAnimationsTask.Add(ProcessIconAsync(_stickyIconsProvider.GetStickyIcon(index.Reel, index.Line), isAnimated, token));
            }

            await Task.WhenAll(iconAnimationsTask);
        }

        private async Task ProcessIconAsync(IconIndex icon, bool isAnimated, CancellationToken token)
        {
            var iconId = icon.DrawableIndex;
            var position = icon.AsPoint();
            // Guard against sticking a second icon on a position that is already stuck, for
            // example when this runs again during one round of re-spins.
            if (_stickyIconController.IsExists(position))
            {
                return;
            }

            var stickyIcon = await _stickyIconController.StickAsync<Slot354StickyIconUiControl>(iconId.ToString(), position, token);
            // The controller may return no control, and then that icon is skipped.
            if (stickyIcon == null)
            {
                return;
            }

            var isJackpot = _iconsConfig.JackpotCashIcons.Contains(iconId);
            // The scatter wheel icon always shows 0. Every other icon asks for its chip value at
            // its position, and the jackpot flag is set when the id is in JackpotCashIcons.
            stickyIcon.SetCoinValue(iconId == _iconsConfig.ScatterWheelIconId ? 0 : _chipsValueProvider.GetChipValue(iconId, position, false, isJackpot));
            // When the id has no jackpot state, TryGetValue leaves jackpotState at its type's
            // default, and that default is what ShowAsync receives.
            _iconsConfig.JackpotCashIconStateMapping.TryGetValue(iconId, out var jackpotState);
            await stickyIcon.ShowAsync(isAnimated, token, jackpotState);
        }

        public void RemoveIcons()
        {
            _stickyIconController.RemoveIcons();
        }
    }
}
