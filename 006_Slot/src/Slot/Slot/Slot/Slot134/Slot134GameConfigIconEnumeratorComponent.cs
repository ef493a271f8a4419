/*
 * Builds the reel strips used during Slot134 spins, replacing icons that must not appear on a
 * given strip with random low icons. PrepareReels prepares the regular strip, then a base
 * free-spin strip, and derives the free-spin strip from that base right away. The
 * collectable-minigame strip is derived from the same base only when it is first needed. When free
 * spins start, the free spin mode id in the response picks which derived strip the icon enumerator
 * receives.
 */
using TelmeRia.Slot.SlotCommon;
using TelmeRia.Slot.Slot.Slot134.SubstituteWild;
using System;
using System.Collections.Generic;
using TelmeRia.Core.ReelNetAPI;
using System.Linq;

namespace TelmeRia.Slot.Slot.Slot134
{
    internal class Slot134GameConfigIconEnumeratorComponent : GameConfigIconEnumeratorComponent
    {
        private readonly Lazy<List<List<int>>> _collectibleReels;

        private List<List<int>> _baseFreeSpinsReels;

        public Slot134GameConfigIconEnumeratorComponent()
            : base(null)
        {
            // The lambda reads _baseFreeSpinsReels when Value is first requested, not now, so
            // PrepareReels must have filled that field before any collectable minigame starts.
            _collectibleReels = new Lazy<List<List<int>>>(() => InitReels(_baseFreeSpinsReels, GetCollectibleSubstituteIcon));
        }

        protected override void PrepareReels()
        {
            var spinedReels = _gameConfig.RegularSpinConfig.SpinedReels ?? _gameConfig.StaticConfig.SpinedReels;
            _regularSpinReels = _reelsPreparer.PrepareReels(spinedReels, _slotParams);

            // A free-spin config without its own reels falls back to the regular-spin reels chosen
            // above.
            var freeSpinReels = _gameConfig.FreeSpinConfig.SpinedReels ?? spinedReels;
            _baseFreeSpinsReels = _reelsPreparer.PrepareReels(freeSpinReels, _slotParams);

            _freeSpinReels = InitReels(_baseFreeSpinsReels, GetFreeSpinsSubstituteIcon);
        }

        protected override void OnStartGeneralFreeSpins(SpinResponse spinResponse)
        {
            var reels = GetReels(spinResponse.freeSpinModeId, _freeSpinReels);
            _iconEnumerator.SetSpinedReels(reels);
        }

        private List<List<int>> InitReels(List<List<int>> reels, Func<int, int> selector)
        {
            // Builds new lists and leaves the source untouched, so _baseFreeSpinsReels can be
            // reused for the second, collectible derivation.
            return reels.Select(reel => reel.Select(selector).ToList()).ToList();
        }

        private int GetFreeSpinsSubstituteIcon(int icon)
        {
            switch (icon)
            {
                case Slot134Constants.CollectableIconId:
                case Slot134Constants.ScatterIconId:
                    // Each matching position gets its own random draw, so two scatters on one reel
                    // may become different low icons.
                    return GetRandomIcon();
                default:
                    return icon;
            }
        }

        private int GetCollectibleSubstituteIcon(int icon)
        {
            switch (icon)
            {
                case Slot134Constants.WildIconId:
                case Slot134Constants.JackpotIconId:
                    return GetRandomIcon();
                default:
                    return icon;
            }
        }

        private List<List<int>> GetReels(int freeSpinModeId, List<List<int>> defaultReels)
        {
            // Mode ids 1 and 9 get the collectible strip; any other id, including -1, gets
            // defaultReels.
            return Slot134Helper.IsCollectableMinigame(freeSpinModeId) ? _collectibleReels.Value : defaultReels;
        }

        private int GetRandomIcon()
        {
            // Draws from the low-icon range given by StartLowIconId (6) and LowIconsCount (7).
            return RandomIconHelper.GetRandomIconByAmount(Slot134Constants.StartLowIconId, Slot134Constants.LowIconsCount);
        }
    }
}
