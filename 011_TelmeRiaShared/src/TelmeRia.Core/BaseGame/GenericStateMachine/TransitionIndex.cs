/*
 * Identifies one state machine transition by three values: its transition type, the state name it
 * leaves and the state name it enters. Instances come only from FromType, which takes the type
 * from its generic argument. Equals, Matches and GetHashCode all compare or combine those same
 * three values, so equal indexes can serve as the same dictionary key.
 */
using System;

namespace TelmeRia.Core.BaseGame.GenericStateMachine
{
    // Names one transition of the game state machine: its type and the states it goes from and to.
    public sealed class TransitionIndex : IEquatable<TransitionIndex>
    {
        public Type TransitionType { get; }
        public string FromState { get; }
        public string ToState { get; }

        private TransitionIndex(Type transitionType, string fromState, string toState)
        {
            TransitionType = transitionType;
            FromState = fromState;
            ToState = toState;
        }

        public static TransitionIndex FromType<TTransition>(string source, string destination) =>
            new TransitionIndex(typeof(TTransition), source, destination);

        public bool Matches(Type transitionType, string fromState, string toState) =>
            TransitionType == transitionType && FromState == fromState && ToState == toState;

        /// <summary>
        /// Equality goes through Matches, so both checks share one rule: the types must be
        /// identical and both state names must be equal strings.
        /// </summary>
        public bool Equals(TransitionIndex other) =>
            other != null && other.Matches(TransitionType, FromState, ToState);

        public override bool Equals(object obj) => Equals(obj as TransitionIndex);

        /// <summary>
        /// This hashes exactly the values that Equals compares, so two indexes that are equal
        /// always produce the same hash.
        /// </summary>
        public override int GetHashCode() => (TransitionType, FromState, ToState).GetHashCode();

        public override string ToString() => $"{TransitionType?.Name}: {FromState} -> {ToState}";
    }
}
