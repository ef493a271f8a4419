/*
 * Finds the progress bar's dimming overlays and level holder in the game scene and discovers its
 * levels by id. Lock and Unlock set a flag and the feature dimming. Hide and Show toggle the
 * free-spins dimming, and when locked also swap the feature dimming, so only one overlay is
 * visible.
 */
using Monosyne.Ext;
using Monosyne.Scene.V3;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot154.BreakingTiles
{
    public class Slot154ProgressBarItem : IProgressBarItem
    {
        private const string ProgressFSDimmed = "fs_dimmed";
        private const string ProgressBarDimmed = "progress_bar_dimmed";
        private const string ProgressBarHolder = "progress_bar_holder";
        private const string TargetHolder = "target_holder";

        private readonly IList<Slot154LevelItem> _levels = new List<Slot154LevelItem>();

        /// <summary>
        /// Set by Lock and cleared by Unlock; Hide and Show check it before touching the feature
        /// dimming.
        /// </summary>
        private bool _isFeatureLock;

        private ControlNode _featureDimming;
        private ControlNode _freeSpinsDimming;

        private ContainerNode _progressHolder;

        public void Initialize(ContainerNode gameScene, SoundPlayerNode sound)
        {
            _featureDimming = gameScene.FindById<ControlNode>(ProgressBarDimmed);
            _freeSpinsDimming = gameScene.FindById<ControlNode>(ProgressFSDimmed);

            _progressHolder = gameScene.FindById<ContainerNode>(ProgressBarHolder);

            var index = 0;

            // Stops at the first missing id, so levels must be numbered without gaps: with level_0
            // to level_4 and no level_5 there are five levels, but a missing level_2 leaves only
            // two.
            while (true)
            {
                var node = _progressHolder.FindById<ControlNode>($"level_{index}");

                if (node == null)
                {
                    break;
                }

                var targetHolder = node.FindById(TargetHolder);

                _levels.Add(new Slot154LevelItem(node, sound, index, targetHolder));

                index++;
            }
        }
        
        /// <summary>
        /// Restores the first count levels; indices with no level return null and are skipped.
        /// </summary>
        public void Restore(int count)
        {
            for (var i = 0; i < count; i++)
            {
                GetLevel(i)?.Restore();
            }
        }

        public ILevelItem GetLevel(int index)
        {
            // Linear search by the level's own Index; returns null when no level matches.
            return _levels.FirstOrDefault(item => item.Index == index);
        }

        public void Hide(bool isFeatureOn)
        {
            // When locked, the feature dimming is hidden so the free-spins dimming replaces it.
            if (_isFeatureLock)
            {
                _featureDimming.PostStateMachineEvent("hide");
            }

            // Shows the free-spins dimming when the feature is on, otherwise posts "lock_btn".
            _freeSpinsDimming.PostStateMachineEvent(isFeatureOn ? "show" : "lock_btn");
        }

        /// <summary>
        /// Reverses Hide: the free-spins dimming goes away and, if locked, the feature dimming
        /// returns.
        /// </summary>
        public void Show()
        {
            _freeSpinsDimming.PostStateMachineEvent("hide");

            if (_isFeatureLock)
            {
                _featureDimming.PostStateMachineEvent("show");
            }
        }

        public void Lock()
        {
            _isFeatureLock = true;
            _featureDimming.PostStateMachineEvent("show");
        }

        public void Unlock()
        {
            _isFeatureLock = false;
            _featureDimming.PostStateMachineEvent("hide");
        }

        public void Reset()
        {
            foreach (var level in _levels)
            {
                level.Reset();
            }

            _freeSpinsDimming.PostStateMachineEvent("hide");
            // This task is not awaited, so Reset returns before the holder reaches its default
            // state.
            _progressHolder.PostStateMachineEventAsync("default");
        }

        public Task WinAsync()
        {
            return _progressHolder.PostStateMachineEventAsync("win");
        }
    }
}
