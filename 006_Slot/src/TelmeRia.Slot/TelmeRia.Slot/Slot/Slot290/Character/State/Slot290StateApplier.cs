using System.Threading;
using System.Threading.Tasks;
using Monosyne.Scene.V3;

namespace TelmeRia.Slot.Slot.Slot290.Character.State
{
    /// <summary>
    /// Puts the character node into one state: the state machine event named by the key.
    /// </summary>
    public class Slot290StateApplier : ISlot290StateApplier
    {
        public Slot290StateApplier(string key)
        {
            Key = key;
        }

        public string Key { get; }

        public Task ApplyAsync(AbstractNode node, CancellationToken token)
        {
            return node.PostStateMachineEventAsync(Key, token);
        }

        public void Apply(AbstractNode node)
        {
            node.PostStateMachineEvent(Key);
        }
    }
}
