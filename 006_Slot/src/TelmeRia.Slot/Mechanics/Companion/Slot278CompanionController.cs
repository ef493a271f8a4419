/*
 * Animates the companion character according to a progress level from 0 to 3.
 * Slot278CompanionController keeps the current level and lazily builds a Slot278CompanionUiControl
 * on the "companion_anim" node, which turns each request into a level-specific state machine event
 * name. Progress arrives through IProgress: SetProgress only records the level, while
 * SetProgressAsync plays the upgrade reaction and returns to idle, but only when the level
 * actually changes.
 */
using TelmeRia.Shared.Slot.Components.ProgressAccumulator;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot278.Progress.Data;
using Monosyne;
using Slots.Common.Helpers;
using System.Threading;
using System.Threading.Tasks;
using System;
using System.Collections.Generic;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot278.Companion
{
    public class Slot278CompanionUiControl
    {
        private readonly ControlNode _companionNode;

        /// <summary>
        /// Level 0 uses fixed base names, and levels 1 to 3 build their names from 10, 20 and 30,
        /// so level 2 idles with "idle_gift_at_20". Any other level makes the lookups below throw
        /// KeyNotFoundException.
        /// </summary>
        private readonly IDictionary<int, ISlot278CompanionStateNameProvider> _levelStates =
            new Dictionary<int, ISlot278CompanionStateNameProvider>
            {
                {
                    0, new Slot278CompanionZeroLevelStateNameProvider()
                },
                {
                    1, new Slot278CompanionStateNameProvider(10)
                },
                {
                    2, new Slot278CompanionStateNameProvider(20)
                },
                {
                    3, new Slot278CompanionStateNameProvider(30)
                }
            };

        public Slot278CompanionUiControl(ControlNode companionNode)
        {
            _companionNode = companionNode;
        }

        public void Idle(int level)
        {
            _companionNode.PostStateMachineEvent(_levelStates[level].Idle);
        }

        public Task UpgradeToLevelAsync(int level, CancellationToken token)
        {
            return _companionNode.PostStateMachineEventAsync(_levelStates[level].ReactToUpgrade, token).WithCancellation(token);
        }

        public Task ReactToProgressAsync(int level, CancellationToken token)
        {
            return _companionNode.PostStateMachineEventAsync(_levelStates[level].ReactToProgress, token).WithCancellation(token);
        }
        
        public Task ReactToReelsAsync(int level, CancellationToken token)
        {
            return _companionNode.PostStateMachineEventAsync(_levelStates[level].ReactToReels, token).WithCancellation(token);
        }

    }

    public class Slot278CompanionController : TelmeRia.Shared.Slot.Components.ProgressAccumulator.IProgress<Slot278GlobalProgressData>, ISlot278CompanionController
    {
        private readonly IFramePulse _framePulse;

        private readonly Lazy<Slot278CompanionUiControl> _companion;
        /// <summary>
        /// Starts at 0, so before any SetLevel or progress call the companion uses the base-level
        /// states.
        /// </summary>
        private int _currentLevel;


        public Slot278CompanionController(ISlotSceneProvider sceneProvider, IFramePulse framePulse)
        {
            _framePulse = framePulse;
            _companion = new Lazy<Slot278CompanionUiControl>(() => new Slot278CompanionUiControl(sceneProvider.SlotScene.FindById<ControlNode>("companion_anim")));
        }

        public void SetLevel(int level)
        {
            _currentLevel = level;
        }

        public void Idle()
        {
            _companion.Value.Idle(_currentLevel);
        }

        public Task ReactToProgressAsync(CancellationToken token)
        {
            return _companion.Value.ReactToProgressAsync(_currentLevel, token);
        }
        
        public Task ReactToReelsAsync(CancellationToken token)
        {
            return _companion.Value.ReactToReelsAsync(_currentLevel, token);
        }
        
        public async Task UpgradeToLevelAsync(int newLevel, CancellationToken token)
        {
            // The level is stored before the wait, so the upgrade reaction and any later Idle or
            // reaction call, including the Idle in SetProgressAsync, use the new level's states.
            SetLevel(newLevel);
            await GameTimer.Wait(100, _framePulse, token);
            await _companion.Value.UpgradeToLevelAsync(_currentLevel, token);
        }

        public void SetProgress(Slot278GlobalProgressData data)
        {
            SetLevel(data.CurrentLevel);
        }

        public async Task SetProgressAsync(Slot278GlobalProgressData data, CancellationToken token)
        {
            // No animation when the level is unchanged; repeated updates at level 1 leave the
            // companion as it is.
            if (_currentLevel == data.CurrentLevel)
            {
                return;
            }

            await UpgradeToLevelAsync(data.CurrentLevel, token);
            Idle();
        }
    }
}
