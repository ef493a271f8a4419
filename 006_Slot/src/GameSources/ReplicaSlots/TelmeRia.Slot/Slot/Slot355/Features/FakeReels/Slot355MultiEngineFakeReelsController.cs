/*
 * Rebuilds the fake reel strips shown while spinning for every reel engine, then pushes them into
 * that engine's icon enumerator. Engine i is paired with the fake reels the provider returns for
 * index i. Each update edits the mystery placeholder cells of the provider's lists in place,
 * transposes the grid and hands it to the enumerator through SetSpinedReels. One path swaps the
 * placeholder for the current mystery icon. The other swaps it for ordinary icons taken from the
 * same strip.
 */
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.EnvironmentComponents.Decorators;
using TelmeRia.Shared.Slot.FakeReels;
using Monosyne.Ext.Utils;
using ReelsEngine;

namespace TelmeRia.Slot.Slot.Slot355.Features.FakeReels
{
    /// <summary>
    /// Replaces mystery icon on fake reels when creating fake reels.
    /// </summary>
    public class Slot355MultiEngineFakeReelsController : IFakeReelsController
    {
        private readonly IMultiEngineIconEnumerators _iconEnumerators;
        private readonly IMultiEngineFakeReelsProvider _fakeReelsProvider;
        private readonly ISlot355MultiEngineMysteryIconProvider _mysteryIconProvider;

        public Slot355MultiEngineFakeReelsController(IMultiEngineIconEnumerators iconEnumerators, IMultiEngineFakeReelsProvider fakeReelsProvider, ISlot355MultiEngineMysteryIconProvider mysteryIconProvider)
        {
            _iconEnumerators = iconEnumerators;
            _fakeReelsProvider = fakeReelsProvider;
            _mysteryIconProvider = mysteryIconProvider;
        }

        public void UpdateFakeReels()
        {
            for (int i = 0; i < _iconEnumerators.IconEnumerators.Count; i++)
            {
                IIconEnumerator iconEnumerator = _iconEnumerators.IconEnumerators[i];
                List<List<int>> fakeReels = _fakeReelsProvider.GetFakeReels(i);
                
                // The replacement works on the provider's layout, and only the edited grid is
                // transposed for the enumerator.
                ReplaceMysteryIcon(fakeReels);
                
                List<List<int>> transposedReels = fakeReels.Transpose();
                iconEnumerator.SetSpinedReels(transposedReels);
            }
        }
        
        public void UpdateFakeReelsBeforeSpin()
        {
            for (int i = 0; i < _iconEnumerators.IconEnumerators.Count; i++)
            {
                IIconEnumerator iconEnumerator = _iconEnumerators.IconEnumerators[i];
                List<List<int>> fakeReels = _fakeReelsProvider.GetFakeReels(i);
                
                ReplaceMysteryIconBeforeSpin(fakeReels);
                
                List<List<int>> transposedReels = fakeReels.Transpose();
                iconEnumerator.SetSpinedReels(transposedReels);
            }
        }

        /// <summary>
        /// Every cell equal to the placeholder takes the provider's mystery icon. Both values are
        /// read once per call and used for that engine's whole grid.
        /// </summary>
        private void ReplaceMysteryIcon(List<List<int>> fakeReels)
        {
            int iconToReplace = _mysteryIconProvider.GetMysteryIconPlaceholder();
            int mysteryIcon = _mysteryIconProvider.GetMysteryIcon();

            fakeReels.For((reels, reel, line) =>
            {
                if (reels[reel][line] == iconToReplace)
                {
                    reels[reel][line] = mysteryIcon;
                }
            });
        }
        
        private void ReplaceMysteryIconBeforeSpin(List<List<int>> fakeReels)
        {
            int mysteryIcon = _mysteryIconProvider.GetMysteryIconPlaceholder();
            
            foreach (List<int> fakeReelStrip in fakeReels)
            {
                // The pool is built from the strip before any cell is replaced and keeps
                // duplicates, so an icon that appears more often on the strip also appears more
                // often in the pool. For example, strip [4, P, 4, 7] gives the pool [4, 4, 7].
                List<int> availableIconsOnReel = fakeReelStrip.Where(x => x != mysteryIcon).ToList();
                for (int i = 0; i < fakeReelStrip.Count; i++)
                {
                    if (fakeReelStrip[i] == mysteryIcon)
                    {
                        fakeReelStrip[i] = availableIconsOnReel.RandomElement();
                    }
                }
            }
        }
    }
}
