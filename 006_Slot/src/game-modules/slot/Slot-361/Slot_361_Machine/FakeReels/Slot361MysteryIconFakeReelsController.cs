/*
 * Rebuilds the fake reel strips each engine spins with, handling the mystery icon.
 * UpdateFakeReelsBeforeSpin swaps each mystery icon for a random non-mystery icon from the same
 * reel. UpdateFakeReels instead applies the mystery values from the current spin response. Both
 * get new reels from the provider, edit them, transpose them and pass them to the matching
 * engine's icon enumerator. Because of this, each call starts from the config reels, not from
 * earlier edits.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot355.Features.FakeReels;
using TelmeRia.Slot.Slot.Slot361.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot361.Configs;
using TelmeRia.Slot.Slot.Slot361.Model;
using Monosyne.Ext.Utils;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot361.FakeReels
{
    public class Slot361MysteryIconFakeReelsController : IFakeReelsController
    {
        private readonly IMultiEngineIconEnumerators _iconEnumerators;
        private readonly IMultiEngineFakeReelsProvider _fakeReelsProvider;
        private readonly IResponseProvider<Slot361MaasSpinModel> _maasSpinResponseProvider;
        private readonly Slot361IconsConfig _iconsConfig;
        private readonly Slot361ParamsConfig _paramsConfig;
        private readonly Slot361FakeReelsConfig _fakeReelsConfig;

        public Slot361MysteryIconFakeReelsController(
            IMultiEngineIconEnumerators iconEnumerators,
            IMultiEngineFakeReelsProvider fakeReelsProvider,
            IResponseProvider<Slot361MaasSpinModel> maasSpinResponseProvider,
            Slot361IconsConfig iconsConfig,
            Slot361ParamsConfig paramsConfig,
            Slot361FakeReelsConfig fakeReelsConfig)
        {
            _iconEnumerators = iconEnumerators;
            _fakeReelsProvider = fakeReelsProvider;
            _maasSpinResponseProvider = maasSpinResponseProvider;
            _iconsConfig = iconsConfig;
            _paramsConfig = paramsConfig;
            _fakeReelsConfig = fakeReelsConfig;
        }

        public void UpdateFakeReels()
        {
            // Current may be null. In that case the reels are passed on unedited.
            Slot361MysteryFakeReelsReplacementDto mysteryIcons = _maasSpinResponseProvider.Current?.MysteryFakeReels;

            // Stops before AnimEngine, so with the defaults engines 0 to 14 are updated and engine
            // 15 is not.
            for (int engineIndex = 0; engineIndex < _paramsConfig.AnimEngine; engineIndex++)
            {
                var reels = _fakeReelsProvider.GetFakeReels(engineIndex);
                ReplaceMysteryIcons(reels, mysteryIcons, engineIndex);
                var transposedReels = reels.Transpose();
                _iconEnumerators.IconEnumerators[engineIndex].SetSpinedReels(transposedReels);
            }
        }

        private void ReplaceMysteryIcons(List<List<int>> fakeReels, Slot361MysteryFakeReelsReplacementDto mysteryIcons,
            int index)
        {
            if (mysteryIcons == null)
            {
                return;
            }

            // The middle engine (7 by default) uses MystMiddle, and every other engine uses
            // OtherMyst.
            int toReplace = index == _paramsConfig.MiddleEngine ? mysteryIcons.MystMiddle : mysteryIcons.OtherMyst;
            // A value equal to MysteryToReplace (12 by default) skips per-icon swapping: the first
            // list is replaced by that engine's preset reel and the others stay as they are.
            if (toReplace == _iconsConfig.MysteryToReplace)
            {
                fakeReels[0] = _fakeReelsConfig.MysteryFakeReels[index];
                return;
            }

            // Otherwise every cell holding MysteryIcon takes the response value. With OtherMyst 5,
            // each 13 becomes 5 on every engine except the middle one.
            fakeReels
                .For((reels, reel, line) =>
                {
                    if (reels[reel][line] == _iconsConfig.MysteryIcon)
                    {
                        reels[reel][line] = toReplace;
                    }
                });
        }

        public void UpdateFakeReelsBeforeSpin()
        {
            // Unlike UpdateFakeReels, this covers every enumerator, including any at or above
            // AnimEngine, and does not read the spin response.
            for (int engineIndex = 0; engineIndex < _iconEnumerators.IconEnumerators.Count; engineIndex++)
            {
                var engine = _iconEnumerators.IconEnumerators[engineIndex];
                var reels = _fakeReelsProvider.GetFakeReels(engineIndex);
                ReplaceMysteryIconBeforeSpin(reels);
                var transposedReels = reels.Transpose();
                engine.SetSpinedReels(transposedReels);
            }
        }

        private void ReplaceMysteryIconBeforeSpin(List<List<int>> fakeReels)
        {
            foreach (List<int> reel in fakeReels)
            {
                // The pool is built before any swap, so replacements come only from this reel's
                // own non-mystery icons.
                List<int> allIconsWithoutMystery = reel.Where(x => x != _iconsConfig.MysteryIcon).ToList();
                for (int i = 0; i < reel.Count; i++)
                {
                    if (reel[i] == _iconsConfig.MysteryIcon)
                    {
                        reel[i] = allIconsWithoutMystery.RandomElement();
                    }
                }
            }
        }
    }
}
