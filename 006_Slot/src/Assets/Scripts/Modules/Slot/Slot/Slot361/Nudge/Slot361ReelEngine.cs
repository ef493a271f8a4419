/*
 * Extends the Slot355 reel engine with Slot361's nudge system and a multi-step nudge routine.
 * MultipleNudgeReel nudges one reel nudgeCount times, each time with a three-entry tape that
 * starts with the next winTape value. Each step before the last plays the nudge sound, shakes the
 * slot scene and nudges in parallel, then waits delayBetweenNudge. The last step only plays the
 * sound and nudges, with no shake, no wait and no token. The shake and sound scene nodes are
 * looked up lazily on first use, so the slot and sound scenes must be loaded by then.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Actions;
using TelmeRia.Core.Nudging;
using TelmeRia.Shared.Slot.FastSpin;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot221;
using TelmeRia.Slot.Slot.Slot355.Features.ReelEngine;
using TelmeRia.Slot.Slot.Slot361.Configs;
using Monosyne;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Biped;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using ReelsEngine;
using ReelsEngine.ReelsSceneObjects;
using Slots.Common.Helpers;
using Slots.Common.Utils.Machines;

namespace TelmeRia.Slot.Slot.Slot361.Nudge
{
    internal class Slot361ReelEngine : Slot355ReelEngine
    {
        private readonly Slot361ParamsConfig _paramsConfig;
        private readonly Lazy<ControlNode> _shakeSlotNode;
        private readonly Lazy<ControlNode> _nudgeHitSoundNode;
        private readonly IFramePulse _framePulse;
        private readonly ISlotFastSpinConditionProvider _fastSpinConditionProvider;
        
        /// <summary>
        /// Scene node and state-machine event ids; they must match the ids used in the slot and
        /// sound scenes.
        /// </summary>
        private const string SlotControlNodeId = "slot_ctrl";
        private const string ShakeStateId = "bg0_shake";
        private const string NudgeHitNodeId = "nudge_hit";
        
        public Slot361ReelEngine(
            Game game,
            IReelsIconsObject iconRenderObject,
            IReelsIconsObject animIconRenderObject,
            IIconModel iconModel,
            IReelsConfig config,
            IIconEnumerator iconEnumerator,
            Slot361ParamsConfig paramsConfig,
            ISlotSceneProvider sceneProvider,
            IFramePulse framePulse,
            ISlotFastSpinConditionProvider fastSpinConditionProvider,
            bool fixFirstLineShift = false)
            : base(game, iconRenderObject, animIconRenderObject, iconModel, config, iconEnumerator, fixFirstLineShift)
        {
            _paramsConfig = paramsConfig;
            _framePulse = framePulse;
            _fastSpinConditionProvider = fastSpinConditionProvider;
            // Lazy defers the scene lookup until the first nudge, since the scenes may not exist
            // when the engine is constructed.
            _shakeSlotNode = new Lazy<ControlNode>(
                () => { return sceneProvider.SlotScene.FindById<ControlNode>(SlotControlNodeId); });
            
            _nudgeHitSoundNode = new Lazy<ControlNode>(
                () =>
                {
                    return sceneProvider.SoundScene.FindById<ControlNode>(NudgeHitNodeId);
                });
        }
        
        /// <summary>
        /// The `as` cast yields null when the icon enumerator does not implement
        /// IDynamicNudgingIconEnumerator, and that null is passed on as is.
        /// </summary>
        protected override NudgeReelSystem CreateNudgeSystem()
        {
            return new Slot361NudgeReelSystem(
                EntitiesEngine, IconEnumerator,
                ReelConfig, EntityComponents,
                IconEnumerator as IDynamicNudgingIconEnumerator,
                EntityCache, _paramsConfig);
        }

        public async Task MultipleNudgeReel(int reel, int nudgeCount, int delayBetweenNudge, uint offset, IList<int> winTape, Vector2D velocity, CancellationToken token)
        {
            // The tape must supply exactly one value per nudge. A count of 3 with two values
            // returns without nudging at all, and a count of 0 with an empty tape also does
            // nothing.
            if (winTape.Count != nudgeCount)
            {
                return;
            }
            
            // Any exception, including cancellation through the token, ends the sequence quietly.
            // Later nudges are skipped and the caller sees normal completion.
            try
            {
                // Trace for nudgeCount 3 and winTape [5, 7, 9]: steps 1 and 2 nudge with [5, 0, 0]
                // and [7, 0, 0], each with sound, shake and a wait. Step 3 plays the sound, nudges
                // with [9, 0, 0] and returns.
                for (int i = 1; i <= nudgeCount; i++)
                {
                    if (i == nudgeCount)
                    {
                        // The final step is not given the token, and its sound is not skipped
                        // under fast spin, unlike the earlier steps.
                        await _framePulse.StartActionAsync(new ParallelInterval(
                            new FuncIntervalAction(() =>
                            {
                                _nudgeHitSoundNode.Value.GetSound().Player.Play();
                            }, true),
                            new FuncIntervalAction(() =>
                            {
                                NudgeReel(reel, offset, GetWinTape(winTape[i - 1]), velocity);
                            }, true)));
                        return;
                    }
                    
                    // Sound, shake and nudge start together, and the step finishes only when all
                    // three are done or the token is cancelled.
                    await _framePulse.StartActionAsync(new ParallelInterval(
                        NudgeSoundAction(),
                        new LazyTaskAction((t) => ShakeScreenAction(token), token),
                        new FuncIntervalAction(() =>
                        {
                            NudgeReel(reel, offset, GetWinTape(winTape[i - 1]), velocity);
                        }, true)), token).WithCancellation(token);
                    
                    // The pause runs on the frame pulse, so it follows game frames and stops on
                    // cancellation.
                    await GameTimer.Wait(delayBetweenNudge, _framePulse, token).WithCancellation(token);
                }
            }
            catch (Exception)
            {
            }
        }
        
        private AbstractIntervalAction NudgeSoundAction()
        {
            // Under fast spin the intermediate steps are silent, but the reel is still nudged.
            if (_fastSpinConditionProvider.IsFastSpinEnabled())
            {
                return new EmptyIntervalAction();
            }
            return new FuncIntervalAction(() =>
            {
                _nudgeHitSoundNode.Value.GetSound().Player.Play();
            }, true);
        }

        private Task ShakeScreenAction(CancellationToken token)
        {
            if (_fastSpinConditionProvider.IsFastSpinEnabled())
            {
                return Task.CompletedTask;
            }
            // Posts the shake event to the slot control node's state machine and completes when
            // that event finishes or the token is cancelled.
            return _shakeSlotNode.Value.PostStateMachineEventAsync(ShakeStateId, token).WithCancellation(token);
        }

        /// <summary>
        /// Builds the tape for one nudge as [winIndex, 0, 0]; for example, 7 becomes [7, 0, 0].
        /// </summary>
        private List<int> GetWinTape(int winIndex)
        {
            var wildTape = new List<int>() { 0, 0 };
            wildTape.Insert(0, winIndex);
            return wildTape;
        }
    }
}
