/*
 * Masks the respin fake reels after another controller has filled them. UpdateFakeReels first lets
 * the wrapped controller run. It then visits every entity of every reel on each configured engine,
 * and sets to the configured empty icon any entity whose position Y is not 0. The wrapped
 * controller is assumed to have already assigned its icons, so only the entities at Y 0 keep what
 * it drew.
 */
using Monosyne;
using TelmeRia.Core;
using TelmeRia.Shared.Slot.FakeReels;
using TelmeRia.Shared.Slot.MultiEngine;
using TelmeRia.Slot.Slot.Slot290.Config.FakeReels;
using System.Collections.Generic;
using ReelsEngine.EntityTools;

namespace TelmeRia.Slot.Slot.Slot290.ReSpins.FakeReels
{
    public class Slot290ReSpinsFakeReelMaskerIconsControllerDecorator : IFakeReelsController
    {
        private readonly Slot290FakeReelsConfig _fakeReelsConfig;

        private readonly IFakeReelsController _decoree;

        private readonly IMultiReelEngine _multiReelEngine;

        private readonly IList<int> _engineIndexes;

        public Slot290ReSpinsFakeReelMaskerIconsControllerDecorator(Slot290FakeReelsConfig fakeReelsConfig, IFakeReelsController decoree, IMultiReelEngine multiReelEngine, IList<int> engineIndexes)
        {
            _fakeReelsConfig = fakeReelsConfig;
            _decoree = decoree;
            _multiReelEngine = multiReelEngine;
            _engineIndexes = engineIndexes;
        }

        public void UpdateFakeReels()
        {
            // The inner update must run first; masking first would let the decoree overwrite the
            // empty icons again.
            _decoree.UpdateFakeReels();
            UpdateMaskedIcons();
        }

        private void UpdateMaskedIcons()
        {
            foreach (int engineIndex in _engineIndexes)
            {
                UpdateMaskedIconsForEngine(engineIndex);
            }
        }

        private void UpdateMaskedIconsForEngine(int engineIndex)
        {
            ReelEngine engine = _multiReelEngine.ReelEngines[engineIndex];
            for (int reelIndex = 0; reelIndex < engine.ReelConfig.ReelCount; reelIndex++)
            {
                var entities = engine.EntityCache[reelIndex];
                for (int j = 0; j < entities.Length; j++)
                {
                    // Example: entities at Y 0, 120 and 240 end as their assigned icon, empty and
                    // empty.
                    if (entities[j].Get(engine.EntityComponents.Position).Y != 0)
                    {
                        entities[j].Set(engine.EntityComponents.DrawableIndex, _fakeReelsConfig.EmptyIcon);
                    }
                }
            }
        }
    }
}
