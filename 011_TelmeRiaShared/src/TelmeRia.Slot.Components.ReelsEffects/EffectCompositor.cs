/*
 * Combines several reels effects into one. Each call to GetEffectAction asks every added effect
 * for a fresh action and runs those actions one after another or all at once, depending on the
 * composition type chosen at construction. Because the compositor is itself an IReelsEffect,
 * compositors can be nested inside one another.
 */
using System.Collections.Generic;
using System.Linq;
using Monosyne.Actions.Interval;

namespace TelmeRia.Slot.Components.ReelsEffects
{
    internal class EffectCompositor : IReelsEffect
    {
        public enum CompositionType
        {
            Sequential,
            Parallel
        }

        private readonly CompositionType _compositionType;
        private readonly IList<IReelsEffect> _items = new List<IReelsEffect>();

        public EffectCompositor( CompositionType compositionType )
        {
            _compositionType = compositionType;
        }

        public void Add( IReelsEffect animator )
        {
            _items.Add( animator );
        }

        public AbstractIntervalAction GetEffectAction()
        {
            switch ( _compositionType )
            {
                case CompositionType.Sequential:
                    return GetSequential();
                case CompositionType.Parallel:
                    return GetParallel();
                // Any composition value other than the two named ones falls back to sequential
                // playback.
                default:
                    return GetSequential();
            }
        }

        private AbstractIntervalAction GetSequential()
        {
            // If no effects were added, the result is a sequence with no actions.
            return new SequenceInterval( _items.Select( i => i.GetEffectAction() ).ToArray() );
        }

        private AbstractIntervalAction GetParallel()
        {
            return new ParallelInterval( _items.Select( i => i.GetEffectAction() ).ToArray() );
        }
    }
}
