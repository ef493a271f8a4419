/*
 * Builds one win action that plays the "anim" animation on every icon position the icons provider
 * reports. The provider is queried on each GetAction call, so the animated set follows its state
 * at that moment.
 */
using System.Linq;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.ReelEngineInfra;
using TelmeRia.Slot.Actions;
using Monosyne.Actions.Interval;

namespace TelmeRia.Shared.Slot.Actions.Win
{
    public class SlotIconsWinAnimationProvider : ISlotActionProvider
    {
        private readonly IWinAnimationIconsProvider _dataProvider;
        private readonly IReelEngine _reelEngine;

        public SlotIconsWinAnimationProvider(IWinAnimationIconsProvider dataProvider, IReelEngine reelEngine)
        {
            _dataProvider = dataProvider;
            _reelEngine = reelEngine;
        }

        public AbstractIntervalAction GetAction()
        {
            // Each position maps to the reel engine's animation for that reel and line, and the
            // ParallelInterval runs all of them side by side.
            return new ParallelInterval(_dataProvider.GetIcons()
                .Select(index => _reelEngine.GetIconAnimation(index.Reel, index.Line, "anim"))
                .ToList());
        }
    }
}
