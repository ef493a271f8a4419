/*
 * Drives three bowl scene nodes, chest_0 to chest_2 keyed by BowlColors, from the milestone
 * progress in the spin or start-game response. UpdateBowlsAsync moves each bowl to the step state
 * matching its milestone, but only bowls whose milestone was newly reached, or every bowl at game
 * start. For re-spin triggers that did not come from the mini game, it then plays the award
 * animation for the colours mapped to the response's respin mode. UpdateMilestonesCache takes a
 * snapshot of the milestones so that the next UpdateBowlsAsync uses it instead of the current
 * response. The cache is cleared after that use, so it applies once.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot390.Api.Dto.Spin;
using TelmeRia.Slot.Slot.Slot390.Conditions;
using TelmeRia.Slot.Slot.Slot390.Config;
using TelmeRia.Slot.Slot.Slot390.Model;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.Helpers;

namespace TelmeRia.Slot.Slot.Slot390.Progression
{
    public class Slot390BowlsController
    {
        private const string AwardAnimationId = "step_5";
        private const string ShowIncreaseAnimId = "show_increase";

        private readonly IResponseProvider<Slot390MaasSpinModel> _responseProvider;
        private readonly IResponseProvider<Slot390StartGameModel> _startGameResponseProvider;
        /// <summary>
        /// Node lookups are lazy, so the slot scene is searched only when a bowl is first touched.
        /// </summary>
        private readonly Dictionary<BowlColors, System.Lazy<ControlNode>> _bowlNodes;
        private readonly ICondition _isReSpinsTriggeredFromMiniGame;

        /// <summary>
        /// When null or empty, UpdateBowlsAsync reads milestones from the live responses instead.
        /// </summary>
        private Dictionary<BowlColors, Slot390MilestoneBowlProgressionModel> _milestonesCache;

        public Slot390BowlsController(
            IResponseProvider<Slot390MaasSpinModel> responseProvider,
            ISlotSceneProvider slotScene,
            IResponseProvider<Slot390StartGameModel> startGameResponseProvider,
            IConditionProvider conditionProvider)
        {
            _responseProvider = responseProvider;
            _startGameResponseProvider = startGameResponseProvider;
            _bowlNodes = new Dictionary<BowlColors, System.Lazy<ControlNode>>
            {
                { BowlColors.GreenBowl , new System.Lazy<ControlNode>(() => slotScene.SlotScene.FindById<ControlNode>("chest_0")) },
                { BowlColors.RedBowl , new System.Lazy<ControlNode>(() => slotScene.SlotScene.FindById<ControlNode>("chest_1")) },
                { BowlColors.BlueBowl , new System.Lazy<ControlNode>(() => slotScene.SlotScene.FindById<ControlNode>("chest_2")) },
            };
            _isReSpinsTriggeredFromMiniGame =
                conditionProvider.GetCondition<ICondition>(Slot390Constants.IsReSpinTriggeredFromMiniGame);
        }

        public async Task UpdateBowlsAsync(CancellationToken token, bool isRespinTrigger = false, bool isStartGame = false)
        {
            // The source order is a non-empty cache first, then the spin milestones, then the
            // start-game milestones. The start-game milestones are used only when the spin
            // milestones are null, not when they are empty.
            var bowls = _milestonesCache.IsNullOrEmpty()
                ? _responseProvider.Current?.Milestones ?? _startGameResponseProvider.Current?.Milestones
                : _milestonesCache;

            if (bowls.IsNullOrEmpty())
            {
                return;
            }

            foreach (var bowl in bowls)
            {
                if (bowl.Value.NewMilestoneReached || isStartGame)
                {
                    if(!_bowlNodes.TryGetValue(bowl.Key, out var colorNode)) continue;

                    // Step names are one below the milestone id, so a CurrentMilestoneId of 3
                    // selects step_2.
                    string stepNum = $"step_{bowl.Value.CurrentMilestoneId - 1}";
                    if (isStartGame)
                    {
                        // At game start, the child step node is set to static before the bowl
                        // enters the step, and no increase animation is awaited.
                        colorNode.Value.FindById<ControlNode>(stepNum).PostStateMachineEvent("static");
                    }

                    colorNode.Value.PostStateMachineEvent(stepNum);
                    
                    if (!isStartGame)
                    {
                        // Bowls are updated one after another, each show_increase finishing before
                        // the next bowl starts.
                        await colorNode.Value.PostStateMachineEventAsync(ShowIncreaseAnimId, token).WithCancellation(token);
                    }
                }
            }
            _milestonesCache = null;

            // The award plays only for a re-spin trigger, when the mini-game condition is not
            // satisfied and a spin response exists.
            if (!_isReSpinsTriggeredFromMiniGame.IsSatisfied() && isRespinTrigger && _responseProvider.Current != null)
            {
                await AwardAnimationAsync(_responseProvider.Current.RespinMode, token);
            }
        }

        public async Task AwardAnimationAsync(int respinMode, CancellationToken token)
        {
            // Milestones must be present even though the colours come from respinMode alone.
            var bowls = _responseProvider.Current?.Milestones;

            if (bowls.IsNullOrEmpty())
            {
                return;
            }

            // Cancellation is swallowed here, so UpdateBowlsAsync returns normally after a
            // cancelled award, while other exceptions still propagate.
            try
            {
                // A respin mode with no entry in the map plays nothing, and bowls of colours
                // without a node are skipped.
                if (Slot390ReSpinsConfig.ReSpinIdToColorType.TryGetValue(respinMode, out var colorTypes))
                {
                    var awardAnimationTasks = new List<Task>();
                    foreach (var color in colorTypes)
                    {
                        if (_bowlNodes.TryGetValue(color, out var bowl))
                        {
                            awardAnimationTasks.Add(PlayAwardBowlAnimationAsync(bowl, token));
                        }
                    }

                    // The award animations of all mapped bowls run at the same time.
                    await Task.WhenAll(awardAnimationTasks);
                    return;
                }
            }
            catch (System.OperationCanceledException)
            {
                // cancelled
            }

            return;
        }

        private async Task PlayAwardBowlAnimationAsync(System.Lazy<ControlNode> bowl, CancellationToken token)
        {
            // The step_5 child is found before the events are sent. The bowl then goes to default
            // and step_5 in order, and only after that does the child play win.
            ControlNode stepChild = bowl.Value.FindById<ControlNode>(AwardAnimationId);
            await bowl.Value.PostStateMachineEventAsync("default", token).WithCancellation(token);
            await bowl.Value.PostStateMachineEventAsync(AwardAnimationId, token).WithCancellation(token);
            await stepChild.PostStateMachineEventAsync("win", token).WithCancellation(token);
        }

        public void UpdateMilestonesCache()
        {
            // This uses the same fallback as UpdateBowlsAsync, taking the start-game milestones
            // only when the spin milestones are null.
            _milestonesCache = _responseProvider.Current?.Milestones ?? _startGameResponseProvider.Current?.Milestones;
        }
    }
}
