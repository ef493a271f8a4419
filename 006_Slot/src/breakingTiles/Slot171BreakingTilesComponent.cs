/*
 * Drives the breaking-tiles feature for machine 171, which has levels. The level is read from
 * progressive state id 3, and each level takes 20 broken tiles. The tiles and the progress bar are
 * kept at that level, and a "broken/20" text shows progress. After each break animation the text
 * is refreshed, and when a bonus finishes or is cancelled the new level is shown with a flashing
 * animation.
 */
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Components.BreakingTiles;
using TelmeRia.Slot.Slot.Slot154.BreakingTiles;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Slots.Common.Utils;
using System.Collections.Generic;
using System.Linq;
using TelmeRia.Shared.Slot.Events;
using TelmeRia.Slot.Slot.Slot171;
using Slots.Common.API.Model.Machine;
using Slots.Common;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso.RendererNodes;

namespace TelmeRia.Slot.Slot.Slot171.BreakingTiles
{
    internal class Slot171BreakingTilesComponent : Slot154BreakingTilesComponent
    {
        private const string BorderEffect = "border_effect";
        /// <summary>
        /// This is the id of the progressive state that holds the tiles progress.
        /// </summary>
        private const int TilesBonusProgressiveId = 3;
        /// <summary>
        /// The number of broken tiles per level. It is also the denominator shown in the progress
        /// text.
        /// </summary>
        private const int TilesProgressToReachNextLevel = 20;

        private readonly ITileItemsWithLevel _progressTiles;
        private readonly IProgressBarItemWithLevel _progressBarWithLevel;

        private BitmapTextNode _tilesProgress;
        private ControlNode _borderEffect;

        /// <summary>
        /// Falls back to the restart game's spin response when there is no current response yet,
        /// for example during initialization.
        /// </summary>
        protected SpinResponse Response => CurrentResponse ?? MachineEnvironment.ResponseWrapper.REStartGameResponse.SpinResponse;

        public Slot171BreakingTilesComponent(IBreakingTilesParameters parameters, ITileItemsWithLevel tiles, IProgressBarItemWithLevel progressBar) 
            : base(parameters, tiles, progressBar)
        {
            _progressTiles = tiles;
            _progressBarWithLevel = progressBar;
        }

        protected override void InitBreakingTilesFeature()
        {
            base.InitBreakingTilesFeature();
            _borderEffect = _gameScene.FindById<ControlNode>(BorderEffect);
            _tilesProgress = _gameScene.FindById<BitmapTextNode>("points_txt");

            // The tiles and the bar must share the same level so their animation state names
            // match.
            int level = GetCurrentTilesLevel();
            _progressTiles.SetLevel(level);
            _progressBarWithLevel.SetLevel(level);

            // The feature is switched on and unlocked every time, whatever state the base left.
            _isFeatureOn = true;
            UnlockFeature();
            UpdateProgress(false);
        }

        protected override void ResetFeature()
        {
            int level = GetCurrentTilesLevel();
            _progressTiles.SetLevel(level);
            _progressBarWithLevel.SetLevel(level);
            // Passing true shows "0/20" without reading the broken tiles. It still plays the hit
            // animation because 0 is below 20.
            UpdateProgress(true);
            _progressBarWithLevel.Reset();
        }

        protected override List<AbstractIntervalAction> GetAction(IList<ITileItem> processTiles)
        {
            List<AbstractIntervalAction> actions = base.GetAction(processTiles);
            // Gets the duration of the first base action, or 0 if there are none.
            float processingDuration = actions.FirstOrDefault()?.DurationInMilliseconds ?? 0f;

            // The added sequence waits that long, so the progress text changes only after the
            // break animation.
            actions.Add(new SequenceInterval(
                new DelayAction(processingDuration),
                new FuncIntervalAction(() => UpdateProgress(), true)));

            return actions;
        }

        private void UpdateProgress(bool reset = false)
        {
            List<int> trophies = Response.BrokenTilesPosition;
            // Progress is the number of broken tile positions in the response.
            int progress = reset ? 0 : trophies.Count;
            
            _tilesProgress.TextRenderer.Text = $"{progress}/{TilesProgressToReachNextLevel}";

            // At 20 or more the hit animation is skipped, leaving the level change to the bonus
            // flow.
            if (progress < TilesProgressToReachNextLevel)
            {
                _progressBarWithLevel.OnBreak();
            }
        }

        private int GetCurrentTilesLevel()
        {
            // First throws if no progressive state has id 3.
            ProgressiveState tilesProgressiveState = Response.ProgressiveStates.Cast<ProgressiveState>().First(i => i.id == TilesBonusProgressiveId);
            // For example, progress 45 of size 100 gives 45 / 20 = 2, so level 3. A full
            // progressive gives 0, which restarts at level 1.
            int currentTilesLevel = tilesProgressiveState.currentProgress == tilesProgressiveState.progressiveSize
                ? 0
                : tilesProgressiveState.currentProgress / TilesProgressToReachNextLevel;

            return currentTilesLevel + 1;
        }

        public override void Handle(SlotEvents.OnBonus message)
        {
            base.Handle(message);
            // Set after the base handling, which marks the tiles bonus as running.
            _isTilesBonus = true;
        }

        private void HighlightOnNewLevel()
        {
            // If the feature cannot run, the border and the level animation are skipped.
            if (!CanRunFeature)
                return;

            _borderEffect.PostStateMachineEvent("restore");

            int level = GetCurrentTilesLevel();
            AbstractIntervalAction animation = _progressTiles.GetNewLevelAnimation(level);

            // The flashing sequence starts without waiting for it to finish.
            _actionLauncher.StartActionAsync(animation);
        }

        public override void Handle(SlotEvents.BonusCanceled message)
        {
            base.Handle(message);
            HighlightOnNewLevel();
        }

        public override void Handle(SlotEvents.BonusFinished message)
        {
            base.Handle(message);
            HighlightOnNewLevel();
        }
    }
}
