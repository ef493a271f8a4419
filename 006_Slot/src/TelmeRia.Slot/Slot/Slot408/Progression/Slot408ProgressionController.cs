/*
 * Drives the bowl progression visuals in the slot scene from milestone data. The constructor maps
 * each configured progression id to a scene node that is looked up only when first used.
 * UpdateMilestonesCache takes a snapshot of the milestones and records whether scatter icons are
 * on the reels. ShowHitAnimationsAsync then reads that snapshot, and UpdateProgressionsAsync uses
 * it once before clearing it. So UpdateMilestonesCache should run before both, which lets them see
 * the same data. UpdateProgressionsAsync posts step events to the bowls and then runs the award
 * animation when the trigger condition holds.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot408.Configs;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Monosyne.Scene.V3.Iso;
using Slots.Common.Helpers;
using AbstractNode = Monosyne.Scene.V3.AbstractNode;
using ICondition = TelmeRia.Core.Conditions.ICondition;

namespace TelmeRia.Slot.Slot.Slot408.Progression
{
    public class Slot408ProgressionController
    {
        /// <summary>
        /// Step number that ResetProgressionsAsync formats into ProgressionStepId to send the base
        /// bowl back to its first step.
        /// </summary>
        private const int FirstStepIndex = 1;
        /// <summary>
        /// Wait passed to GameTimer.Wait in HideBowlAsync before the character is hidden.
        /// </summary>
        private const int DelayBeforeHide = 300;
        /// <summary>
        /// Scene id of the base game character node, which is resolved lazily.
        /// </summary>
        private const string BaseGameCharacter = "bowl_baseGame";

        private readonly ISlot408ProgressionConfig _slot408ProgressionConfig;
        private readonly ISlot408ProgressionProvider _slot408ProgressionProvider;
        /// <summary>
        /// Keyed by server milestone id; Lazy defers the FindById lookup until a node is first
        /// used.
        /// </summary>
        private readonly Dictionary<string, Lazy<ControlNode>> _progressionNodes;
        private readonly ICondition _triggerCondition;
        private readonly Slot408IconsConfig _iconsConfig;
        private readonly IResponseProvider<SpinResponse> _responseProvider;

        /// <summary>
        /// Snapshot set by UpdateMilestonesCache and set back to null at the end of
        /// UpdateProgressionsAsync.
        /// </summary>
        private Dictionary<string, Slot390MilestoneBowlProgressionModel> _milestonesCache;
        /// <summary>
        /// Computed at snapshot time, so it reflects the response that was current when
        /// UpdateMilestonesCache ran.
        /// </summary>
        private bool _anyScatterIconsOnReels;

        private readonly Lazy<ControlNode> _baseGameCharacterControl;

        public Slot408ProgressionController(ISlotSceneProvider slotScene, IConditionProvider conditionProvider,
            ISlot408ProgressionConfig slot408ProgressionConfig, ISlot408ProgressionProvider slot408ProgressionProvider,
            Slot408IconsConfig iconsConfig, IResponseProvider<SpinResponse> responseProvider)
        {
            _slot408ProgressionConfig = slot408ProgressionConfig;
            _slot408ProgressionProvider = slot408ProgressionProvider;
            _iconsConfig = iconsConfig;
            _responseProvider = responseProvider;
            _progressionNodes = new Dictionary<string, Lazy<ControlNode>>();
            foreach (var milestoneId in _slot408ProgressionConfig.ProgressionIds)
            {
                // Duplicate ids and ids with no integration mapping are skipped, so the first
                // occurrence wins and unmapped milestones never get a node.
                if (_progressionNodes.ContainsKey(milestoneId) || !_slot408ProgressionConfig.ServerToIntegrationMapping
                    .TryGetValue(milestoneId, out var bowlIntegrationId))
                {
                    continue;
                }

                _progressionNodes.Add(milestoneId,
                    new Lazy<ControlNode>(() =>
                        slotScene
                            .SlotScene
                            .FindById<ControlNode>(bowlIntegrationId)));
            }

            _triggerCondition = conditionProvider.GetCondition<ICondition>(_slot408ProgressionConfig
                .TriggerConditionId);
            _baseGameCharacterControl = new Lazy<ControlNode>(() =>
                slotScene.SlotScene.FindById<ControlNode>(BaseGameCharacter));
        }

        /// <summary>
        /// Nodes are updated one at a time, each awaited before the next.
        /// </summary>
        public async Task UpdateProgressionsAsync(CancellationToken token, bool isStartGame = false)
        {
            //Only at start game we use milestones from GetStartGame
            var milestones = !_milestonesCache.IsNullOrEmpty() ? _milestonesCache : _slot408ProgressionProvider.GetMilestones();
            if (milestones.IsNullOrEmpty())
            {
                return;
            }

            foreach (var milestone in milestones)
            {
                //If no control node for current milestone ignore it
                if (!_progressionNodes.TryGetValue(milestone.Key, out var progressionNode))
                {
                    continue;
                }

                //Update steps only when is Start game or something changed
                if (!milestone.Value.NewMilestoneReached && !isStartGame)
                {
                    continue;
                }

                // With a format such as "step_{0}", a milestone whose CurrentMilestoneId is 3
                // posts "step_3" to its bowl.
                var eventToPost = string.Format(_slot408ProgressionConfig.ProgressionStepId,
                    milestone.Value.CurrentMilestoneId);

                await progressionNode.Value.PostStateMachineEventAsync(eventToPost, token).WithCancellation(token);
            }

            // Once cleared, the next call falls back to the provider unless UpdateMilestonesCache
            // refreshes the snapshot.
            _milestonesCache = null;

            // Checked after all steps are posted, so the award plays on bowls that are already up
            // to date.
            if (_triggerCondition.IsSatisfied())
            {
                await AwardAnimationAsync(token);
            }
        }

        /// <summary>
        /// Resets only the node of the first configured progression id; if that id has no node, a
        /// completed task is returned.
        /// </summary>
        public Task ResetProgressionsAsync(CancellationToken token)
        {
            if (!_progressionNodes.TryGetValue(_slot408ProgressionConfig.ProgressionIds[0], out var baseNode))
            {
                return Task.CompletedTask;
            }

            return baseNode.Value.PostStateMachineEventAsync(
                string.Format(_slot408ProgressionConfig.ProgressionStepId, FirstStepIndex), token);
        }

        /// <summary>
        /// Does nothing when the first progression id has no node. Otherwise it moves the character
        /// to idle if needed, so that "hide" is always posted from idle. The bowl's "default" event
        /// is posted last and is not awaited.
        /// </summary>
        public async Task HideBowlAsync(CancellationToken token)
        {
            if (_progressionNodes.TryGetValue(_slot408ProgressionConfig.ProgressionIds[0], out var bowl))
            {
                await GameTimer.Wait(DelayBeforeHide, token: token).WithCancellation(token);

                if (_baseGameCharacterControl.Value.GetCurrentStateId() != "idle")
                {
                    await _baseGameCharacterControl.Value.PostStateMachineEventAsync("idle", token).WithCancellation(token);
                }

                await _baseGameCharacterControl.Value.PostStateMachineEventAsync("hide", token).WithCancellation(token);
                bowl.Value.PostStateMachineEvent("default");
            }
        }

        /// <summary>
        /// Returns early when the snapshot found no scatters. Any exception, cancellation included,
        /// is swallowed, so this method does not throw to its caller.
        /// </summary>
        public async Task ShowHitAnimationsAsync(CancellationToken token)
        {
            try
            {
                if (!_anyScatterIconsOnReels)
                {
                    return;
                }

                foreach (var milestone in _milestonesCache)
                {
                    //If no control node for current milestone ignore it
                    if (!_progressionNodes.TryGetValue(milestone.Key, out var progressionNode))
                    {
                        continue;
                    }

                    await progressionNode.Value.PostStateMachineEventAsync(_slot408ProgressionConfig.ShowHitAnimId, token).WithCancellation(token);
                }
            }
            catch (System.Exception)
            {
            }
        }

        /// <summary>
        /// Runs the award animations of all mapped bowls at the same time and waits for all of
        /// them. Cancellation is swallowed, but other exceptions still reach the caller.
        /// </summary>
        public virtual async Task AwardAnimationAsync(CancellationToken token)
        {
            if (_slot408ProgressionProvider.GetMilestones().IsNullOrEmpty())
            {
                return;
            }

            try
            {
                var bowlAwardAnimationTasks = new List<Task>();
                // The provider returns every configured progression id, so every bowl that has a
                // node is animated.
                foreach (var milestoneId in _slot408ProgressionProvider.GetAwardedElementsIds())
                {
                    if (!_progressionNodes.TryGetValue(milestoneId, out var progressionNode))
                    {
                        continue;
                    }

                    bowlAwardAnimationTasks.Add(PlayAwardAnimationAsync(progressionNode, token));
                }

                await Task.WhenAll(bowlAwardAnimationTasks);
            }
            catch (OperationCanceledException)
            {
            }
        }

        public void UpdateMilestonesCache()
        {
            _milestonesCache = _slot408ProgressionProvider.GetMilestones();
            // False when there is no response, no view reels, or no scatter positions.
            _anyScatterIconsOnReels = !(GetPositions()?.IsNullOrEmpty() ?? true);
        }

        /// <summary>
        /// The award child is found before any event is posted. Then the node gets Reset and
        /// AwardAnimationId in order, and finally the child gets Win.
        /// </summary>
        private async Task PlayAwardAnimationAsync(Lazy<ControlNode> progressionNode, CancellationToken token)
        {
            var stepChild = progressionNode.Value.FindById<ControlNode>(_slot408ProgressionConfig.AwardAnimationId);
            await progressionNode.Value.PostStateMachineEventAsync(_slot408ProgressionConfig.Reset, token)
                .WithCancellation(token);
            await progressionNode.Value.PostStateMachineEventAsync(_slot408ProgressionConfig.AwardAnimationId, token)
                .WithCancellation(token);
            await stepChild.PostStateMachineEventAsync(_slot408ProgressionConfig.Win, token).WithCancellation(token);
        }

        //Scatter Icons on last frame
        private IList<IconIndex> GetPositions()
        {
            // Returns null when there is no current response or it has no view reels; otherwise
            // returns the positions of the icons listed in ScatterIcons.
            var response = _responseProvider.Current;
            if (response == null)
            {
                return null;
            }

            var view = response.ViewReels;
            if (view == null)
            {
                return null;
            }

            return view.Find(_iconsConfig.ScatterIcons);
        }
    }
}
