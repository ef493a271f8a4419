using System.Collections.Generic;

namespace TelmeRia.Shared.Slot.ReponseModifiers
{
    /// <summary>Modifies the response with each of its modifiers in turn, in the order given.</summary>
    public class CompositeResponseModifier<TResponse> : IResponseModifier<TResponse>
    {
        private readonly IEnumerable<IResponseModifier<TResponse>> _modifiers;

        public CompositeResponseModifier(IEnumerable<IResponseModifier<TResponse>> modifiers)
        {
            _modifiers = modifiers;
        }

        public void Modify(TResponse current, TResponse previous)
        {
            foreach (var modifier in _modifiers)
            {
                modifier.Modify(current, previous);
            }
        }
    }
}
