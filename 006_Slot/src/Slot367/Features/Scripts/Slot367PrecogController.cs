/*
 * Decides on each call whether to play the precog animation and returns it as an action, or an
 * empty action when it should not play. Playing needs a random roll under the configured
 * percentage together with at least one trigger: free spins starting or retriggering, respins
 * starting, or a win above the feature value times the configured multiplier. Every check is
 * virtual, so a subclass can replace any of these rules.
 */
using System;
using TelmeRia.Core.BaseGame;
using TelmeRia.Core.Conditions;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Scene;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot367.Features
{
    public class Slot367PrecogController
    {
        private const string PrecogId = "precog_animation";
        private const string AnimationState = "animation";

        private readonly Lazy<ControlNode> _precogNode;
        private readonly IResponseProvider<SpinResponse> _responseProvider;
        private readonly GameFeatureManager _featureManager;

        /// <summary>
        /// _probability is a percentage. A value of 0 or less never passes the roll, and 100 or
        /// more always passes.
        /// </summary>
        private readonly int _probability;
        private readonly int _minimalWinMultiplier;
        private readonly Random _random = new Random();

        private readonly ICondition _isRsStart;
        private readonly ICondition<SpinResponse, SpinResponse> _isFreeSpinsStart;
        private readonly ICondition<SpinResponse, SpinResponse> _isFreeSpinsRetrigger;

        public Slot367PrecogController(ISlotSceneProvider slotScene,                                
                                       IResponseProvider<SpinResponse> responseProvider,                                       
                                       IConditionProvider conditionProvider,
                                       GameFeatureManager featureManager,
                                       int probability,
                                       int minimalWinMultiplier)
        {
            _responseProvider = responseProvider;
            _featureManager = featureManager;
            _probability = probability;
            _minimalWinMultiplier = minimalWinMultiplier;

            _precogNode = new Lazy<ControlNode>(() => slotScene.SlotScene.FindById<ControlNode>(PrecogId));
            _isRsStart = conditionProvider.GetCondition<ICondition>("IsReSpinsStart");
            _isFreeSpinsStart = conditionProvider.GetCondition<ICondition<SpinResponse, SpinResponse>>("IsFreeSpinsStart");
            _isFreeSpinsRetrigger = conditionProvider.GetCondition<ICondition<SpinResponse, SpinResponse>>("IsFreeSpinsReTrigger");
        }

        /// <summary>
        /// The scene node is looked up only when the animation is actually going to play.
        /// </summary>
        public AbstractIntervalAction GetAction()
        {
            if (!IsStartPrecogAnimation())
            {
                return new EmptyIntervalAction();
            }
            
            return new SeriesAction(_precogNode.Value.GetAnimation(AnimationState));
        }

        protected virtual bool IsStartPrecogAnimation()
        {
            // The roll is made first and on every call. The trigger checks run only when the roll
            // passes, in the order shown, and stop at the first one that is true.
            return IsStartByProbability()
                && (IsStartByFreeSpins() || IsStartByReSpins() || IsStartByWinAmount());
        }

        protected virtual bool IsStartByProbability()
        {
            // Next(0, 100) returns a value from 0 to 99, so a probability of 30 passes on 30 of
            // the 100 possible values.
            return _random.Next(0, 100) < _probability;
        }

        protected virtual bool IsStartByFreeSpins()
        {
            return
                _isFreeSpinsStart.IsSatisfied(_responseProvider.Current, _responseProvider.Previous)
                || _isFreeSpinsRetrigger.IsSatisfied(_responseProvider.Current, _responseProvider.Previous);
        }

        protected virtual bool IsStartByReSpins()
        {
            return _isRsStart.IsSatisfied();
        }

        protected virtual bool IsStartByWinAmount()
        {
            // The comparison is strictly greater: with a feature value of 100 and a multiplier of
            // 5, a win of 500 does not trigger but 501 does.
            return _responseProvider.Current.WinAmount > _featureManager.FeatureValue * _minimalWinMultiplier;
        }
    }
}
