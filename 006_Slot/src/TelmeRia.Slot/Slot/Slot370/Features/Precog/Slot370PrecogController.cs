/*
 * Plays the precog node's "animation" state through the frame pulse before the reels stop. It
 * plays only when a random draw passes and the spin either starts or retriggers free spins, or
 * wins more than twelve times the feature value. Each check is a virtual method, so a subclass can
 * replace any one of them. The node is looked up only on the first play, so the scene must be
 * loaded before then.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Scene;
using Monosyne;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot370.Features.Precog
{
    /// <summary>
    /// Plays the precog (win foretelling) animation before the reels stop, by chance, when the spin starts free spins
    /// or wins much.
    /// </summary>
    public class Slot370PrecogController
    {
        private const string PrecogId = "precog_animation";
        private const string AnimationState = "animation";
        /// <summary>
        /// A percent out of 100. Next(0, 100) returns one of 0..99, and values below 50 pass, which
        /// is 50 of the 100 possible values.
        /// </summary>
        private const int Probability = 50;
        private const int MinimalWinMultiplier = 12;

        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly GameFeatureManager _featureManager;
        private readonly IFramePulse _framePulse;
        /// <summary>
        /// The lookup runs once, on first use, and its result is kept for later calls, even if that
        /// result is null.
        /// </summary>
        private readonly Lazy<ControlNode> _precogNode;
        private readonly Random _random = new Random();

        private readonly ICondition _isFreeSpinsStart;
        private readonly ICondition _isFreeSpinsRetrigger;

        public Slot370PrecogController(
            IResponseProvider<SpinResponse> responseProvider,
            GameFeatureManager featureManager,
            IFramePulse framePulse,
            IConditionProvider conditionProvider,
            ISlotSceneProvider slotSceneProvider)
        {
            _responseProvider = responseProvider;
            _featureManager = featureManager;
            _framePulse = framePulse;
            _precogNode = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(PrecogId));
            _isFreeSpinsStart = conditionProvider.GetCondition<ICondition>("IsFreeSpinsStart");
            _isFreeSpinsRetrigger = conditionProvider.GetCondition<ICondition>("IS_FREE_SPIN_RETRIGGER");
        }

        public Task PlayPrecogAnimationAsync(CancellationToken token)
        {
            if (!IsStartPrecogAnimation())
            {
                return Task.CompletedTask;
            }

            // Returns the action's task, so the caller can await the animation; a skipped precog
            // returns a task that has already completed.
            return _framePulse.StartActionAsync(_precogNode.Value.GetAnimation(AnimationState), token);
        }

        protected virtual bool IsStartPrecogAnimation()
        {
            // The random draw comes first. Because && short-circuits, a failed draw means neither
            // the conditions nor the spin response are read.
            return IsStartByProbability() && (IsStartByFreeSpins() || IsStartByWinAmount());
        }

        protected virtual bool IsStartByProbability()
        {
            return _random.Next(0, 100) < Probability;
        }

        protected virtual bool IsStartByFreeSpins()
        {
            return _isFreeSpinsStart.IsSatisfied() || _isFreeSpinsRetrigger.IsSatisfied();
        }

        protected virtual bool IsStartByWinAmount()
        {
            // For a FeatureValue of 100, the win must be above 1200; a win of exactly 1200 does
            // not start the precog.
            return _responseProvider.Current.WinAmount > _featureManager.FeatureValue * MinimalWinMultiplier;
        }
    }
}
