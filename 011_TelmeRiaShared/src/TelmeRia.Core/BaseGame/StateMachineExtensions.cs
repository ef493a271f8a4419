using System;
using Monosyne.Actions.Interval;
using TelmeRia.Core.BaseGame.GameStateMachine.Transitions;

namespace TelmeRia.Core.BaseGame
{
    public static class StateMachineExtensions
    {
        /// <summary>Sets the animation that the transition builds when it is taken.</summary>
        public static void SetLazyAnimation(this ITransition transition, Func<AbstractIntervalAction> animation)
        {
            transition.SetLazyAnimation(animation);
        }
    }
}
