/*
 * Changes symbols and motion on the regular engine's reels for the hold-scatter feature.
 * StartNudging takes the reels that hold the given icons. On each one it writes the first symbol
 * of the response's view reel into the row just above the first visible row, then starts that reel
 * at a slow fixed speed. ProcessMovingReel later loads that reel's win tapes from the same
 * response. It then hands the reel to the moving calculator, which sets up braking. Row numbers
 * are adjusted by whether the entity cache has a row -1, which decides if visible rows start at 0
 * or at 1.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.MultiEngine;
using Monosyne;
using Monosyne.Ext.Utils;
using ReelsEngine;
using ReelsEngine.Components;
using Slots.Common.Utils;
using ReelMapping = TelmeRia.Slot.MultiEngine.MultiEngineReelMapping;

namespace TelmeRia.Slot.Slot.Slot317.HoldScat
{
    internal class Slot317HoldScatIconOperationController
    {
        private readonly Slot317HoldScatRegularEngineProvider _regularEngineProvider;
        private readonly Slot317HoldScatMovingCalculator _movingCalculator;
        /// <summary>
        /// Resolved on first use, because the engine behind the provider is itself resolved lazily.
        /// </summary>
        private readonly Lazy<Monosyne.Entities.Index> _drawableIndex;

        private TelmeRia.Core.IReelEngine ReelEngine => _regularEngineProvider.ReelEngine;
        private IIconEnumerator IconEnumerator => _regularEngineProvider.IconEnumerator;
        private ReelMapping ReelMapping => _regularEngineProvider.ReelMapping; 

        /// <summary>
        /// Positive vertical speed of 300, used only for nudging and independent of the spin
        /// config.
        /// </summary>
        private Vector2D NudgeVelocity => new Vector2D(0f, 300f);
        /// <summary>
        /// Passed to ReelEngine.Start as the acceleration duration of a nudge.
        /// </summary>
        private const int AccelerationTime = 30;

        public Slot317HoldScatIconOperationController(
            Slot317HoldScatRegularEngineProvider regularEngineProvider, Slot317HoldScatMovingCalculator movingCalculator)
        {
            _regularEngineProvider = regularEngineProvider;
            _movingCalculator = movingCalculator;

            _movingCalculator = movingCalculator;

            _drawableIndex = new Lazy<Monosyne.Entities.Index>(() =>
                _regularEngineProvider.ReelEngine.EntitiesEngine.GetComponentIndex(ComponentNames.DrawableIndex)); 
        }

        public void StartNudging(SpinResponse response, IList<IconIndex> icons)
        {
            var viewReels = ExtractViewReels(response);
             // Distinct reels mean a reel holding several of the icons is started only once.
             icons.Select(x => x.Reel).Distinct().ForEach(reel =>
            {
                StartMoving(viewReels[reel], reel);
            });
        }

        public void ProcessMovingReel(SpinResponse response, int reelIndex)
        {
            var viewReels = ExtractViewReels(response);
            // The win tapes are set before CorrectReel, so the reel's tapes already come from this
            // response when its braking is set up.
            IconEnumerator.SetWinTapes(reelIndex, viewReels[reelIndex]);
            _movingCalculator.CorrectReel(reelIndex);
        }

        public void ReplaceToRandomIcons(IList<IconIndex> icons, IList<int> iconsToReplace)
        {
            var firstLineShift = IsFirstLineShifted() ? 1 : 0;
            icons.ForEach(x =>
            {
                // Each icon draws its own random replacement, so two icons can get the same id.
                Substitute(x.Reel, x.Line + firstLineShift, iconsToReplace.RandomElement());
            });
        }

        /// <summary>
        /// Picks out, from the full response, only the view reels that the regular engine's mapping
        /// covers, indexed by that engine's reels.
        /// </summary>
        public List<List<int>> ExtractViewReels(SpinResponse response)
        {
            var viewReels = response.ViewReels;
            return ReelMapping.ExtractSubViewReels(viewReels);
        }

        private void StartMoving(List<int> viewReel, int reelIndex)
        {
            // Targets the row just above the first visible one: row 0 when rows are shifted,
            // otherwise row -1.
            var line = IsFirstLineShifted() ? 0 : -1; 
            Substitute(reelIndex, line, viewReel[0]);
            ReelEngine.Start(reelIndex, NudgeVelocity, AccelerationTime);
        }

        private bool IsFirstLineShifted()
        {
            // Only reel 0 is checked, and the result is applied to every reel.
            return !ReelEngine.EntityCache.TryGet(reel: 0, line: -1, out _);
        }

        private void Substitute(int reel, int line, int id)
        {
            // Rows with no force-stopped entity are skipped without error.
            var entity =  ReelEngine.GetForceStopedEntity(reel, line);
            entity?.Set(_drawableIndex.Value, id);
        }
    }
}
