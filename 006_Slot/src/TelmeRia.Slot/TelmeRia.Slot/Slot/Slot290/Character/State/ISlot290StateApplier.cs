/*
 * Applies a state, named by a string key, to a scene node, either at once or asynchronously with
 * cancellation.
 */
using Monosyne.Scene.V3;
using System.Threading;
using System.Threading.Tasks;

namespace TelmeRia.Slot.Slot.Slot290.Character.State
{
    public interface ISlot290StateApplier
    {
        string Key { get; }

        Task ApplyAsync(AbstractNode node, CancellationToken token);
        void Apply(AbstractNode node);
    }
}
