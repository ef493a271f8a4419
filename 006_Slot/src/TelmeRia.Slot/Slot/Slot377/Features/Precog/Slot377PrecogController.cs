/*
 * Decides once per spin whether the precog animation plays, and returns it as an interval action
 * for the caller to sequence. GetAction first rolls a percentage chance. Only if the roll passes
 * does it check three triggers: free spins start, pick bonus start, or a win above the feature
 * value times the configured multiplier. The two conditions are fetched by name at construction.
 * The scene node is looked up only when an animation is actually returned.
 */
using System;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot377.Conditions;
using TelmeRia.Slot.Slot.Slot377.Configs;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot377.Features.Precog
{
    /// <summary>
    /// The precog (win foretelling) animation played before the reels stop, by chance, when the spin starts free spins
    /// or the pick bonus, or wins much.
    /// </summary>
    public class Slot377PrecogController
    {
        /// <summary>
        /// Lazy defers FindById until Value is first read, which GetAction does only when the
        /// animation plays. Any lookup cost or failure happens then, not at construction.
        /// </summary>
        private readonly Lazy<ControlNode> _precogNode;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly GameFeatureManager _featureManager;
        private readonly ISlot377PrecogConfig _precogConfig;
        private readonly Random _random = new Random();

        private readonly ICondition _isFreeSpinsStart;
        private readonly ICondition _isPickBonusStart;

        public Slot377PrecogController(
            ISlotSceneProvider slotScene,
            IResponseProvider<SpinResponse> responseProvider,
            IConditionProvider conditionProvider,
            GameFeatureManager featureManager,
            ISlot377PrecogConfig precogConfig)
        {
            _responseProvider = responseProvider;
            _featureManager = featureManager;
            _precogConfig = precogConfig;

            _precogNode = new Lazy<ControlNode>(() => slotScene.SlotScene.FindById<ControlNode>(precogConfig.PrecogId));
            // Both conditions are fetched from the provider here, at construction. The provider
            // must already be able to supply them when this controller is built.
            _isFreeSpinsStart = conditionProvider.GetCondition<ICondition>("IsFreeSpinsStart");
            _isPickBonusStart = conditionProvider.GetCondition<ICondition>(Slot377ConditionConstants.IsPickBonusStart);
        }

        public AbstractIntervalAction GetAction()
        {
            if (!IsStartPrecogAnimation())
            {
                // An empty action keeps the result usable in a sequence whether or not the
                // animation plays.
                return new EmptyIntervalAction();
            }

            return new SeriesAction(_precogNode.Value.GetAnimation(_precogConfig.AnimationState));
        }

        protected virtual bool IsStartPrecogAnimation()
        {
            // The && short-circuits, so the conditions and the win amount are read only when the
            // random roll passes. Within the parentheses, the first satisfied trigger ends the
            // check.
            return IsStartByProbability()
                && (_isFreeSpinsStart.IsSatisfied() || _isPickBonusStart.IsSatisfied() || IsStartByWinAmount());
        }

        protected virtual bool IsStartByProbability()
        {
            // Next(0, 100) yields 0 to 99. With Probability 30, the values 0 to 29 pass, so 30 of
            // 100 rolls pass; 0 never passes and 100 or more always passes.
            return _random.Next(0, 100) < _precogConfig.Probability;
        }

        protected virtual bool IsStartByWinAmount()
        {
            // The comparison is strict. With FeatureValue 100 and WinMultiplier 20, a win of 2001
            // triggers, but a win of exactly 2000 does not.
            return _responseProvider.Current.WinAmount > _featureManager.FeatureValue * _precogConfig.WinMultiplier;
        }
    }
}
