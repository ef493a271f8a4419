/*
 * Prepares the fake reel strips that every icon enumerator spins through, replacing the gold wild
 * with random non-gold wilds in certain cases. Both public methods fetch reels from the provider,
 * optionally rewrite them through ReplaceIcon, and then hand the same lists to each enumerator.
 * They differ only in the test that triggers the replacement.
 */
using System.Collections.Generic;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Slot.Slot.Slot384.Configs;
using TelmeRia.Slot.Slot.Slot384.Model;
using Monosyne.Ext.Utils;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot384.FakeReels
{
    public class Slot384FakeReelsController : IFakeReelsController, ISlot384FakeReelsController
    {
        private readonly IMultiEngineIconEnumerators _iconEnumerators;
        private readonly IFakeReelsProvider _fakeReelsProvider;
        private readonly Slot384IconsConfig _iconsConfig;
        private readonly ICondition _isFreeSpin;
        private readonly IResponseProvider<Slot384MaasSpinModel> _responseProvider;

        public Slot384FakeReelsController(
            IMultiEngineIconEnumerators iconEnumerators,
            IFakeReelsProvider fakeReelsProvider,
            Slot384IconsConfig iconsConfig,
            IConditionProvider conditionProvider,
            IResponseProvider<Slot384MaasSpinModel> responseProvider)
        {
            _iconEnumerators = iconEnumerators;
            _fakeReelsProvider = fakeReelsProvider;
            _iconsConfig = iconsConfig;
            _responseProvider = responseProvider;

            // Free spin state is read through the condition named IsAnyFreeSpin, which
            // UpdateFakeReels checks on every call.
            _isFreeSpin = conditionProvider.GetCondition<ICondition>("IsAnyFreeSpin");
        }

        public void UpdateFakeReels()
        {
            var fakeReels = _fakeReelsProvider.GetFakeReels();
            if (!_isFreeSpin.IsSatisfied())
            {
                ReplaceIcon(fakeReels, _iconsConfig.GoldWildIconId, _iconsConfig.WildIconsWithoutGold);
            }

            foreach (var iconEnumerator in _iconEnumerators.IconEnumerators)
            {
                iconEnumerator.SetSpinedReels(fakeReels);
            }
        }
        
        public void UpdateFakeReelsBeforeSpin()
        {
            var fakeReels = _fakeReelsProvider.GetFakeReels();
            
            // A null Current response makes this comparison false, so the gold wild stays. It is
            // only swapped out when the next route is exactly "spin".
            if (_responseProvider.Current?.NextRoute == "spin")
            {
                ReplaceIcon(fakeReels, _iconsConfig.GoldWildIconId, _iconsConfig.WildIconsWithoutGold);
            }
            
            foreach (var iconEnumerator in _iconEnumerators.IconEnumerators)
            {
                iconEnumerator.SetSpinedReels(fakeReels);
            }
        }

        /// <summary>
        /// Edits the lists in place and draws a new random replacement for each matching cell, so a
        /// reel [3, 2, 2] can become [3, 15, 19].
        /// </summary>
        private void ReplaceIcon(
            List<List<int>> fakeReels,
            int iconToBeReplaced,
            List<int> replacementIcons)
        {
            fakeReels.For((reels, reel, line) =>
            {
                if (reels[reel][line] == iconToBeReplaced)
                {
                    reels[reel][line] = replacementIcons.RandomElement();
                }
            });
        }
    }
}
