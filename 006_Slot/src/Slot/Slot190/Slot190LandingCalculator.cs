/*
 * Tells the base landing calculator whether a cell counts for landing by checking the reel
 * engine's sticky entities instead of the view reels. A reel that holds any sticky entity is
 * excluded as a whole.
 */
using TelmeRia.Core.Icons;
using TelmeRia.Slot.Components.LandingAnimator;
using TelmeRia.Slot.Slot.Slot190;
using Monosyne.Entities;
using ReelsEngine.Components;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.ReelEngineInfra;

namespace TelmeRia.Slot.Slot.Slot190
{
    internal class Slot190LandingCalculator : LandingCalculator
    {
        private readonly ReelEngine _engine;
        private readonly Index _reelIndex;

        public Slot190LandingCalculator(IList<int> iconsCountPerReel, 
            IList<int> iconIds, 
            int minimumIconsToWin, 
            ReelEngine engine) 
            : base(iconsCountPerReel, iconIds, minimumIconsToWin)
        {
            _engine = engine;
            _reelIndex = _engine.EntitiesEngine.GetComponentIndex(ComponentNames.ReelIndex);
        }

        protected override bool IsIconOnReel(List<List<int>> viewReels, int reelIndex, int lineIndex)
        {
            // viewReels and lineIndex do not change the result, so every line of one reel gets the
            // same answer.
            return _engine.EntitiesEngine.GetStickyEntities().Array.FirstOrDefault(i => i.Get<int>(_reelIndex) == reelIndex) == null;
        }
    }
}
