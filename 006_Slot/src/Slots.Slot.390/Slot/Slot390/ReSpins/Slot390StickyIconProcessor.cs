/*
 * Turns the current sticky-icon positions into on-screen sticky icons during re-spins.
 * ProcessStickyIconsAsync starts ProcessIconInfoAsync for every reported position. It may play one
 * landing sound, waits for all the icons, and then refreshes the jackpot counters. For each icon,
 * StickAsync picks the green, gold or red control, or none, from the icon id, the mystery
 * replacements in the current spin response and the locked-row state. ProcessIconInfoAsync then
 * works out the value that the control shows. IsGreenIconAllowedToLand and the value rules in
 * ProcessIconInfoAsync test the same two conditions. A change to one of them must be matched in
 * the other, or a green icon could show a coin value, or the reverse.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Core.Sounds;
using TelmeRia.Shared.Maas.Model;
using TelmeRia.Shared.Slot.Components.StickyIcons;
using TelmeRia.Shared;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot390.Config;
using TelmeRia.Slot.Slot.Slot390.Model;
using TelmeRia.Slot.Slot.Slot390.Providers.ReSpins;
using TelmeRia.Slot.Slot.Slot390.ReSpins.Controllers;
using TelmeRia.Slot.Slot.Slot390.ReSpins.Sticky;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot390.ReSpins
{
    public class Slot390StickyIconProcessor : ISlot390StickyIconProcessor
    {
        private const string ScatterLandingSound = "icon_landing_15_sound";
        private readonly IStickyIconController _stickyIconController;
        private readonly ISlot390StickyIconProvider _stickyIconsProvider;
        private readonly ISlot390StickyValueProvider _stickyValueProvider;
        private readonly Slot390IconsConfig _iconsConfig;
        private readonly Lazy<ContainerNode> _grid;
        private readonly IResponseProvider<Slot390MaasSpinModel> _responseProvider;
        private readonly ISlot390MultipliesProvider _multipliesProvider;
        private readonly ISlot390LockedRowsProvider _lockedRowsProvider;
        private readonly Lazy<SoundPlayerNode> _scatterLandingSound;
        private readonly Slot390StickyJackpotCounterController _jackpotCounterController;

        public Slot390StickyIconProcessor(
            IStickyIconController stickyIconController,
            ISlot390StickyIconProvider stickyIconsProvider,
            ISlot390StickyValueProvider stickyValueProvider,
            Slot390IconsConfig iconsConfig,
            ISlotSceneProvider sceneProvider,
            IResponseProvider<Slot390MaasSpinModel> responseProvider,
            ISlot390MultipliesProvider multipliesProvider,
            ISlot390LockedRowsProvider lockedRowsProvider,
            Slot390StickyJackpotCounterController jackpotCounterController)
        {
            _stickyIconController = stickyIconController;
            _stickyIconsProvider = stickyIconsProvider;
            _stickyValueProvider = stickyValueProvider;
            _iconsConfig = iconsConfig;
            _responseProvider = responseProvider;
            _multipliesProvider = multipliesProvider;
            _lockedRowsProvider = lockedRowsProvider;
            _jackpotCounterController = jackpotCounterController;
            // Both scene lookups are deferred until first use, because the scenes may not be
            // loaded when this object is constructed.
            _grid = new Lazy<ContainerNode>(() => sceneProvider.SlotScene.FindById<ContainerNode>("separators"));
            _scatterLandingSound =
                new Lazy<SoundPlayerNode>(() => sceneProvider.SoundScene.FindById<ControlNode>(ScatterLandingSound).ExtractSound());
        }

        public async Task ProcessStickyIconsAsync(
            bool isAnimated,
            bool isRecovery,
            CancellationToken token)
        {
            // Each position is looked up again through GetStickyIcon, so the drawable index comes
            // from the provider's current state for that reel and line.
            IList<IconIndex> stickyIcons = _stickyIconsProvider.GetStickyIcons();
            var iconAnimationsTask = new List<Task>();
            foreach (IconIndex index in stickyIcons)
            {
                IconIndex icon = _stickyIconsProvider.GetStickyIcon(index.Reel, index.Line);
                iconAnimationsTask.Add(ProcessIconInfoAsync(icon, isAnimated, isRecovery, token));
            }

            // The sound plays once for the whole batch and is started before the animations are
            // awaited, so it plays while the icons land. If ExtractSound gives null, nothing
            // plays.
            if (ShouldPlayLandingSound(iconAnimationsTask, isRecovery, isAnimated))
            {
                _scatterLandingSound.Value?.PlaySound();
            }

            // The counters are updated only after every icon has finished its show animation.
            await Task.WhenAll(iconAnimationsTask);
            await _jackpotCounterController.UpdateCountersAsync(token, false);
        }

        public async Task ProcessIconInfoAsync(
            IconIndex icon,
            bool isAnimated,
            bool isRecovery,
            CancellationToken token)
        {
            int iconId = icon.DrawableIndex;
            Monosyne.Point iconPosition = icon.AsPoint();
            // A position that already holds a sticky icon is skipped. Calling this again on a
            // later spin therefore adds only newly landed icons.
            if (_stickyIconController.IsExists(iconPosition))
            {
                return;
            }

            // A null result means the icon id belongs to none of the green, coin or jackpot
            // groups, so nothing is shown.
            ISlot390StickyIcon stickyIcon = await StickAsync(iconId, iconPosition, token); 
            if (stickyIcon == null)
            {
                return;
            }

            stickyIcon.IconId = iconId;
            // The provider's value is the default. The two checks below can replace it with a
            // multiplier.
            long value = _stickyValueProvider.GetIconValue(iconId, iconPosition, false, false, false);
            bool isUnderLockedZone = _lockedRowsProvider.IsIconUnderLockedZone(iconPosition);
            // This branch applies to icons that a mystery replacement turned from a multiplier
            // icon into something else, when the position has a positive green multiplier. Under a
            // locked zone the icon's default multiplier wins over the position's green multiplier.
            if (HasIconReplacementFromGreen(iconId, iconPosition) &&
                _multipliesProvider.GetGreenMultiplierForPosition(iconPosition) > 0)
            {
                value = isUnderLockedZone
                    ? _multipliesProvider.GetDefaultMultiplier(iconId)
                    : _multipliesProvider.GetGreenMultiplierForPosition(iconPosition);
            }

            // A multiplier icon under a locked zone always shows its default multiplier.
            // HasIconReplacementFromGreen returns false for multiplier ids, so only this check
            // applies to them.
            if (isUnderLockedZone && _iconsConfig.RsMultiplierIconIds.Contains(iconId))
            {
                value = _multipliesProvider.GetDefaultMultiplier(iconId);
            }

            await stickyIcon.ShowAsync(value, token);
        }

        private async Task<ISlot390StickyIcon> StickAsync(int iconId, Monosyne.Point iconPosition, CancellationToken token)
        {
            // The green check comes first, so a coin or jackpot id that was replaced from a
            // multiplier icon is drawn as green, not as gold or red.
            if (IsGreenIconAllowedToLand(iconId, iconPosition))
            {
                return await _stickyIconController
                    .StickAsync<Slot390GreenStickyIconUiControl>(iconId.ToString(), iconPosition, token);
            }
            
            if (_iconsConfig.RsCoinIconIds.Contains(iconId))
            {
                return await _stickyIconController
                    .StickAsync<Slot390GoldStickyIconUiControl>(iconId.ToString(), iconPosition, token);
            }

            if (_iconsConfig.RsJackpotIconIds.Contains(iconId))
            {
                return await _stickyIconController
                    .StickAsync<Slot390RedStickyIconUiControl>(iconId.ToString(), iconPosition, token);
            }

            return null;
        }

        private bool IsGreenIconAllowedToLand(int iconId, Monosyne.Point iconPosition)
        {
            // Green lands in two cases: the icon was replaced from a multiplier icon and its
            // position has a positive green multiplier, or it is a multiplier icon under a locked
            // zone.
            return (HasIconReplacementFromGreen(iconId, iconPosition) &&
                    _multipliesProvider.GetGreenMultiplierForPosition(iconPosition) > 0)
                   || (_lockedRowsProvider.IsIconUnderLockedZone(iconPosition) &&
                       _iconsConfig.RsMultiplierIconIds.Contains(iconId));
        }

        private bool HasIconReplacementFromGreen(int iconId, Monosyne.Point iconPosition)
        {
            // A missing response or replacement list, or an icon that is itself a multiplier id,
            // gives false. The null-conditional also covers a null Current.
            if (_responseProvider.Current?.MysteryIconReplacements == null ||
                _iconsConfig.RsMultiplierIconIds.Contains(iconId))
            {
                return false;
            }

            // The first replacement that matches the position and target id is used. Replacements
            // that come from the plain green icon without a multiplier are ignored.
            global::TelmeRia.Shared.Maas.Model.MysteryIconReplacement.SlotMysteryIconReplacementModel replacement =
                _responseProvider.Current.MysteryIconReplacements.IconReplacements.FirstOrDefault(r => r.Position.X == iconPosition.X
                    && r.Position.Y == iconPosition.Y
                    && r.ToIconId == iconId
                    && r.FromIconId != _iconsConfig.GreenIconWithoutMultiplier);
            // The result is true only when the matched replacement's source icon is a multiplier
            // icon.
            return replacement != null && _iconsConfig.RsMultiplierIconIds.Contains(replacement.FromIconId);
        }

        private bool ShouldPlayLandingSound(List<Task> iconAnimationsTask, bool isRecovery, bool isAnimated)
        {
            // The sound needs at least one icon to process, a normal (non-recovery) run, and
            // animation enabled.
            return iconAnimationsTask.IsNullOrEmpty() is false && isRecovery is false && isAnimated;
        }

        public void RemoveIcons()
        {
            _stickyIconController.RemoveIcons();
        }
    }
}
