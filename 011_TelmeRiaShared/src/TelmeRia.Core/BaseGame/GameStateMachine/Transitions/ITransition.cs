using System;
using Monosyne.Actions.Interval;

namespace TelmeRia.Core.BaseGame.GameStateMachine.Transitions
{
    /// <summary>A transition of the game state machine with its animation: made lazily when it fires, kept as TransitionAction.</summary>
    public interface ITransition
    {
        /// <summary>The animation the transition made when it last fired (null before).</summary>
        AbstractIntervalAction TransitionAction { get; }

        void SetLazyAnimation(Func<AbstractIntervalAction> animation);
    }
}
