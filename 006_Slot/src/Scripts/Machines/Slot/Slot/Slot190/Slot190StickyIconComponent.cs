/*
 * Keeps sticky icons on the regular reel engine in line with the server response. Stickies count
 * as active only when the response lists sticky positions, respins remain, and the STACKED_ICONS
 * feature is absent. They are synced once when the game state machine enters InitGame, which
 * covers a restored game. They are synced again on every Run, which instead clears them when
 * stickies are not active.
 */
using System.Collections.Generic;
using TelmeRia.Core;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Components;
using TelmeRia.Slot.MultiEngine;
using TelmeRia.Slot.SlotCommon;

namespace TelmeRia.Slot.Slot.Slot190
{
    internal class Slot190StickyIconComponent : MultiEngineStickyIconComponent, IRunnerComponent
    {
        private Slot190StickyIconController _stickyIconController;
        private readonly int _reelCount;
        private readonly int _stickyIconId;

        /// <summary>
        /// Converts the response's sticky indexes to reel and line positions using the reel count.
        /// </summary>
        private IEnumerable<IconIndex> CurrentSticky => CurrentResponse.FromStickyIndexes(_reelCount);
        /// <summary>
        /// With two sticky indexes but ReSpinCount 0 this is false, so Run clears all stickies.
        /// </summary>
        private bool IsStickyActive => CurrentResponse.StickyIndexes.Count > 0 &&
                                       CurrentResponse.ReSpinCount > 0 &&
                                       !CurrentResponse.IsFeatureExists("STACKED_ICONS");

        public Slot190StickyIconComponent(int stickyIconId, int reelCount, params int[] staticEngineIndexes) :
            base(staticEngineIndexes)
        {
            _stickyIconId = stickyIconId;
            _reelCount = reelCount;
        }

        public override void Initialize()
        {
            base.Initialize();
            // Built here because it needs MachineEnvironment's reel engine; both event handlers
            // and Run depend on it.
            _stickyIconController =
                new Slot190StickyIconController(MachineEnvironment.ReelEngine, _stickyIconId);
        }

        public override void Subscribe()
        {
            base.Subscribe();
            GameStateMachine.InitGame.Entered += OnInitGame;
        }

        public override void Unsubscribe()
        {
            GameStateMachine.InitGame.Entered -= OnInitGame;
            base.Unsubscribe();
        }

        private void OnInitGame()
        {
            // Unsubscribes itself so the restore sync runs only on the first InitGame entry.
            GameStateMachine.InitGame.Entered -= OnInitGame;

            if (IsStickyActive)
            {
                _stickyIconController.Synchronize(CurrentSticky);
            }
        }

        /// <summary>
        /// Synchronize only adds positions not yet tracked, so stickies already placed are not
        /// created twice.
        /// </summary>
        public void Run(Awaiter<bool> awaiter)
        {
            if (IsStickyActive)
            {
                _stickyIconController.Synchronize(CurrentSticky);
            }
            else
            {
                _stickyIconController.Clear();
            }
        }
    }
}
