using System;
using Monosyne.Actions.Interval;

namespace TelmeRia.Core.BaseGame.GameStateMachine.Transitions
{
    /// <summary>A transition of the game state machine with its animation: made lazily when it fires, kept as TransitionAction.</summary>
    public interface ITransition
    {
        /// <summary>The animation the transition made when it last fired (before that, its lazy animation, made when run); set, it is the animation the transition plays.</summary>
        AbstractIntervalAction TransitionAction { get; set; }

        void SetLazyAnimation(Func<AbstractIntervalAction> animation);
    }
}
