/*
 * Builds an action that plays a random voice-over after a large win. Load keeps the response
 * wrapper and OnGameSceneLoaded finds the "random_voice" node. GetRandomVoiceAction then returns
 * either an empty action or one that resets that node and posts a numbered "vo_" event.
 */
using System;
using TelmeRia.Slot.SlotCommon;
using Monosyne.Actions;
using Monosyne.Actions.Interval;
using Monosyne.Ext;
using Monosyne.Scene.V3;
using Slots.Common.API.Model.Machine;

namespace TelmeRia.Slot.Components
{
    public class RandomVoiceComponent : SlotComponent
    {
        private const int WinMultiplier = 3;

        private readonly int _maxRandomVoices;
        private readonly Random _random = new Random();

        private ResponseWrapper _responseWrapper;
        private ControlNode _randomVoice;

        public RandomVoiceComponent(int count)
        {
            _maxRandomVoices = count;
        }

        public override void Load(LoadContext context)
        {
            base.Load(context);
            _responseWrapper = context.ResponseWrapper;
        }

        public override void OnGameSceneLoaded(ContainerNode scene)
        {
            base.OnGameSceneLoaded(scene);
            _randomVoice = scene.FindById<ControlNode>("random_voice");
        }

        protected virtual bool CheckRandomVoiceConditions(SpinResult spinResult)
        {
            if (spinResult == null)
            {
                return false;
            }

            // For example, with 20 lines and a bet of 1 the threshold is 60: a win of 61
            // qualifies, but 60 does not.
            return spinResult.winAmount > spinResult.linesCount * spinResult.bet.value * WinMultiplier;
        }

        public AbstractIntervalAction GetRandomVoiceAction()
        {
            // The win condition is checked when the action is built, not when it runs.
            if (_responseWrapper == null || !CheckRandomVoiceConditions(_responseWrapper.SpinResult))
            {
                return new EmptyIntervalAction();
            }

            return new FuncIntervalAction(() =>
            {
                if (_randomVoice != null)
                {
                    _randomVoice.PostStateMachineEvent("default");
                    // The upper bound is exclusive, so a count of 4 gives vo_0 to vo_3, and a
                    // count of 0 always gives vo_0. A negative count makes Random.Next throw.
                    _randomVoice.PostStateMachineEvent("vo_" + _random.Next(0, _maxRandomVoices));
                }
            }, true);
        }
    }
}
