/*
 * Builds the optional good-fortune animation for a spin. A random roll against a percentage must
 * pass, and then either the spin response must hold a wheel or its win must exceed the feature
 * value times a minimal multiplier. When the checks pass, the action plays the monkey
 * anticipation, the node's "show" animation, a fixed delay and then the monkey idle animation, in
 * that order. Otherwise it returns an empty action of zero length. The checks are virtual, so
 * subclasses can replace them.
 */
using System;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using TelmeRia.Core.ReelNetAPI;
using TelmeRia.Shared.Managers;
using TelmeRia.Slot.Actions;
using TelmeRia.Slot.Scene;
using TelmeRia.Slot.Slot.Slot383.Model;
using TelmeRia.Slot.Slot.Slot383.Monkey;

namespace TelmeRia.Slot.Slot.Slot383.GoodFortune
{
    public class Slot383PreCogController
    {
        public Slot383PreCogController(ISlotSceneProvider slotSceneProvider, IResponseProvider<Slot383MaasSpinModel>
            responseProvider, GameFeatureManager featureManager, Slot383MonkeyController monkeyController, int probability,
            int minimalWinMultiplier)
        {
            _responseProvider = responseProvider;
            _featureManager = featureManager;
            _probability = probability;
            _minimalWinMultiplier = minimalWinMultiplier;
            _monkeyController = monkeyController;
            _node = new Lazy<ControlNode>(() => slotSceneProvider.SlotScene.FindById<ControlNode>(PreCogNodeId));
        }

        public AbstractIntervalAction GetAction()
        {
            // The checks run on every call, so each spin gets a fresh random roll.
            if (!CanStartPreCogAnimation())
            {
                return new EmptyIntervalAction(0);
            }

            var action = new SequenceInterval(
                new FuncIntervalAction(() => _monkeyController.Anticipation(), true),
                _node.Value.GetAnimation("show"),
                new DelayAction(PreCogAnimDuration),
                new FuncIntervalAction(() => _monkeyController.StartIdleAnimation(), true));

            return action;
        }

        protected virtual bool CanStartPreCogAnimation()
        {
            // The probability roll comes first and short-circuits the rest, so the spin response
            // is read only when the roll passes.
            return CanStartByProbability() && (CanStartByBonus() || CanStartByWinAmount());
        }

        protected virtual bool CanStartByProbability()
        {
            // Next(0, 100) yields 0 to 99, so a probability of 30 passes for 30 of the 100 values;
            // 0 never passes, and 100 or more always passes.
            return _random.Next(0, 100) < _probability;
        }

        protected virtual bool CanStartByBonus()
        {
            return _responseProvider.Current.Wheel != null;
        }

        protected virtual bool CanStartByWinAmount()
        {
            // The comparison is strict: with a FeatureValue of 100 and a multiplier of 5, a win of
            // 500 fails and a win of 501 passes.
            return _responseProvider.Current.WinAmount >
                   (_featureManager.FeatureValue) * _minimalWinMultiplier;
        }

        private const string PreCogNodeId = "good_fortune_animation";
        private const int PreCogAnimDuration = 1010;

        private readonly int _probability;
        private readonly int _minimalWinMultiplier;
        private readonly Lazy<ControlNode> _node;
        private readonly IResponseProvider<Slot383MaasSpinModel> _responseProvider;
        private readonly GameFeatureManager _featureManager;
        private readonly Slot383MonkeyController _monkeyController;
        private readonly Random _random = new Random();
    }
}
