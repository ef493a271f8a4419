/*
 * Forwards cash-falls progress calls to a single progress UI control, built lazily from the scene
 * node with id "progress_indicator". Items are addressed by reel index. The node must exist in the
 * slot scene by the first call that reaches the control.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Slot.Scene;
using Monosyne.Components;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Utils;

namespace TelmeRia.Slot.Slot.Slot321.CashFalls.ProgressIndicator
{
    public class Slot321CashFallsProgressIndicatorController
    {
        private readonly ISlotSceneProvider _sceneProvider;
        private readonly Lazy<Slot321CashFallsProgressUiControl> _progress;
        
        public string ProgressIndicatorHolderId => "progress_indicator";
        
        public Slot321CashFallsProgressIndicatorController(ISlotSceneProvider sceneProvider)
        {
            _sceneProvider = sceneProvider;
            _progress = new Lazy<Slot321CashFallsProgressUiControl>(CreateProgress);
        }

        private Slot321CashFallsProgressUiControl CreateProgress()
        {
            return new Slot321CashFallsProgressUiControl(_sceneProvider.SlotScene.FindById<ControlNode>(ProgressIndicatorHolderId));
        }

        /// <summary>
        /// Each key is used as an item index and each value as that item's new progress. A key at
        /// or past the item count throws from the list indexer.
        /// </summary>
        public void UpdateProgress(Dictionary<int, int> progress)
        {
            progress.ForEach(x =>
            {
                _progress.Value.UpdateProgress(x.Key, x.Value);
            });
        }

        public void DecrementProgress()
        {
            _progress.Value.DecrementAll();
        }

        public void HideProgress()
        {
            _progress.Value.HideAll();
        }
        
        /// <summary>
        /// Requests the unset value (-1), which hides an item that currently shows progress. The
        /// work is synchronous, and the returned task is already complete.
        /// </summary>
        public Task HideProgressOnReelAsync(int currentReel, CancellationToken token)
        {
            return _progress.Value.UpdateProgressAsync(currentReel, Slot321CashFallsConstants.ProgressItemUnsetIndex, token);
        }
    }
}
